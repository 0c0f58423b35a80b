/*
 * Subclass of PageFourViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageFourViewModel : PageFourViewModel
    {
        public GPageFourViewModel() : base()
        {
        }
    }
}
