/*
 * Holds the values for one settings page: authentication type, reserve mode, four extra address
 * and port pairs numbered 2 to 5, and a current-connections value. Each setter goes through
 * RaiseAndSetIfChanged, so a change notification is raised only when the new value differs.
 */
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels
{
    public class PageEightViewModel : ViewModelBase
    {
        /// <summary>
        /// Keys are the labels shown to the user, and values are the codes stored in the property.
        /// The first entry maps "" to "" so that a blank choice can stand for "not set".
        /// </summary>
        public Dictionary<string, string> ReserveModeData { get; } = new()
        {
            { "", "" },
            { "Основной-резервный (0)", "0" },
            { "Одновременно (1)", "1" }
        };

        public Dictionary<string, string> AuthTypeData { get; } = new()
        {
            { "", "" },
            { "Нет (0)", "0" },
            { "PAP (1)", "1" },
            { "CHAP (2)", "2" },
            { "PAP или CHAP (3)", "3" }
        };

        private string? _authType;
        private string? _reserveMode;
        /// <summary>
        /// Addresses and ports are kept as raw strings, and nothing here checks their format or
        /// range.
        /// </summary>
        private string? _ipAddress2;
        private string? _port2;
        private string? _ipAddress3;
        private string? _port3;
        private string? _ipAddress4;
        private string? _port4;
        private string? _ipAddress5;
        private string? _port5;
        private string? _currentConnections;

        public string? AuthType
        {
            get => this._authType;
            set => this.RaiseAndSetIfChanged(ref _authType, value);
        }

        public string? ReserveMode
        {
            get => this._reserveMode;
            set => this.RaiseAndSetIfChanged(ref _reserveMode, value);
        }

        public string? IpAddress2
        {
            get => this._ipAddress2;
            set => this.RaiseAndSetIfChanged(ref _ipAddress2, value);
        }

        public string? Port2
        {
            get => this._port2;
            set => this.RaiseAndSetIfChanged(ref _port2, value);
        }

        public string? IpAddress3
        {
            get => this._ipAddress3;
            set => this.RaiseAndSetIfChanged(ref _ipAddress3, value);
        }

        public string? Port3
        {
            get => this._port3;
            set => this.RaiseAndSetIfChanged(ref _port3, value);
        }

        public string? IpAddress4
        {
            get => this._ipAddress4;
            set => this.RaiseAndSetIfChanged(ref _ipAddress4, value);
        }

        public string? Port4
        {
            get => this._port4;
            set => this.RaiseAndSetIfChanged(ref _port4, value);
        }

        public string? IpAddress5
        {
            get => this._ipAddress5;
            set => this.RaiseAndSetIfChanged(ref _ipAddress5, value);
        }

        public string? Port5
        {
            get => this._port5;
            set => this.RaiseAndSetIfChanged(ref _port5, value);
        }

        public string? CurrentConnections
        {
            get => this._currentConnections;
            set => this.RaiseAndSetIfChanged(ref _currentConnections, value);
        }
    }
}
