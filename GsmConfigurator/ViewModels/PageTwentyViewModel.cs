/*
 * Holds a serial number and a model string, each raising change notification only when its value
 * changes.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class PageTwentyViewModel : ViewModelBase
    {
        private string? _serialNumber;
        private string? _model;

        public string? SerialNumber
        {
            get => this._serialNumber;
            set => this.RaiseAndSetIfChanged(ref this._serialNumber, value);
        }

        public string? Model
        {
            get => this._model;
            set => this.RaiseAndSetIfChanged(ref this._model, value);
        }
    }
}
