/*
 * Holds the connection settings as bindable properties: serial port names, meter and modem
 * passwords, phone number, host address and port, meter address, modem UART and modem type, the
 * selected connection tab and a config-mode flag. Each setter goes through ReactiveUI's
 * RaiseAndSetIfChanged, which stores the value and raises a change notification only when it
 * differs. The properties carry Json.NET's [JsonProperty] attribute, so they are marked for
 * serialization. The constructor fills two lookup tables that map display labels to enum values.
 */
using Syretec.Meter;
using ModCom;
using Newtonsoft.Json;
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels;

public class AppSettingsViewModel : ViewModelBase
{
    private int _connTabIndex;
    private string _irdaSerial;
    private string _rs485Serial;
    private string _modemSerial;
    private string _meterPassword;
    private string _phoneNumber;
    private string _hostAddress;
    private string _hostPort;
    private string _meterAddress;
    private SpodesUartType? _modemUart;
    private ModemType? _modemType;
    private string _modemPassword;
    private bool _configMode;

    public AppSettingsViewModel()
    {
        // Maps each visible label to a ModCom modem type; a duplicate label would make the
        // collection initializer throw when the object is built.
        ModemTypes = new Dictionary<string, ModemType>
        {
            { "G (до 2025 г.)", ModCom.ModemType.G3 },
            { "G4", ModCom.ModemType.G4 },
            { "G7 / G (после 2025 г.)", ModCom.ModemType.G7 }
        };

        // Maps each label to a SpodesUartType; here every label except the last matches its enum
        // member name.
        ModemUartData = new Dictionary<string, SpodesUartType>
        {
            { "P0", SpodesUartType.P0 },
            { "P1", SpodesUartType.P1 },
            { "P2", SpodesUartType.P2 },
            { "P3", SpodesUartType.P3 },
            { "P4", SpodesUartType.P4 },
            { "CPC_115200", SpodesUartType.CPC_115200 }
        };
    }

    /// <summary>
    /// Set once in the constructor and never replaced, though the dictionary contents stay mutable.
    /// </summary>
    public Dictionary<string, ModemType> ModemTypes { get; }
    public Dictionary<string, SpodesUartType> ModemUartData { get; }

    /// <summary>
    /// The int defaults to 0, so the first tab is selected until a value is assigned.
    /// </summary>
    [JsonProperty]
    public int ConnTabIndex
    {
        get => _connTabIndex;
        set => this.RaiseAndSetIfChanged(ref _connTabIndex, value);
    }

    [JsonProperty]
    public string IrdaSerial
    {
        get => _irdaSerial;
        set => this.RaiseAndSetIfChanged(ref _irdaSerial, value);
    }

    [JsonProperty]
    public string Rs485Serial
    {
        get => _rs485Serial;
        set => this.RaiseAndSetIfChanged(ref _rs485Serial, value);
    }

    [JsonProperty]
    public string ModemSerial
    {
        get => _modemSerial;
        set => this.RaiseAndSetIfChanged(ref _modemSerial, value);
    }

    [JsonProperty]
    public string MeterPassword
    {
        get => _meterPassword;
        set => this.RaiseAndSetIfChanged(ref _meterPassword, value);
    }

    [JsonProperty]
    public string PhoneNumber
    {
        get => _phoneNumber;
        set => this.RaiseAndSetIfChanged(ref _phoneNumber, value);
    }

    [JsonProperty]
    public string HostAddress
    {
        get => _hostAddress;
        set => this.RaiseAndSetIfChanged(ref _hostAddress, value);
    }

    [JsonProperty]
    public string HostPort
    {
        get => _hostPort;
        set => this.RaiseAndSetIfChanged(ref _hostPort, value);
    }

    [JsonProperty]
    public string MeterAddress
    {
        get => _meterAddress;
        set => this.RaiseAndSetIfChanged(ref _meterAddress, value);
    }

    /// <summary>
    /// Nullable, so it stays null until a UART entry is chosen or read back.
    /// </summary>
    [JsonProperty]
    public SpodesUartType? ModemUart
    {
        get => _modemUart;
        set => this.RaiseAndSetIfChanged(ref _modemUart, value);
    }

    /// <summary>
    /// Nullable, and null until a modem type is assigned; the constructor writes ModCom.ModemType
    /// in full for the enum values.
    /// </summary>
    [JsonProperty]
    public ModemType? ModemType
    {
        get => _modemType;
        set => this.RaiseAndSetIfChanged(ref _modemType, value);
    }

    [JsonProperty]
    public string ModemPassword
    {
        get => _modemPassword;
        set => this.RaiseAndSetIfChanged(ref _modemPassword, value);
    }

    /// <summary>
    /// Defaults to false until set.
    /// </summary>
    [JsonProperty]
    public bool ConfigMode
    {
        get => _configMode;
        set => this.RaiseAndSetIfChanged(ref _configMode, value);
    }
}
