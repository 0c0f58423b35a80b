/*
 * Subclass of PageFourViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels;

public class G4PageFourViewModel : PageFourViewModel
{
    public G4PageFourViewModel() : base()
    {
    }
}
