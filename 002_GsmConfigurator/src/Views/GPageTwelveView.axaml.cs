using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class GPageTwelveView : UserControl
{
    /// <summary>
    /// DataContext must provide APN2-APN6 Name/Login/Password and ActiveAPN.
    /// </summary>
    public GPageTwelveView()
    {
        // Loads the XAML layout; without it the page stays blank.
        InitializeComponent();
    }
}
