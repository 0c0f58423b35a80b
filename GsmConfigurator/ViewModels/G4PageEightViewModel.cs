/*
 * Subclass of PageEightViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G4PageEightViewModel : PageEightViewModel
    {
        public G4PageEightViewModel() : base()
        {
        }
    }
}
