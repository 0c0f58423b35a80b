/*
 * Subclass of PageTwoViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageTwoViewModel : PageTwoViewModel
    {
        public GPageTwoViewModel() : base()
        {
        }
    }
}
