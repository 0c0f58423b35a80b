/*
 * Avalonia user control whose constructor only loads its paired markup layout.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;
public partial class G7PageTenView : UserControl
{
    public G7PageTenView()
    {
        InitializeComponent();
    }
}
