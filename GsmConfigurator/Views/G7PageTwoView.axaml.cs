using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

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
