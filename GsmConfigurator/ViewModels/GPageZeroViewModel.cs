/*
 * Subclass of PageZeroViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageZeroViewModel : PageZeroViewModel
    {
        public GPageZeroViewModel() : base()
        {
        }
    }
}
