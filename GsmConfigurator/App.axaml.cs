/*
 * Loads the application's XAML, then on a classic desktop lifetime opens MainWindow bound to a new
 * MainWindowViewModel.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using GsmConfigurator.ViewModels;
using GsmConfigurator.Views;

namespace GsmConfigurator;

public partial class App : Application
{
    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public override void OnFrameworkInitializationCompleted()
    {
        // Under any other lifetime no window is created, but the base call below still runs.
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            desktop.MainWindow = new MainWindow
            {
                DataContext = new MainWindowViewModel()
            };
        }

        base.OnFrameworkInitializationCompleted();
    }
}
