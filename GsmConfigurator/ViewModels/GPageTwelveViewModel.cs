/*
 * Subclass of PageTwelveViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageTwelveViewModel : PageTwelveViewModel
    {
        public GPageTwelveViewModel() : base()
        {
        }
    }
}
