/*
 * Subclass of PageTwentyViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageTwentyViewModel : PageTwentyViewModel
    {
        public GPageTwentyViewModel() : base()
        {
        }
    }
}
