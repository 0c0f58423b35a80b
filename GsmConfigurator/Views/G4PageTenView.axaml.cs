using Avalonia.Controls;
using Avalonia.Platform;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using MsBox.Avalonia;
using MsBox.Avalonia.Enums;
using GsmConfigurator.Models;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Data;
using Avalonia;

namespace GsmConfigurator.Views
{
    public partial class G4PageTenView : UserControl
    {
        public G4PageTenView()
        {
            // Loads the paired XAML, whose compiled bindings expect a G4PageTenViewModel as
            // DataContext.
            InitializeComponent();
        }
    }
}
