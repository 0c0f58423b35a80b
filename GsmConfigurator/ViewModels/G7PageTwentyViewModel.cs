/*
 * Subclass of PageTwentyViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G7PageTwentyViewModel : PageTwentyViewModel
    {
        public G7PageTwentyViewModel() : base()
        {
        }
    }
}
