/*
 * Subclass of PageFourViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G7PageFourViewModel : PageFourViewModel
    {
        public G7PageFourViewModel() : base()
        {
        }
    }
}
