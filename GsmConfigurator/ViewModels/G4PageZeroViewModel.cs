/*
 * Extends PageZeroViewModel with an ICCID string property whose setter raises change notification.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class G4PageZeroViewModel : PageZeroViewModel
    {
        private string _iccid;

        #region Модем
        /// <summary>
        /// Plain string with no format check; null until assigned.
        /// </summary>
        public string Iccid
        {
            get => _iccid;
            set => this.RaiseAndSetIfChanged(ref _iccid, value);
        }
        #endregion Модем

        public G4PageZeroViewModel() : base()
        {
        }
    }
}
