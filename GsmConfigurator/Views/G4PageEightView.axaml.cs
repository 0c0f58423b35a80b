using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class G4PageEightView : UserControl
    {
        public G4PageEightView()
        {
            // Controls named in the paired XAML exist only after this call.
            InitializeComponent();
        }
    }
}
