/*
 * Avalonia user control that builds its layout from markup when constructed.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    /// <summary>
    /// Code-behind for G7PageFourView.axaml
    /// </summary>
    public partial class G7PageFourView : UserControl
    {
        public G7PageFourView()
        {
            // Without this call, none of the control's markup elements are created.
            InitializeComponent();
        }
    }
}
