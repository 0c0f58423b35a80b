/*
 * Subclass of PageTwelveViewModel that adds no members of its own.
 */
namespace GsmConfigurator.ViewModels
{
    public class G7PageTwelveViewModel : PageTwelveViewModel
    {
        public G7PageTwelveViewModel() : base()
        {
        }
    }
}
