/*
 * Code-behind for G4PageTwentyView; its constructor only loads the XAML markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G4PageTwentyView : UserControl
{
    public G4PageTwentyView()
    {
        InitializeComponent();
    }
}
