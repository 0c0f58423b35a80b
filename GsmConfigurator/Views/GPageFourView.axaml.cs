using Avalonia.Controls;
using Avalonia.Interactivity;
using GsmConfigurator.ViewModels;

namespace GsmConfigurator.Views;

public partial class GPageFourView : UserControl
{
    public GPageFourView()
    {
        // Loads the layout; its compiled bindings expect a GPageFourViewModel DataContext.
        InitializeComponent();
    }
}
