using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class GPageTwelveView : UserControl
{
    /// <summary>
    /// DataContext must provide Apn2-Apn6 with ApnLogin2-6 and ApnPassword2-6, and CurrentApn.
    /// </summary>
    public GPageTwelveView()
    {
        // Loads the XAML layout; without it the page stays blank.
        InitializeComponent();
    }
}
