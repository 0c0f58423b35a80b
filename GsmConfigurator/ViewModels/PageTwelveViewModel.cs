/*
 * Holds APN entries 2 to 6, each made of a name, a login and a password, together with a
 * current-APN value. Every property is a nullable string that starts as null and raises change
 * notification only when its value changes. No property is tied to any other, so editing one entry
 * never touches the rest.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class PageTwelveViewModel : ViewModelBase
    {
        /// <summary>
        /// Fields come in triples for entries 2 to 6: APN name, login and password.
        /// </summary>
        private string? _apn2;
        private string? _apnLogin2;
        private string? _apnPassword2;
        private string? _apn3;
        private string? _apnLogin3;
        private string? _apnPassword3;
        private string? _apn4;
        private string? _apnLogin4;
        private string? _apnPassword4;
        private string? _apn5;
        private string? _apnLogin5;
        private string? _apnPassword5;
        private string? _apn6;
        private string? _apnLogin6;
        private string? _apnPassword6;
        private string? _currentApn;

        public string? Apn2
        {
            get => this._apn2;
            set => this.RaiseAndSetIfChanged(ref this._apn2, value);
        }

        public string? ApnLogin2
        {
            get => this._apnLogin2;
            set => this.RaiseAndSetIfChanged(ref this._apnLogin2, value);
        }

        public string? ApnPassword2
        {
            get => this._apnPassword2;
            set => this.RaiseAndSetIfChanged(ref this._apnPassword2, value);
        }

        public string? Apn3
        {
            get => this._apn3;
            set => this.RaiseAndSetIfChanged(ref this._apn3, value);
        }

        public string? ApnLogin3
        {
            get => this._apnLogin3;
            set => this.RaiseAndSetIfChanged(ref this._apnLogin3, value);
        }

        public string? ApnPassword3
        {
            get => this._apnPassword3;
            set => this.RaiseAndSetIfChanged(ref this._apnPassword3, value);
        }

        public string? Apn4
        {
            get => this._apn4;
            set => this.RaiseAndSetIfChanged(ref this._apn4, value);
        }

        public string? ApnLogin4
        {
            get => this._apnLogin4;
            set => this.RaiseAndSetIfChanged(ref this._apnLogin4, value);
        }

        public string? ApnPassword4
        {
            get => this._apnPassword4;
            set => this.RaiseAndSetIfChanged(ref this._apnPassword4, value);
        }

        public string? Apn5
        {
            get => this._apn5;
            set => this.RaiseAndSetIfChanged(ref this._apn5, value);
        }

        public string? ApnLogin5
        {
            get => this._apnLogin5;
            set => this.RaiseAndSetIfChanged(ref this._apnLogin5, value);
        }

        public string? ApnPassword5
        {
            get => this._apnPassword5;
            set => this.RaiseAndSetIfChanged(ref this._apnPassword5, value);
        }

        public string? Apn6
        {
            get => this._apn6;
            set => this.RaiseAndSetIfChanged(ref this._apn6, value);
        }

        public string? ApnLogin6
        {
            get => this._apnLogin6;
            set => this.RaiseAndSetIfChanged(ref this._apnLogin6, value);
        }

        public string? ApnPassword6
        {
            get => this._apnPassword6;
            set => this.RaiseAndSetIfChanged(ref this._apnPassword6, value);
        }
        /// <summary>
        /// Kept separate from the five numbered entries; setting it changes none of them.
        /// </summary>
        public string? CurrentApn
        {
            get => this._currentApn;
            set => this.RaiseAndSetIfChanged(ref this._currentApn, value);
        }
    }
}
