/*
 * Avalonia user-control code-behind; its layout is defined in paired markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views
{
    public partial class GPageTwentyView : UserControl
    {
        public GPageTwentyView()
        {
            // Loads the markup, so it must run before named controls are used.
            InitializeComponent();
        }
    }
}
