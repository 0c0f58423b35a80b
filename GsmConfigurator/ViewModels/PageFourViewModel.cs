/*
 * Holds three string values for one page (OS version, IMEI and watchdog timeout), each raising
 * change notification only when its value changes.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class PageFourViewModel : ViewModelBase
    {
        private string? _osVersion;
        private string? _imei;
        private string? _watchDogTimeout;

        public string? OsVersion
        {
            get => this._osVersion;
            set => this.RaiseAndSetIfChanged(ref _osVersion, value);
        }

        public string? Imei
        {
            get => this._imei;
            set => this.RaiseAndSetIfChanged(ref _imei, value);
        }

        public string? WatchDogTimeout
        {
            get => this._watchDogTimeout;
            set => this.RaiseAndSetIfChanged(ref _watchDogTimeout, value);
        }
    }
}
