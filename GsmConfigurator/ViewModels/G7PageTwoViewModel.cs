/*
 * Subclass of PageTwoViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G7PageTwoViewModel : PageTwoViewModel
    {
        public G7PageTwoViewModel() : base()
        {
        }
    }
}
