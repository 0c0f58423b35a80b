/*
 * Avalonia user control code-behind whose constructor only loads its XAML-declared layout.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G4PageZeroView : UserControl
{
    public G4PageZeroView()
    {
        InitializeComponent();
    }
}
