using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class G7PageTwelveView : UserControl
    {
        public G7PageTwelveView()
        {
            // Loads the layout, whose bindings expect a G7PageTwelveViewModel DataContext.
            InitializeComponent();
        }
    }
}
