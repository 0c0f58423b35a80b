/*
 * Holds the request and answer timing values, the GPRS activation limit choice and the PIN code
 * for one page. All of them are nullable strings that raise change notification only when their
 * value changes.
 */
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels
{
    public class PageSixViewModel : ViewModelBase
    {
        /// <summary>
        /// Maps each label to the single-digit code stored in GprsActivationNumber, from "0" to
        /// "6". The empty first entry stands for no choice.
        /// </summary>
        public Dictionary<string, string> GprsActivationNumberData { get; } = new()
        {
            { "", "" },
            { "без контроля (0)", "0" },
            { "30 активаций (1)", "1" },
            { "70 активаций (2)", "2" },
            { "125 активаций (3)", "3" },
            { "190 активаций (4)", "4" },
            { "280 активаций (5)", "5" },
            { "400 активаций (6)", "6" }
        };

        private string? _requestDelay;
        private string? _answerTimeout;
        private string? _answerDelay;
        private string? _gprsActivationNumber;
        private string? _pinCode;

        public string? RequestDelay
        {
            get => this._requestDelay;
            set => this.RaiseAndSetIfChanged(ref _requestDelay, value);
        }

        public string? AnswerTimeout
        {
            get => this._answerTimeout;
            set => this.RaiseAndSetIfChanged(ref _answerTimeout, value);
        }

        public string? AnswerDelay
        {
            get => this._answerDelay;
            set => this.RaiseAndSetIfChanged(ref _answerDelay, value);
        }

        public string? GprsActivationNumber
        {
            get => this._gprsActivationNumber;
            set => this.RaiseAndSetIfChanged(ref _gprsActivationNumber, value);
        }

        public string? PinCode
        {
            get => this._pinCode;
            set => this.RaiseAndSetIfChanged(ref _pinCode, value);
        }
    }
}
