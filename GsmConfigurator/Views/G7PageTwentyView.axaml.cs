/*
 * Code-behind for G7PageTwentyView; its constructor only loads the XAML markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G7PageTwentyView : UserControl
{
    public G7PageTwentyView()
    {
        InitializeComponent();
    }
}
