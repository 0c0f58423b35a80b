/*
 * Avalonia user control whose constructor loads its layout from the paired XAML markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G4PageTwoView : UserControl
{
    public G4PageTwoView()
    {
        InitializeComponent();
    }
}
