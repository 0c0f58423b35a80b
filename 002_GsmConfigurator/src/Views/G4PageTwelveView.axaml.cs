using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Core.Plugins;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;

namespace GsmConfigurator.Views
{
    /// <summary>
    /// The markup binds against G4PageTwelveViewModel, so DataContext should be one.
    /// </summary>
    public class G4PageTwelveView : UserControl
    {
        public G4PageTwelveView()
        {
            // Without loading the markup, the page shows no fields.
            InitializeComponent();
        }


        [global::System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.2.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void InitializeComponent(bool loadXaml = true) {
            if (loadXaml) {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
