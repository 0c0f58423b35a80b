/*
 * Avalonia user control whose constructor only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class G7PageZeroView : UserControl
    {
        public G7PageZeroView()
        {
            // Named child controls exist only after this call.
            InitializeComponent();
        }
    }
}
