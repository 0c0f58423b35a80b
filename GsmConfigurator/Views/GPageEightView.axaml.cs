using Avalonia.Controls;
using Avalonia.Interactivity;

namespace GsmConfigurator.Views;

public partial class GPageEightView : UserControl
{
    /// <summary>
    /// Compiled bindings in the markup expect a GPageEightViewModel DataContext.
    /// </summary>
    public GPageEightView()
    {
        InitializeComponent();
    }
}
