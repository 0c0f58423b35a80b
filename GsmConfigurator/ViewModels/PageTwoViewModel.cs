/*
 * Holds the values for one settings page: the interface mode, the meter-side serial line settings,
 * the modem baud rate, SMS and FTP fields, and active-packet scheduling. All of these are strings
 * except four packet-type flags. Each choice table maps a label to the code stored in its
 * property, with an empty entry for no choice. The flags keep one rule: "none" is never left on
 * together with a real packet type. ActivePacketTypes turns the flags into a short letter code and
 * back.
 */
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels
{
    public class PageTwoViewModel : ViewModelBase
    {
        /// <summary>
        /// Values are the codes stored in InterfaceMode, where "0" is CAN and "1" is RS-485.
        /// </summary>
        public Dictionary<string, string> InterfaceModeData { get; } = new()
        {
            { "", "" },
            { "CAN (0)", "0" },
            { "RS-485 (1)", "1" }
        };

        public Dictionary<string, string> BitsNumberData { get; } = new()
        {
            { "", "" },
            { "7", "7" },
            { "8", "8" }
        };

        /// <summary>
        /// Stores the single parity letter ("N", "O" or "E") and never the label.
        /// </summary>
        public Dictionary<string, string> ParityData { get; } = new()
        {
            { "", "" },
            { "Нет (N)", "N" },
            { "Нечетная (O)", "O" },
            { "Четная (E)", "E" }
        };

        public Dictionary<string, string> StopBitData { get; } = new()
        {
            { "", "" },
            { "1", "1" },
            { "2", "2" }
        };

        private string? _interfaceMode;
        private string? _meterBaudRate;
        private string? _meterBits;
        private string? _meterParity;
        private string? _meterStopBit;
        private string? _baudRate;
        private string? _smsCenterPhoneNumber;
        private string? _groupNumber;
        private string? _networkNumberRange;
        /// <summary>
        /// These four flags are linked through their setters rather than stored in one field, so
        /// the page can bind each one to its own control.
        /// </summary>
        private bool _energyPacket;
        private bool _instantsPacket;
        private bool _eventsPacket;
        private bool _noPackets;
        private string? _ftpLogin;
        private string? _ftpPassword;
        private string? _activePacketPeriod;
        private string? _activePacketNumRetries;
        private string? _activePacketRetryDelay;

        public string? InterfaceMode
        {
            get => this._interfaceMode;
            set => this.RaiseAndSetIfChanged(ref this._interfaceMode, value);
        }

        public string? MeterBaudRate
        {
            get => this._meterBaudRate;
            set => this.RaiseAndSetIfChanged(ref this._meterBaudRate, value);
        }

        public string? MeterBits
        {
            get => this._meterBits;
            set => this.RaiseAndSetIfChanged(ref this._meterBits, value);
        }

        public string? MeterParity
        {
            get => this._meterParity;
            set => this.RaiseAndSetIfChanged(ref this._meterParity, value);
        }

        public string? MeterStopBit
        {
            get => this._meterStopBit;
            set => this.RaiseAndSetIfChanged(ref this._meterStopBit, value);
        }

        public string? BaudRate
        {
            get => this._baudRate;
            set => this.RaiseAndSetIfChanged(ref this._baudRate, value);
        }

        public string? SmsCenterPhoneNumber
        {
            get => this._smsCenterPhoneNumber;
            set => this.RaiseAndSetIfChanged(ref this._smsCenterPhoneNumber, value);
        }

        public string? GroupNumber
        {
            get => this._groupNumber;
            set => this.RaiseAndSetIfChanged(ref this._groupNumber, value);
        }

        public string? NetworkNumberRange
        {
            get => this._networkNumberRange;
            set => this.RaiseAndSetIfChanged(ref this._networkNumberRange, value);
        }

        /// <summary>
        /// Builds the code from the flags in a fixed order. For example, Energy and Events give
        /// "es", and all three types give "eis". NoPackets short-circuits to "n", and no flag set
        /// gives "-.-".
        /// </summary>
        public string ActivePacketTypes
        {
            get
            {
                if (this.NoPackets)
                {
                    return "n";
                }

                string result = string.Empty;
                if (this.EnergyPacket)
                {
                    result += "e";
                }

                if (this.InstantsPacket)
                {
                    result += "i";
                }

                if (this.EventsPacket)
                {
                    result += "s";
                }

                return string.IsNullOrEmpty(result) ? "-.-" : result;
            }
            // Each letter is tested anywhere in the string, so order does not matter, and null or
            // empty clears all four flags. NoPackets is assigned last, so "n" wins. For example,
            // "en" first sets EnergyPacket, then NoPackets clears it, leaving only "n".
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }

                this.EnergyPacket = value.Contains('e');
                this.InstantsPacket = value.Contains('i');
                this.EventsPacket = value.Contains('s');
                this.NoPackets = value.Contains('n');
            }
        }

        /// <summary>
        /// Turning a type on clears NoPackets. That setter then sees false and touches nothing
        /// else, so the chain stops after one step.
        /// </summary>
        public bool EnergyPacket
        {
            get => this._energyPacket;
            set
            {
                this.RaiseAndSetIfChanged(ref this._energyPacket, value);
                if (this.EnergyPacket)
                {
                    this.NoPackets = false;
                }
            }
        }

        public bool InstantsPacket
        {
            get => this._instantsPacket;
            set
            {
                this.RaiseAndSetIfChanged(ref this._instantsPacket, value);
                if (this.InstantsPacket)
                {
                    this.NoPackets = false;
                }
            }
        }

        public bool EventsPacket
        {
            get => this._eventsPacket;
            set
            {
                this.RaiseAndSetIfChanged(ref this._eventsPacket, value);
                if (this.EventsPacket)
                {
                    this.NoPackets = false;
                }
            }
        }

        /// <summary>
        /// Turning this on clears all three types. Their setters see false and leave NoPackets
        /// alone, so the calls do not loop back.
        /// </summary>
        public bool NoPackets
        {
            get => this._noPackets;
            set
            {
                this.RaiseAndSetIfChanged(ref this._noPackets, value);
                if (this.NoPackets)
                {
                    this.EnergyPacket = false;
                    this.InstantsPacket = false;
                    this.EventsPacket = false;
                }
            }
        }

        public string? FtpLogin
        {
            get => this._ftpLogin;
            set => this.RaiseAndSetIfChanged(ref this._ftpLogin, value);
        }

        public string? FtpPassword
        {
            get => this._ftpPassword;
            set => this.RaiseAndSetIfChanged(ref this._ftpPassword, value);
        }

        public string? ActivePacketPeriod
        {
            get => this._activePacketPeriod;
            set => this.RaiseAndSetIfChanged(ref this._activePacketPeriod, value);
        }

        public string? ActivePacketNumRetries
        {
            get => this._activePacketNumRetries;
            set => this.RaiseAndSetIfChanged(ref this._activePacketNumRetries, value);
        }

        public string? ActivePacketRetryDelay
        {
            get => this._activePacketRetryDelay;
            set => this.RaiseAndSetIfChanged(ref this._activePacketRetryDelay, value);
        }
    }
}
