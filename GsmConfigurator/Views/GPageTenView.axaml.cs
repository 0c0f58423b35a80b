/*
 * Avalonia user control that only loads its markup-defined layout on construction.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class GPageTenView : UserControl
    {

        public GPageTenView()
        {
            // Builds the controls declared in the paired AXAML markup.
            InitializeComponent();
        }
    }
}
