/*
 * Code-behind for GPageTwoView; its constructor only loads the XAML markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class GPageTwoView : UserControl
{
    public GPageTwoView()
    {
        InitializeComponent();
    }
}
