/*
 * Subclass of PageTwentyViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G4PageTwentyViewModel : PageTwentyViewModel
    {
        public G4PageTwentyViewModel() : base()
        {
        }
    }
}
