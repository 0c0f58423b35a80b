/*
 * Avalonia user control whose only code-behind work is loading its XAML-defined layout.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class G4PageTenView : UserControl
    {
        public G4PageTenView()
        {
            InitializeComponent();
        }
    }
}
