/*
 * Code-behind for GPageSixView; its constructor only loads the XAML markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class GPageSixView : UserControl
{
    public GPageSixView()
    {
        InitializeComponent();
    }
}
