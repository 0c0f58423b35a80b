using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GsmConfigurator.Views;
public class G4PageSixView : UserControl
{
    public G4PageSixView() => InitializeComponent();
    /// <summary>
    /// Passing false skips XAML loading, so the page stays empty.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
