/*
 * Holds the admin and user passwords and three allowed SIM entries for one page. All five are
 * nullable strings that raise change notification only when their value changes, and none of them
 * is checked here.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class PageTenViewModel : ViewModelBase
    {
        private string? _adminPassword;
        private string? _userPassword;
        private string? _allowedSim1;
        private string? _allowedSim2;
        private string? _allowedSim3;

        public string? AdminPassword
        {
            get => this._adminPassword;
            set => this.RaiseAndSetIfChanged(ref this._adminPassword, value);
        }

        public string? UserPassword
        {
            get => this._userPassword;
            set => this.RaiseAndSetIfChanged(ref this._userPassword, value);
        }

        public string? AllowedSim1
        {
            get => this._allowedSim1;
            set => this.RaiseAndSetIfChanged(ref this._allowedSim1, value);
        }

        public string? AllowedSim2
        {
            get => this._allowedSim2;
            set => this.RaiseAndSetIfChanged(ref this._allowedSim2, value);
        }

        public string? AllowedSim3
        {
            get => this._allowedSim3;
            set => this.RaiseAndSetIfChanged(ref this._allowedSim3, value);
        }
    }
}
