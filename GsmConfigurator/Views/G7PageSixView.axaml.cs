using Avalonia.Controls;


namespace GsmConfigurator.Views;

public partial class G7PageSixView : UserControl
{
    /// <summary>
    /// Bindings in the AXAML expect a G7PageSixViewModel as DataContext.
    /// </summary>
    public G7PageSixView()
    {
        InitializeComponent();
    }
}
