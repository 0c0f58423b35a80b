/*
 * Subclass of PageTwelveViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G4PageTwelveViewModel : PageTwelveViewModel
    {
        public G4PageTwelveViewModel() : base()
        {
        }
    }
}
