/*
 * Avalonia user control that only builds its markup-defined layout when constructed.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class GPageEightView : UserControl
{
    public GPageEightView()
    {
        InitializeComponent();
    }
}
