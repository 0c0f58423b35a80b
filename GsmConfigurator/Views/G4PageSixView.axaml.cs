/*
 * Avalonia user control whose content is built from its XAML markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;
public partial class G4PageSixView : UserControl
{
    /// <summary>
    /// InitializeComponent loads that markup, so named controls exist only afterward.
    /// </summary>
    public G4PageSixView() => InitializeComponent();
}
