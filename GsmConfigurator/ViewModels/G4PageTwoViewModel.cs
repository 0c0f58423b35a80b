/*
 * Subclass of PageTwoViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G4PageTwoViewModel : PageTwoViewModel
    {
        public G4PageTwoViewModel() : base()
        {
        }
    }
}
