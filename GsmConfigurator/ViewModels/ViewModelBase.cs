/*
 * Shared base for the page view models, adding nothing to ReactiveObject.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class ViewModelBase : ReactiveObject
    {
    }
}
