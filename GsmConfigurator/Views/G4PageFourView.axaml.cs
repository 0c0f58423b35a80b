using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G4PageFourView : UserControl
{
    public G4PageFourView()
    {
        // Loads the paired XAML; compiled bindings expect a G4PageFourViewModel DataContext.
        InitializeComponent();
    }
}
