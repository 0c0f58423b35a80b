/*
 * Subclass of PageTenViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G7PageTenViewModel : PageTenViewModel
    {
        public G7PageTenViewModel() : base()
        {
        }
    }
}
