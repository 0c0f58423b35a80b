/*
 * Subclass of PageEightViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageEightViewModel : PageEightViewModel
    {
        public GPageEightViewModel() : base()
        {
        }
    }
}
