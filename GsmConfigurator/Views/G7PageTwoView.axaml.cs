using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G7PageTwoView : UserControl
{
    /// <summary>
    /// Bindings compile against G7PageTwoViewModel, so the DataContext must be one.
    /// </summary>
    public G7PageTwoView()
    {
        InitializeComponent();
    }
}
