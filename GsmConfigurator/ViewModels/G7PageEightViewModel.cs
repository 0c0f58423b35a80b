/*
 * Subclass of PageEightViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G7PageEightViewModel : PageEightViewModel
    {
        public G7PageEightViewModel() : base()
        {
        }
    }
}
