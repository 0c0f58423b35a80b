/*
 * Avalonia code-behind for a user control that only loads its markup.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class GPageFourView : UserControl
{
    public GPageFourView()
    {
        // Builds the child controls from the paired XAML layout.
        InitializeComponent();
    }
}
