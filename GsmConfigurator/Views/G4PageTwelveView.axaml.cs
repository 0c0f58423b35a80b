/*
 * Avalonia user control whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class G4PageTwelveView : UserControl
    {
        public G4PageTwelveView()
        {
            InitializeComponent();
        }

    }
}
