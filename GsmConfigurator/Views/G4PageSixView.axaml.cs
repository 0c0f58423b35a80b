using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GsmConfigurator.Views;
public partial class G4PageSixView : UserControl
{
    public G4PageSixView() => InitializeComponent();
}
