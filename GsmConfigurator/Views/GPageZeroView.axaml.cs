/*
 * Avalonia user control whose constructor only loads its markup-defined content.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class GPageZeroView : UserControl
    {
        public GPageZeroView()
        {
            // Builds the control's visuals from its paired .axaml markup.
            InitializeComponent();
        }
    }
}
