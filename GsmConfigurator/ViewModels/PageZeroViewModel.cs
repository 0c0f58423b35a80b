/*
 * Holds the values for the main settings page: work mode, data channel, server address and port,
 * ping and connection timing, device ID, the first APN with its login and password, and signal
 * quality and software version. Every property is a nullable string that raises change
 * notification only when its value changes. The two choice tables give the labels and the codes
 * stored in WorkMode and DataChannel.
 */
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels
{
    public class PageZeroViewModel : ViewModelBase
    {
        /// <summary>
        /// The stored value is the code in parentheses, not the entry's position. These codes skip
        /// numbers ("0", "10", "20", "21", "23"), so they cannot be derived from an index.
        /// </summary>
        public Dictionary<string, string> WorkModeData { get; } = new()
        {
            { "", "" },
            { "SMS (0)", "0" },
            { "CSD (10)", "10" },
            { "TCP-сервер (20)", "20" },
            { "TCP-клиент (21)", "21" },
            { "UDP-клиент (23)", "23" }
        };

        /// <summary>
        /// Codes run "0" to "2" and go into DataChannel, with "" meaning no choice.
        /// </summary>
        public Dictionary<string, string> DataChannelData { get; } = new()
        {
            { "", "" },
            { "Прозрачный (0)", "0" },
            { "Пакетный (1)", "1" },
            { "Буфферный (2)", "2" },
        };

        private string? _workMode;
        private string? _dataChannel;
        private string? _ipAddress;
        private string? _port;
        private string? _pingPeriod;
        private string? _deviceId;
        /// <summary>
        /// These fields hold APN entry 1; entries 2 to 6 are kept by a separate view model.
        /// </summary>
        private string? _apnLogin1;
        private string? _apnPassword1;
        private string? _apn1;
        private string? _connectionPeriod;
        private string? _sessionLength;
        /// <summary>
        /// Plain settable strings like the rest; nothing in this class fills them.
        /// </summary>
        private string? _signalQuality;
        private string? _softwareVersion;

        public string? WorkMode
        {
            get => this._workMode;
            set => this.RaiseAndSetIfChanged(ref this._workMode, value);
        }

        public string? DataChannel
        {
            get => this._dataChannel;
            set => this.RaiseAndSetIfChanged(ref this._dataChannel, value);
        }

        public string? IpAddress
        {
            get => this._ipAddress;
            set => this.RaiseAndSetIfChanged(ref this._ipAddress, value);
        }

        public string? Port
        {
            get => this._port;
            set => this.RaiseAndSetIfChanged(ref this._port, value);
        }

        public string? PingPeriod
        {
            get => this._pingPeriod;
            set => this.RaiseAndSetIfChanged(ref this._pingPeriod, value);
        }

        public string? DeviceId
        {
            get => this._deviceId;
            set => this.RaiseAndSetIfChanged(ref this._deviceId, value);
        }

        public string? ApnLogin1
        {
            get => this._apnLogin1;
            set => this.RaiseAndSetIfChanged(ref this._apnLogin1, value);
        }

        public string? ApnPassword1
        {
            get => this._apnPassword1;
            set => this.RaiseAndSetIfChanged(ref this._apnPassword1, value);
        }

        public string? Apn1
        {
            get => this._apn1;
            set => this.RaiseAndSetIfChanged(ref this._apn1, value);
        }

        public string? ConnectionPeriod
        {
            get => this._connectionPeriod;
            set => this.RaiseAndSetIfChanged(ref this._connectionPeriod, value);
        }

        public string? SessionLength
        {
            get => this._sessionLength;
            set => this.RaiseAndSetIfChanged(ref this._sessionLength, value);
        }

        public string? SignalQuality
        {
            get => this._signalQuality;
            set => this.RaiseAndSetIfChanged(ref this._signalQuality, value);
        }

        public string? SoftwareVersion
        {
            get => this._softwareVersion;
            set => this.RaiseAndSetIfChanged(ref this._softwareVersion, value);
        }
    }
}
