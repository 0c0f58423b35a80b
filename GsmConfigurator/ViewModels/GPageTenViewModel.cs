/*
 * Subclass of PageTenViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class GPageTenViewModel : PageTenViewModel
    {
        public GPageTenViewModel() : base()
        {
        }
    }
}
