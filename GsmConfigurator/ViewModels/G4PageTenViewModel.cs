/*
 * Subclass of PageTenViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G4PageTenViewModel : PageTenViewModel
    {
        public G4PageTenViewModel() : base()
        {
        }
    }
}
