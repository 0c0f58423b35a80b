/*
 * Code-behind for an Avalonia user control whose layout is defined in markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class G7PageEightView : UserControl
{
    public G7PageEightView()
    {
        // Loads the paired XAML content; without this call the control renders empty.
        InitializeComponent();
    }
}
