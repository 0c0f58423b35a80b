using Avalonia.Controls;
using Avalonia.Controls.Templates;
using GsmConfigurator.ViewModels;

namespace GsmConfigurator;

/// <summary>
/// Shows a view model through its view: GsmConfigurator.ViewModels.XViewModel is shown by
/// GsmConfigurator.Views.XView.
/// </summary>
public class ViewLocator : IDataTemplate
{
    public Control? Build(object? data)
    {
        var name = data!.GetType().FullName!.Replace("ViewModel", "View");
        var type = Type.GetType(name);

        if (type != null)
        {
            return (Control)Activator.CreateInstance(type)!;
        }

        return new TextBlock { Text = "Не найдено: " + name };
    }

    public bool Match(object? data) => data is ViewModelBase;
}
