/*
 * Main-window view model of a configurator that reads, writes and stores GSM modem settings pages
 * over one of four links, picked by the connection tab: optical port through a meter, RS-485, SMS
 * or TCP. Choosing a modem type in Settings makes OnModemTypeChange build eight page view models
 * of the matching family, and every other method dispatches on their concrete classes. Connect
 * builds and opens a transport layer. ReadPage and WritePage then send requests through it, and
 * replies come back by the DataReceived event, where OnDataReceived parses them and
 * UpdateVmFromPage copies the fields into the page VMs. Templates save the same pages as text
 * lines and load them back through the same parser. SetGuiState sets all connection and access
 * flags together, and the command enable rules follow those flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reactive;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Platform.Storage;
using GsmConfigurator.Models;
using Syretec.Meter;
using ModCom;
using ModCom.Pages;
using MsBox.Avalonia;
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    /// <summary>
    /// Shared state for every command: the current transport layer, the eight page VMs, the
    /// selected tab, the log text and the flags set by SetGuiState. Replies arrive only through
    /// OnDataReceived, so reading a page is split in two. The request goes out in ReadPage, and the
    /// VM is filled later when the reply event fires.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        public string Title { get; } = "Конфигуратор GSM модемов v.3.1.0.4";
            
        /// <summary>
        /// Declared with the base page VM classes. OnModemTypeChange stores a G3 (G prefix), G4 or
        /// G7 subclass here, and GetPageFromVm, UpdateVmFromPage and the templates all depend on
        /// that concrete subclass. Each stays null until a modem type is chosen.
        /// </summary>
        private PageZeroViewModel _pageVm0;
        private PageTwoViewModel _pageVm2;
        private PageFourViewModel _pageVm4;
        private PageSixViewModel _pageVm6;
        private PageEightViewModel _pageVm8;
        private PageTenViewModel _pageVm10;
        private PageTwelveViewModel _pageVm12;
        private PageTwentyViewModel _pageVm20;
        /// <summary>
        /// Index of the visible tab, 0..7, not a modem page number. ReadPage, WritePage and
        /// ClearPage map it to pages 0, 2, 4, 6, 8, 10, 12 and 20.
        /// </summary>
        private int _selectedPage;
            
        /// <summary>
        /// Starts with the same text that SetGuiState(Disconnected) writes, so the constructor call
        /// does not change it.
        /// </summary>
        private string _connName = "Установить соединение";
        /// <summary>
        /// True only in the Connected and Busy states; Connect uses it to choose between opening
        /// and closing the link.
        /// </summary>
        private bool _isConnected;
        private bool _isConnecting;
        /// <summary>
        /// True only while Disconnected, so the link settings are locked while a link is being
        /// opened or is open.
        /// </summary>
        private bool _canAccessTransportLayers;
        private bool _canAccessPages;
        /// <summary>
        /// False during Connecting and Busy, so the modem settings cannot be edited while a request
        /// is in flight or a link is opening.
        /// </summary>
        private bool _canAccessModemParams;
        /// <summary>
        /// One growing string. Each sent request (marked "--&gt;") and each received line (marked
        /// "&lt;--") is appended with a timestamp, and nothing in this class trims it.
        /// </summary>
        private string _logData = "";
        /// <summary>
        /// Null until the first Connect. Each Connect replaces it with a new layer, and Disconnect
        /// disposes it without clearing the field. ReadPage and WritePage use it without a null
        /// check, and that holds because their commands are enabled only in the Connected state.
        /// </summary>
        private ITransportLayer _transportLayer;
        
        /// <summary>
        /// Initial status text, identical to the Disconnected text set in SetGuiState.
        /// </summary>
        private string _leftStripText = "Отключено";
        private string _rightStripText = "";
        
        /// <summary>
        /// Starts false, so before any modem type is chosen it matches the G3 value set in
        /// OnModemTypeChange.
        /// </summary>
        private bool _isVisible;

        /// <summary>
        /// The order matters here. SetGuiState(Disconnected) runs before Settings exists, which
        /// works only because that branch does not read Settings; the Connected and Busy branches
        /// read Settings.ConnTabIndex. The modem-type subscription comes last because it needs
        /// Settings assigned.
        /// </summary>
        public MainWindowViewModel()
        {
            try
            {
                // Built in a local and assigned only after sorting succeeds, so a parse failure
                // never leaves a half-filled list.
                var coms = new ObservableCollection<string>();
                // Only COM and /dev/ttyUSB ports are listed, sorted by the first run of digits in
                // the name so "COM10" comes after "COM2". A name with no digits makes int.Parse
                // throw, and the catch then leaves the whole list empty.
                foreach (var p in SerialPort.GetPortNames()
                             .Where(p => p.StartsWith("COM") || p.StartsWith("/dev/ttyUSB"))
                             .OrderBy(p => int.Parse(Regex.Match(p, @"\d+").Value)))
                {
                    coms.Add(p);
                }

                // Assigned once; nothing in this class rescans the ports, so a port that appears
                // after start is not listed.
                AvailableSerialPorts = coms;
            }
            catch
            {
                // Any failure while listing or sorting ports leaves an empty list instead of
                // stopping the window from opening.
                AvailableSerialPorts = new ObservableCollection<string>();
            }
            
            // Sets the button text, the status strip and all access flags to the disconnected
            // values before any binding reads them.
            SetGuiState(GuiState.Disconnected);

            // The meter address "0" parses with ushort.Parse in Connect. Empty meter and modem
            // passwords pass the length check in Connect and add zero asterisks to the logged
            // requests.
            Settings = new AppSettingsViewModel
            {
                MeterAddress = "0",
                ModemUart = SpodesUartType.CPC_115200,
                MeterPassword = "",
                ModemPassword = ""
            };

            // The connect button stays enabled while connected, since it doubles as the disconnect
            // button; it is disabled only during a connection attempt.
            var canConn = this.WhenAnyValue(vm => vm.IsConnecting, isConnecting => !isConnecting);
            // Read, write and clear are enabled only in the Connected state; SetGuiState turns
            // CanAccessPages off while Busy, which stops overlapping page requests.
            var canPage = this.WhenAnyValue(vm => vm.CanAccessPages);

            // The one command both connects and disconnects; Connect looks at IsConnected to
            // decide which.
            ConnectCommand = ReactiveCommand.CreateFromTask(Connect, canConn);
            // Read, write and clear share the same enable rule, so one Busy state locks all three
            // at once.
            ReadPageCommand = ReactiveCommand.CreateFromTask(ReadPage, canPage);
            WritePageCommand = ReactiveCommand.CreateFromTask(WritePage, canPage);
            ClearPageCommand = ReactiveCommand.CreateFromTask(ClearPage, canPage);

            // Load and save have no enable rule, so they also run while connected. Loading a
            // template sets the modem type, which rebuilds all page VMs even during a live link.
            LoadModemSettingsCommand = ReactiveCommand.CreateFromTask(LoadModemSettings);
            SaveModemSettingsCommand = ReactiveCommand.CreateFromTask(SaveModemSettings);
            
            // These three only act on the desktop lifetime or the shell and do not depend on
            // connection state.
            AppCloseCommand = ReactiveCommand.Create(AppClose);
            ShowManPageCommand = ReactiveCommand.Create(ShowManPage);
            ShowLastVersionPageCommand = ReactiveCommand.Create(ShowLastVersionPage);
            
            // WhenAnyValue emits the current modem type at once, so the page VMs are set up here
            // if a type is already chosen, and recreated on every later change.
            Settings.WhenAnyValue(x => x.ModemType)
                .Subscribe(OnModemTypeChange);
        }

        /// <summary>
        /// Filled once in the constructor; later changes happen only through the collection itself,
        /// never by reassignment.
        /// </summary>
        public ObservableCollection<string> AvailableSerialPorts { get; }

        /// <summary>
        /// Source of every connection parameter and of the modem type. Connect, SetGuiState,
        /// ClearPage, OnDataReceived and the templates read it again on each call, so changes take
        /// effect at the next call.
        /// </summary>
        public AppSettingsViewModel Settings { get; set; }

        /// <summary>
        /// Page 0, shown on tab 0. The private setter raises change notification, so bound views
        /// switch to the new VM when OnModemTypeChange replaces it.
        /// </summary>
        public PageZeroViewModel PageVm0
        {
            get => _pageVm0;
            private set => this.RaiseAndSetIfChanged(ref _pageVm0, value);
        }

        /// <summary>
        /// Page 2, shown on tab 1.
        /// </summary>
        public PageTwoViewModel PageVm2
        {
            get => _pageVm2;
            private set => this.RaiseAndSetIfChanged(ref _pageVm2, value);
        }

        /// <summary>
        /// Page 4, shown on tab 2.
        /// </summary>
        public PageFourViewModel PageVm4
        {
            get => _pageVm4;
            private set => this.RaiseAndSetIfChanged(ref _pageVm4, value);
        }

        /// <summary>
        /// Page 6, shown on tab 3. Its concrete class decides whether MQTT or network fields exist.
        /// </summary>
        public PageSixViewModel PageVm6
        {
            get => _pageVm6;
            private set => this.RaiseAndSetIfChanged(ref _pageVm6, value);
        }

        /// <summary>
        /// Page 8, shown on tab 4.
        /// </summary>
        public PageEightViewModel PageVm8
        {
            get => _pageVm8;
            private set => this.RaiseAndSetIfChanged(ref _pageVm8, value);
        }

        /// <summary>
        /// Page 10, shown on tab 5.
        /// </summary>
        public PageTenViewModel PageVm10
        {
            get => _pageVm10;
            private set => this.RaiseAndSetIfChanged(ref _pageVm10, value);
        }

        /// <summary>
        /// Page 12, shown on tab 6.
        /// </summary>
        public PageTwelveViewModel PageVm12
        {
            get => _pageVm12;
            private set => this.RaiseAndSetIfChanged(ref _pageVm12, value);
        }

        /// <summary>
        /// Page 20, shown on tab 7.
        /// </summary>
        public PageTwentyViewModel PageVm20
        {
            get => _pageVm20;
            private set => this.RaiseAndSetIfChanged(ref _pageVm20, value);
        }

        /// <summary>
        /// Bound to the tab control and also set by UpdateVmFromPage when a live reply arrives. A
        /// value outside 0..7 makes the three page commands throw PageException, which ends in the
        /// error box.
        /// </summary>
        public int SelectedPage
        {
            get => _selectedPage;
            set => this.RaiseAndSetIfChanged(ref _selectedPage, value);
        }
        
        public bool IsConnected
        {
            get => _isConnected;
            set => this.RaiseAndSetIfChanged(ref _isConnected, value);
        }

        /// <summary>
        /// Watched by the connect command's enable rule; true only during the Connecting state.
        /// </summary>
        public bool IsConnecting
        {
            get => _isConnecting;
            set => this.RaiseAndSetIfChanged(ref _isConnecting, value);
        }

        public bool CanAccessTransportLayers
        {
            get => _canAccessTransportLayers;
            set => this.RaiseAndSetIfChanged(ref _canAccessTransportLayers, value);
        }

        /// <summary>
        /// The enable source for read, write and clear; true only in the Connected state.
        /// </summary>
        public bool CanAccessPages
        {
            get => _canAccessPages;
            set => this.RaiseAndSetIfChanged(ref _canAccessPages, value);
        }

        public bool CanAccessModemParams
        {
            get => _canAccessModemParams;
            set => this.RaiseAndSetIfChanged(ref _canAccessModemParams, value);
        }

        /// <summary>
        /// Set only by OnModemTypeChange: false for G3 and true for G4 and G7.
        /// </summary>
        public bool IsVisible
        {
            get => _isVisible;
            set => this.RaiseAndSetIfChanged(ref _isVisible, value);
        }
        
        /// <summary>
        /// Button caption; SetGuiState switches it between the connect and disconnect texts.
        /// </summary>
        public string ConnName
        {
            get => _connName;
            set => this.RaiseAndSetIfChanged(ref _connName, value);
        }

        // Команда "Соединить/Разъединить"
        // Меняет название на кнопке при соединении и вызывает соответствующий метод
        public ICommand ConnectCommand { get; }

        /// <summary>
        /// When the link is open, this closes it. Otherwise it validates the settings for the
        /// selected tab, builds the matching layer, subscribes to its replies and opens it off the
        /// UI thread. Every exception, whether from validation, parsing or opening, goes to one
        /// catch. That catch runs Disconnect and then shows the message, so the GUI always ends in
        /// either Connected or Disconnected.
        /// </summary>
        private async Task Connect()
        {
            if (IsConnected)
            {
                Disconnect();
            }
            else
            {
                // Entered before validation so the connect button is disabled (canConn) for the
                // whole attempt, including while the error box is shown.
                SetGuiState(GuiState.Connecting);
                try
                {
                    // Every link needs the modem type, since the replies are parsed by it.
                    if (Settings.ModemType is null)
                    {
                        throw new TransportLayerException(
                            "Не выбран тип модема");
                    }

                    // Подключаем определенный транспортный уровень в зависимости от выбранного таба
                    switch (Settings.ConnTabIndex)
                    {
                        // Optical port link through the meter: needs the optical COM port, the
                        // meter address, the meter password and the modem UART setting.
                        case 0:
                            if (string.IsNullOrEmpty(Settings.IrdaSerial))
                            {
                                throw new TransportLayerException(
                                    "Не выбран COM-порт");
                            }

                            // The meter password may be empty, or exactly 6 or 16 characters; any
                            // other length stops the connection before a port is opened.
                            if ((!string.IsNullOrEmpty(Settings.MeterPassword))
                                && (Settings.MeterPassword.Length != 6)
                                && (Settings.MeterPassword.Length != 16))
                            {
                                throw new TransportLayerException(
                                    "Длина пароля ПУ может быть только 0, 6 или 16 символов");
                            }

                            // ushort.Parse throws on a non-numeric address or one above 65535.
                            // Casting a null ModemUart to byte throws InvalidOperationException.
                            // Both end in the catch below.
                            _transportLayer = new MeterLayer(
                                Settings.IrdaSerial,
                                ushort.Parse(Settings.MeterAddress),
                                Settings.MeterPassword,
                                (byte)Settings.ModemUart!);
                            break;

                        // RS-485 link: only the port is checked, and ConfigMode is passed as it
                        // is.
                        case 1:
                            if (string.IsNullOrEmpty(Settings.Rs485Serial))
                            {
                                throw new TransportLayerException(
                                    "Не выбран COM-порт");
                            }

                            // No password or address is used on this link.
                            _transportLayer = new UartLayer(
                                Settings.Rs485Serial,
                                Settings.ConfigMode);
                            break;

                        // SMS link through a modem on a serial port. A null PhoneNumber fails at
                        // the first Replace and ends in the error box.
                        case 2:
                            if (string.IsNullOrEmpty(Settings.ModemSerial))
                            {
                                throw new TransportLayerException(
                                    "Не выбран COM-порт");
                            }

                            // Strips formatting characters and then replaces the first remaining
                            // character with "8". Example: "+7 (912) 345-67-89" becomes
                            // "79123456789", then "89123456789". An empty result makes Remove
                            // throw, which ends in the error box.
                            Settings.PhoneNumber = Settings.PhoneNumber.Replace("+", "")
                                .Replace("-", "")
                                .Replace("(", "")
                                .Replace(")", "")
                                .Replace(" ", "")
                                .Remove(0, 1)
                                .Insert(0, "8");

                            // The pattern is not anchored, so it only requires eleven characters
                            // "8" plus ten digits somewhere in the string; the normalized value is
                            // written back to Settings even when this check fails.
                            if (!Regex.IsMatch(Settings.PhoneNumber, @"8\d{10}"))
                            {
                                throw new TransportLayerException(
                                    "Введен не корректный номер телефона");
                            }

                            // Built with the normalized number, which already sits in Settings and
                            // so appears in the bound field.
                            _transportLayer = new SmsLayer(
                                Settings.ModemSerial,
                                Settings.PhoneNumber);
                            break;

                        // TCP link: nothing is checked beforehand. int.Parse throws on an empty or
                        // non-numeric port, and the host string goes to TcpLayer unchanged.
                        case 3:
                            _transportLayer = new TcpLayer(
                                Settings.HostAddress,
                                int.Parse(
                                    Settings.HostPort));
                            // A ConnTabIndex outside 0..3 matches no case and leaves
                            // _transportLayer as it was. On a first attempt that is null, so the
                            // next line throws and the attempt ends in the catch.
                            break;
                    }

                    // The handler is attached before Connect so that no reply is missed;
                    // Disconnect detaches it again before disposing the layer.
                    _transportLayer.DataReceived += OnDataReceived;
                    // Connect runs on a worker thread so a slow port or socket open does not block
                    // the UI.
                    await Task.Factory.StartNew(() => _transportLayer.Connect());

                    // Reached only when the layer's Connect returned without throwing. SetGuiState
                    // then reads ConnTabIndex to name the link in the right status strip.
                    SetGuiState(GuiState.Connected);
                }
                catch (Exception e)
                {
                    // Any failure, including a validation exception thrown above, first resets the
                    // GUI to Disconnected and disposes whatever layer exists, then shows the
                    // message.
                    Disconnect();
                    // The box is modal over the main window, and the command stays running until
                    // it is closed.
                    await MessageBoxManager.GetMessageBoxStandard(
                            "Ошибка", e.Message)
                        .ShowWindowDialogAsync(((IClassicDesktopStyleApplicationLifetime)Application.Current!
                            .ApplicationLifetime)!.MainWindow!);
                }
            }
        }

        /// <summary>
        /// Called by the connect toggle and by Connect's catch block. The event is detached before
        /// Dispose so that a disposed layer can no longer call OnDataReceived.
        /// </summary>
        private void Disconnect()
        {
            // The layer field is not cleared after Dispose, so a second Disconnect disposes the
            // same layer again; the next Connect always replaces it.
            if (_transportLayer != null)
            {
                _transportLayer.DataReceived -= OnDataReceived;
                _transportLayer.Dispose();
            }

            // Always runs, even with no layer, so a failed first attempt still returns the GUI to
            // Disconnected.
            SetGuiState(GuiState.Disconnected);
        }

        // Устанавливает состояние GUI при подключении и отключении
        private void SetGuiState(GuiState guiState)
        {
            // Each state sets all eight properties, so the result never depends on the state
            // before the call.
            switch (guiState)
            {
                // Link settings and modem settings are editable again, and the page commands are
                // disabled.
                case GuiState.Disconnected:
                    ConnName = "Установить соединение";
                    LeftStripText = "Отключено";
                    RightStripText = "";
                    IsConnected = false;
                    IsConnecting = false;
                    CanAccessTransportLayers = true;
                    CanAccessPages = false;
                    CanAccessModemParams = true;
                    break;

                // The caption stays on connect, but canConn disables the button because
                // IsConnecting is true. Every editable area is locked.
                case GuiState.Connecting:
                    ConnName = "Установить соединение";
                    LeftStripText = "Подключение...";
                    RightStripText = "";
                    IsConnected = false;
                    IsConnecting = true;
                    CanAccessTransportLayers = false;
                    CanAccessPages = false;
                    CanAccessModemParams = false;
                    break;

                // The caption now offers disconnecting. The page commands open because
                // CanAccessPages is true.
                case GuiState.Connected:
                    ConnName = "Разорвать соединение";
                    LeftStripText = "Подключено";
                    // Example: ConnTabIndex 3 shows "TCP"; an index outside 0..3 leaves the strip
                    // empty.
                    RightStripText = Settings.ConnTabIndex switch
                    {
                        0 => "Оптопорт",
                        1 => "RS-485",
                        2 => "SMS",
                        3 => "TCP",
                        _ => ""
                    };
                    IsConnected = true;
                    IsConnecting = false;
                    CanAccessTransportLayers = false;
                    CanAccessPages = true;
                    CanAccessModemParams = true;
                    break;

                // Busy differs from Connected only in disabling page access and modem parameters,
                // so no second request can start while one is in flight.
                case GuiState.Busy:
                    ConnName = "Разорвать соединение";
                    LeftStripText = "Подключено";
                    RightStripText = Settings.ConnTabIndex switch
                    {
                        0 => "Оптопорт",
                        1 => "RS-485",
                        2 => "SMS",
                        3 => "TCP",
                        _ => ""
                    };
                    IsConnected = true;
                    IsConnecting = false;
                    CanAccessTransportLayers = false;
                    CanAccessPages = false;
                    CanAccessModemParams = false;
                    break;

                // Any new state must be added here, otherwise setting it throws.
                default: throw new NotImplementedException("Неизвестное состояние GUI");
            }
        }

        /// <summary>
        /// Bound to the log view; written by OnDataReceived, ReadPage and WritePage.
        /// </summary>
        public string LogData
        {
            get => _logData;
            set => this.RaiseAndSetIfChanged(ref _logData, value);
        }

        // Отображает полученные данные на экране, при получении пакета c данными
        // Если пакет с заголовком МК2, то отображается вкладка с данными
        private void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Every incoming line is logged with a millisecond timestamp before parsing, so
            // unparsed or foreign replies still show up in the log.
            LogData += DateTime.Now.ToString("HH:mm:ss.fff <-- ") + e.Data + Environment.NewLine;

            // Connect refuses a link with no modem type chosen, so the cast holds; TryParse is
            // expected to reject lines that are not page replies, which are then only logged.
            if (Page.TryParse(e.Data, (ModemType)Settings.ModemType!, out var page))
            {
                // Passes the default showPage true, so a live reply moves the window to the tab of
                // the page it holds.
                UpdateVmFromPage(page);
            }
        }

        // Обновляет VM из страницы и отображает вкладку с данными в зависимости от флага showPage
        // Страница -> VM
        private void UpdateVmFromPage(Page page, bool showPage = true)
        {
            // Starts from the current tab so a page number not listed below leaves the selection
            // unchanged.
            int parsedPage = _selectedPage;
            // Each response number maps to a fixed tab index (0→0, 2→1, 4→2, 6→3, 8→4, 10→5, 12→6,
            // 20→7); this must match the tables in ReadPage, WritePage and ClearPage.
            switch (page.ResponseNumber)
            {
                case 0:
                    // A failed cast gives null. Every read below then yields null, so all fields
                    // of the VM are blanked instead of throwing.
                    var pageZero = page as PageZero;

                    // The page VMs are only created by OnModemTypeChange, so a modem type must
                    // have been chosen before any page arrives. The conditional access means a
                    // page of an unexpected class sets every field to null instead of throwing,
                    // while a missing key in Data still throws.
                    PageVm0!.WorkMode = pageZero?.Data["WorkMode"];
                    PageVm0.DataChannel = pageZero?.Data["DataChannel"];
                    PageVm0.IpAddress = pageZero?.Data["IpAddress"];
                    PageVm0.Port = pageZero?.Data["Port"];
                    PageVm0.PingPeriod = pageZero?.Data["PingPeriod"];
                    PageVm0.DeviceId = pageZero?.Data["DeviceId"];
                    PageVm0.ApnLogin1 = pageZero?.Data["ApnLogin1"];
                    PageVm0.ApnPassword1 = pageZero?.Data["ApnPassword1"];
                    PageVm0.Apn1 = pageZero?.Data["Apn1"];
                    PageVm0.ConnectionPeriod = pageZero?.Data["ConnectionPeriod"];
                    PageVm0.SessionLength = pageZero?.Data["SessionLength"];
                    PageVm0.SignalQuality = pageZero?.Data["SignalQuality"];
                    // Only the G4 and G7 page-zero VMs carry an ICCID; for G3 the key is not read
                    // at all.
                    switch (PageVm0)
                    {
                        case G4PageZeroViewModel pVm4:
                            pVm4.Iccid = pageZero?.Data["Iccid"];
                            break;
                        case G7PageZeroViewModel pVm7:
                            pVm7.Iccid = pageZero?.Data["Iccid"];
                            break;
                    }

                    PageVm0.SoftwareVersion = pageZero?.Data["SoftwareVersion"];

                    // Tab index for page 0; the same tab order is used in ReadPage, WritePage and
                    // ClearPage.
                    parsedPage = 0;
                    break;

                case 2:
                    // Page 2 has the same key set for every modem type, so no type switch is
                    // needed here.
                    var pageTwo = page as PageTwo;

                    PageVm2!.InterfaceMode = pageTwo?.Data["InterfaceMode"];
                    PageVm2.MeterBaudRate = pageTwo?.Data["MeterBaudRate"];
                    PageVm2.MeterBits = pageTwo?.Data["MeterBits"];
                    PageVm2.MeterParity = pageTwo?.Data["MeterParity"];
                    PageVm2.MeterStopBit = pageTwo?.Data["MeterStopBit"];
                    PageVm2.BaudRate = pageTwo?.Data["BaudRate"];
                    PageVm2.SmsCenterPhoneNumber = pageTwo?.Data["SmsCenterPhoneNumber"];
                    PageVm2.GroupNumber = pageTwo?.Data["GroupNumber"];
                    PageVm2.NetworkNumberRange = pageTwo?.Data["NetworkNumberRange"];
                    PageVm2.ActivePacketTypes = pageTwo?.Data["ActivePacketTypes"];
                    PageVm2.FtpLogin = pageTwo?.Data["FtpLogin"];
                    PageVm2.FtpPassword = pageTwo?.Data["FtpPassword"];
                    PageVm2.ActivePacketPeriod = pageTwo?.Data["ActivePacketPeriod"];
                    PageVm2.ActivePacketNumRetries = pageTwo?.Data["ActivePacketNumRetries"];
                    PageVm2.ActivePacketRetryDelay = pageTwo?.Data["ActivePacketRetryDelay"];

                    // Page 2 is shown on tab 1.
                    parsedPage = 1;
                    break;

                case 4:
                    // Page 4: three fields, the same for every modem type.
                    var pageFour = page as PageFour;

                    PageVm4!.OsVersion = pageFour?.Data["OsVersion"];
                    PageVm4.Imei = pageFour?.Data["Imei"];
                    PageVm4.WatchDogTimeout = pageFour?.Data["WatchDogTimeout"];

                    // Page 4 is shown on tab 2.
                    parsedPage = 2;
                    break;

                case 6:
                    // The five shared keys are read first for every family; the type switch below
                    // adds the family-specific ones.
                    var pageSix = page as PageSix;

                    PageVm6!.RequestDelay = pageSix?.Data["RequestDelay"];
                    PageVm6.AnswerTimeout = pageSix?.Data["AnswerTimeout"];
                    PageVm6.AnswerDelay = pageSix?.Data["AnswerDelay"];
                    PageVm6.GprsActivationNumber = pageSix?.Data["GprsActivationNumber"];
                    PageVm6.PinCode = pageSix?.Data["PinCode"];
                    // The G3 page six carries MQTT fields, G4 and G7 carry network priority and
                    // status instead; reading a key the page type lacks would fail, so each branch
                    // touches only its own keys.
                    switch (PageVm6)
                    {
                        case GPageSixViewModel pVm:
                            pVm.MqttIpAddress = pageSix?.Data["MqttIpAddress"];
                            pVm.MqttPort = pageSix?.Data["MqttPort"];
                            pVm.MqttTopic = pageSix?.Data["MqttTopic"];
                            break;
                        case G4PageSixViewModel pVm4:
                            pVm4.NetworkPriority = pageSix?.Data["NetworkPriority"];
                            pVm4.NetworkStatus = pageSix?.Data["NetworkStatus"];
                            break;
                        case G7PageSixViewModel pVm7:
                            pVm7.NetworkPriority = pageSix?.Data["NetworkPriority"];
                            pVm7.NetworkStatus = pageSix?.Data["NetworkStatus"];
                            break;
                    }

                    // Page 6 is shown on tab 3.
                    parsedPage = 3;
                    break;

                case 8:
                    // Page 8: authorization, reserve mode, four extra address and port pairs, and
                    // a connection count.
                    var pageEight = page as PageEight;

                    PageVm8!.AuthType = pageEight?.Data["AuthType"];
                    PageVm8.ReserveMode = pageEight?.Data["ReserveMode"];
                    PageVm8.IpAddress2 = pageEight?.Data["IpAddress2"];
                    PageVm8.Port2 = pageEight?.Data["Port2"];
                    PageVm8.IpAddress3 = pageEight?.Data["IpAddress3"];
                    PageVm8.Port3 = pageEight?.Data["Port3"];
                    PageVm8.IpAddress4 = pageEight?.Data["IpAddress4"];
                    PageVm8.Port4 = pageEight?.Data["Port4"];
                    PageVm8.IpAddress5 = pageEight?.Data["IpAddress5"];
                    PageVm8.Port5 = pageEight?.Data["Port5"];
                    PageVm8.CurrentConnections = pageEight?.Data["CurrentConnections"];

                    // Page 8 is shown on tab 4.
                    parsedPage = 4;
                    break;

                case 10:
                    // Page 10: passwords and three allowed SIM entries, the same for every modem
                    // type.
                    var pageTen = page as PageTen;

                    PageVm10!.AdminPassword = pageTen?.Data["AdminPassword"];
                    PageVm10.UserPassword = pageTen?.Data["UserPassword"];
                    PageVm10.AllowedSim1 = pageTen?.Data["AllowedSim1"];
                    PageVm10.AllowedSim2 = pageTen?.Data["AllowedSim2"];
                    PageVm10.AllowedSim3 = pageTen?.Data["AllowedSim3"];

                    // Page 10 is shown on tab 5.
                    parsedPage = 5;
                    break;

                case 12:
                    // Page 12: APN name, login and password for slots 2 to 6, plus the current
                    // APN. Slot 1 lives on page 0.
                    var pageTwelve = page as PageTwelve;

                    PageVm12!.Apn2 = pageTwelve?.Data["Apn2"];
                    PageVm12.ApnLogin2 = pageTwelve?.Data["ApnLogin2"];
                    PageVm12.ApnPassword2 = pageTwelve?.Data["ApnPassword2"];
                    PageVm12.Apn3 = pageTwelve?.Data["Apn3"];
                    PageVm12.ApnLogin3 = pageTwelve?.Data["ApnLogin3"];
                    PageVm12.ApnPassword3 = pageTwelve?.Data["ApnPassword3"];
                    PageVm12.Apn4 = pageTwelve?.Data["Apn4"];
                    PageVm12.ApnLogin4 = pageTwelve?.Data["ApnLogin4"];
                    PageVm12.ApnPassword4 = pageTwelve?.Data["ApnPassword4"];
                    PageVm12.Apn5 = pageTwelve?.Data["Apn5"];
                    PageVm12.ApnLogin5 = pageTwelve?.Data["ApnLogin5"];
                    PageVm12.ApnPassword5 = pageTwelve?.Data["ApnPassword5"];
                    PageVm12.Apn6 = pageTwelve?.Data["Apn6"];
                    PageVm12.ApnLogin6 = pageTwelve?.Data["ApnLogin6"];
                    PageVm12.ApnPassword6 = pageTwelve?.Data["ApnPassword6"];
                    PageVm12.CurrentApn = pageTwelve?.Data["CurrentApn"];

                    // Page 12 is shown on tab 6.
                    parsedPage = 6;
                    break;

                case 20:
                    // Page 20: serial number and model only.
                    var pageTwenty = page as PageTwenty;

                    PageVm20!.SerialNumber = pageTwenty?.Data["SerialNumber"];
                    PageVm20.Model = pageTwenty?.Data["Model"];
                    
                    // Page 20 is the last tab, index 7.
                    parsedPage = 7;
                    break;
            }

            // Loading a template or clearing a page passes false so the visible tab does not jump;
            // only live replies from the modem switch tabs.
            if (showPage)
            {
                // Raises change notification, so the bound tab control switches to the page just
                // filled.
                SelectedPage = parsedPage;
            }
        }

        // Обновляет страницу из VM
        // VM -> Страница
        private Page GetPageFromVm(ViewModelBase vm)
        {
            // Matched on the concrete VM class, not on Settings.ModemType, so the modem type
            // written into the page always follows the VM that was created for it. Any VM not
            // listed falls through to the exception below.
            switch (vm)
            {
                // In "Data = { [...] = ... }" the nested initializer calls the indexer on the Data
                // object that the constructor created; it does not replace that object, so any
                // entries already there stay unless they are set here.
                case GPageZeroViewModel pVm:
                    return new PageZero(ModemType.G3)
                    {
                        Data =
                        {
                            ["WorkMode"] = pVm.WorkMode,
                            ["DataChannel"] = pVm.DataChannel,
                            ["IpAddress"] = pVm.IpAddress,
                            ["Port"] = pVm.Port,
                            ["PingPeriod"] = pVm.PingPeriod,
                            ["DeviceId"] = pVm.DeviceId,
                            ["ApnLogin1"] = pVm.ApnLogin1,
                            ["ApnPassword1"] = pVm.ApnPassword1,
                            ["Apn1"] = pVm.Apn1,
                            ["ConnectionPeriod"] = pVm.ConnectionPeriod,
                            ["SessionLength"] = pVm.SessionLength,
                            ["SignalQuality"] = pVm.SignalQuality,
                            ["SoftwareVersion"] = pVm.SoftwareVersion
                        }
                    };

                // Same keys as G3 page zero plus Iccid, which UpdateVmFromPage also reads only for
                // the G4 and G7 VMs.
                case G4PageZeroViewModel pVm:
                    return new PageZero(ModemType.G4)
                    {
                        Data =
                        {
                            ["WorkMode"] = pVm.WorkMode,
                            ["DataChannel"] = pVm.DataChannel,
                            ["IpAddress"] = pVm.IpAddress,
                            ["Port"] = pVm.Port,
                            ["PingPeriod"] = pVm.PingPeriod,
                            ["DeviceId"] = pVm.DeviceId,
                            ["ApnLogin1"] = pVm.ApnLogin1,
                            ["ApnPassword1"] = pVm.ApnPassword1,
                            ["Apn1"] = pVm.Apn1,
                            ["ConnectionPeriod"] = pVm.ConnectionPeriod,
                            ["SessionLength"] = pVm.SessionLength,
                            ["SignalQuality"] = pVm.SignalQuality,
                            ["Iccid"] = pVm.Iccid,
                            ["SoftwareVersion"] = pVm.SoftwareVersion
                        }
                    };

                // Same key set as G4; only the modem type passed to the page differs.
                case G7PageZeroViewModel pVm:
                    return new PageZero(ModemType.G7)
                    {
                        Data =
                        {
                            ["WorkMode"] = pVm.WorkMode,
                            ["DataChannel"] = pVm.DataChannel,
                            ["IpAddress"] = pVm.IpAddress,
                            ["Port"] = pVm.Port,
                            ["PingPeriod"] = pVm.PingPeriod,
                            ["DeviceId"] = pVm.DeviceId,
                            ["ApnLogin1"] = pVm.ApnLogin1,
                            ["ApnPassword1"] = pVm.ApnPassword1,
                            ["Apn1"] = pVm.Apn1,
                            ["ConnectionPeriod"] = pVm.ConnectionPeriod,
                            ["SessionLength"] = pVm.SessionLength,
                            ["SignalQuality"] = pVm.SignalQuality,
                            ["Iccid"] = pVm.Iccid,
                            ["SoftwareVersion"] = pVm.SoftwareVersion
                        }
                    };
                
                // Page two has the same keys for all three families, and the cases differ only in
                // the modem type given to PageTwo.
                case GPageTwoViewModel pVm:
                    return new PageTwo(ModemType.G3)
                    {
                        Data =
                        {
                            ["InterfaceMode"] = pVm.InterfaceMode,
                            ["MeterBaudRate"] = pVm.MeterBaudRate,
                            ["MeterBits"] = pVm.MeterBits,
                            ["MeterParity"] = pVm.MeterParity,
                            ["MeterStopBit"] = pVm.MeterStopBit,
                            ["BaudRate"] = pVm.BaudRate,
                            ["SmsCenterPhoneNumber"] = pVm.SmsCenterPhoneNumber,
                            ["GroupNumber"] = pVm.GroupNumber,
                            ["NetworkNumberRange"] = pVm.NetworkNumberRange,
                            ["ActivePacketTypes"] = pVm.ActivePacketTypes,
                            ["FtpLogin"] = pVm.FtpLogin,
                            ["FtpPassword"] = pVm.FtpPassword,
                            ["ActivePacketPeriod"] = pVm.ActivePacketPeriod,
                            ["ActivePacketNumRetries"] = pVm.ActivePacketNumRetries,
                            ["ActivePacketRetryDelay"] = pVm.ActivePacketRetryDelay
                        }
                    };

                case G4PageTwoViewModel pVm:
                    return new PageTwo(ModemType.G4)
                    {
                        Data =
                        {
                            ["InterfaceMode"] = pVm.InterfaceMode,
                            ["MeterBaudRate"] = pVm.MeterBaudRate,
                            ["MeterBits"] = pVm.MeterBits,
                            ["MeterParity"] = pVm.MeterParity,
                            ["MeterStopBit"] = pVm.MeterStopBit,
                            ["BaudRate"] = pVm.BaudRate,
                            ["SmsCenterPhoneNumber"] = pVm.SmsCenterPhoneNumber,
                            ["GroupNumber"] = pVm.GroupNumber,
                            ["NetworkNumberRange"] = pVm.NetworkNumberRange,
                            ["ActivePacketTypes"] = pVm.ActivePacketTypes,
                            ["FtpLogin"] = pVm.FtpLogin,
                            ["FtpPassword"] = pVm.FtpPassword,
                            ["ActivePacketPeriod"] = pVm.ActivePacketPeriod,
                            ["ActivePacketNumRetries"] = pVm.ActivePacketNumRetries,
                            ["ActivePacketRetryDelay"] = pVm.ActivePacketRetryDelay
                        }
                    };

                case G7PageTwoViewModel pVm:
                    return new PageTwo(ModemType.G7)
                    {
                        Data =
                        {
                            ["InterfaceMode"] = pVm.InterfaceMode,
                            ["MeterBaudRate"] = pVm.MeterBaudRate,
                            ["MeterBits"] = pVm.MeterBits,
                            ["MeterParity"] = pVm.MeterParity,
                            ["MeterStopBit"] = pVm.MeterStopBit,
                            ["BaudRate"] = pVm.BaudRate,
                            ["SmsCenterPhoneNumber"] = pVm.SmsCenterPhoneNumber,
                            ["GroupNumber"] = pVm.GroupNumber,
                            ["NetworkNumberRange"] = pVm.NetworkNumberRange,
                            ["ActivePacketTypes"] = pVm.ActivePacketTypes,
                            ["FtpLogin"] = pVm.FtpLogin,
                            ["FtpPassword"] = pVm.FtpPassword,
                            ["ActivePacketPeriod"] = pVm.ActivePacketPeriod,
                            ["ActivePacketNumRetries"] = pVm.ActivePacketNumRetries,
                            ["ActivePacketRetryDelay"] = pVm.ActivePacketRetryDelay
                        }
                    };

                // Page four likewise differs between families only in the modem type.
                case GPageFourViewModel pVm:
                    return new PageFour(ModemType.G3)
                    {
                        Data =
                        {
                            ["OsVersion"] = pVm.OsVersion,
                            ["Imei"] = pVm.Imei,
                            ["WatchDogTimeout"] = pVm.WatchDogTimeout
                        }
                    };

                case G4PageFourViewModel pVm:
                    return new PageFour(ModemType.G4)
                    {
                        Data =
                        {
                            ["OsVersion"] = pVm.OsVersion,
                            ["Imei"] = pVm.Imei,
                            ["WatchDogTimeout"] = pVm.WatchDogTimeout
                        }
                    };

                case G7PageFourViewModel pVm:
                    return new PageFour(ModemType.G7)
                    {
                        Data =
                        {
                            ["OsVersion"] = pVm.OsVersion,
                            ["Imei"] = pVm.Imei,
                            ["WatchDogTimeout"] = pVm.WatchDogTimeout
                        }
                    };

                // The G3 page six carries the three MQTT keys. The G4 and G7 cases below carry
                // NetworkPriority and NetworkStatus instead, matching the branches in
                // UpdateVmFromPage.
                case GPageSixViewModel pVm:
                    return new PageSix(ModemType.G3)
                    {
                        Data =
                        {
                            ["RequestDelay"] = pVm.RequestDelay,
                            ["AnswerTimeout"] = pVm.AnswerTimeout,
                            ["AnswerDelay"] = pVm.AnswerDelay,
                            ["GprsActivationNumber"] = pVm.GprsActivationNumber,
                            ["PinCode"] = pVm.PinCode,
                            ["MqttIpAddress"] = pVm.MqttIpAddress,
                            ["MqttPort"] = pVm.MqttPort,
                            ["MqttTopic"] = pVm.MqttTopic
                        }
                    };

                case G4PageSixViewModel pVm:
                    return new PageSix(ModemType.G4)
                    {
                        Data =
                        {
                            ["RequestDelay"] = pVm.RequestDelay,
                            ["AnswerTimeout"] = pVm.AnswerTimeout,
                            ["AnswerDelay"] = pVm.AnswerDelay,
                            ["GprsActivationNumber"] = pVm.GprsActivationNumber,
                            ["PinCode"] = pVm.PinCode,
                            ["NetworkPriority"] = pVm.NetworkPriority,
                            ["NetworkStatus"] = pVm.NetworkStatus
                        }
                    };

                case G7PageSixViewModel pVm:
                    return new PageSix(ModemType.G7)
                    {
                        Data =
                        {
                            ["RequestDelay"] = pVm.RequestDelay,
                            ["AnswerTimeout"] = pVm.AnswerTimeout,
                            ["AnswerDelay"] = pVm.AnswerDelay,
                            ["GprsActivationNumber"] = pVm.GprsActivationNumber,
                            ["PinCode"] = pVm.PinCode,
                            ["NetworkPriority"] = pVm.NetworkPriority,
                            ["NetworkStatus"] = pVm.NetworkStatus
                        }
                    };

                // Page eight: the same eleven keys for each family.
                case GPageEightViewModel pVm:
                    return new PageEight(ModemType.G3)
                    {
                        Data =
                        {
                            ["AuthType"] = pVm.AuthType,
                            ["ReserveMode"] = pVm.ReserveMode,
                            ["IpAddress2"] = pVm.IpAddress2,
                            ["Port2"] = pVm.Port2,
                            ["IpAddress3"] = pVm.IpAddress3,
                            ["Port3"] = pVm.Port3,
                            ["IpAddress4"] = pVm.IpAddress4,
                            ["Port4"] = pVm.Port4,
                            ["IpAddress5"] = pVm.IpAddress5,
                            ["Port5"] = pVm.Port5,
                            ["CurrentConnections"] = pVm.CurrentConnections
                        }
                    };

                case G4PageEightViewModel pVm:
                    return new PageEight(ModemType.G4)
                    {
                        Data =
                        {
                            ["AuthType"] = pVm.AuthType,
                            ["ReserveMode"] = pVm.ReserveMode,
                            ["IpAddress2"] = pVm.IpAddress2,
                            ["Port2"] = pVm.Port2,
                            ["IpAddress3"] = pVm.IpAddress3,
                            ["Port3"] = pVm.Port3,
                            ["IpAddress4"] = pVm.IpAddress4,
                            ["Port4"] = pVm.Port4,
                            ["IpAddress5"] = pVm.IpAddress5,
                            ["Port5"] = pVm.Port5,
                            ["CurrentConnections"] = pVm.CurrentConnections
                        }
                    };

                case G7PageEightViewModel pVm:
                    return new PageEight(ModemType.G7)
                    {
                        Data =
                        {
                            ["AuthType"] = pVm.AuthType,
                            ["ReserveMode"] = pVm.ReserveMode,
                            ["IpAddress2"] = pVm.IpAddress2,
                            ["Port2"] = pVm.Port2,
                            ["IpAddress3"] = pVm.IpAddress3,
                            ["Port3"] = pVm.Port3,
                            ["IpAddress4"] = pVm.IpAddress4,
                            ["Port4"] = pVm.Port4,
                            ["IpAddress5"] = pVm.IpAddress5,
                            ["Port5"] = pVm.Port5,
                            ["CurrentConnections"] = pVm.CurrentConnections
                        }
                    };

                // Page ten: the same five keys for each family.
                case GPageTenViewModel pVm:
                    return new PageTen(ModemType.G3)
                    {
                        Data =
                        {
                            ["AdminPassword"] = pVm.AdminPassword,
                            ["UserPassword"] = pVm.UserPassword,
                            ["AllowedSim1"] = pVm.AllowedSim1,
                            ["AllowedSim2"] = pVm.AllowedSim2,
                            ["AllowedSim3"] = pVm.AllowedSim3
                        }
                    };

                case G4PageTenViewModel pVm:
                    return new PageTen(ModemType.G4)
                    {
                        Data =
                        {
                            ["AdminPassword"] = pVm.AdminPassword,
                            ["UserPassword"] = pVm.UserPassword,
                            ["AllowedSim1"] = pVm.AllowedSim1,
                            ["AllowedSim2"] = pVm.AllowedSim2,
                            ["AllowedSim3"] = pVm.AllowedSim3
                        }
                    };

                case G7PageTenViewModel pVm:
                    return new PageTen(ModemType.G7)
                    {
                        Data =
                        {
                            ["AdminPassword"] = pVm.AdminPassword,
                            ["UserPassword"] = pVm.UserPassword,
                            ["AllowedSim1"] = pVm.AllowedSim1,
                            ["AllowedSim2"] = pVm.AllowedSim2,
                            ["AllowedSim3"] = pVm.AllowedSim3
                        }
                    };

                // Page twelve: the same sixteen keys for each family.
                case GPageTwelveViewModel pVm:
                    return new PageTwelve(ModemType.G3)
                    {
                        Data =
                        {
                            ["Apn2"] = pVm.Apn2,
                            ["ApnLogin2"] = pVm.ApnLogin2,
                            ["ApnPassword2"] = pVm.ApnPassword2,
                            ["Apn3"] = pVm.Apn3,
                            ["ApnLogin3"] = pVm.ApnLogin3,
                            ["ApnPassword3"] = pVm.ApnPassword3,
                            ["Apn4"] = pVm.Apn4,
                            ["ApnLogin4"] = pVm.ApnLogin4,
                            ["ApnPassword4"] = pVm.ApnPassword4,
                            ["Apn5"] = pVm.Apn5,
                            ["ApnLogin5"] = pVm.ApnLogin5,
                            ["ApnPassword5"] = pVm.ApnPassword5,
                            ["Apn6"] = pVm.Apn6,
                            ["ApnLogin6"] = pVm.ApnLogin6,
                            ["ApnPassword6"] = pVm.ApnPassword6,
                            ["CurrentApn"] = pVm.CurrentApn
                        }
                    };

                case G4PageTwelveViewModel pVm:
                    return new PageTwelve(ModemType.G4)
                    {
                        Data =
                        {
                            ["Apn2"] = pVm.Apn2,
                            ["ApnLogin2"] = pVm.ApnLogin2,
                            ["ApnPassword2"] = pVm.ApnPassword2,
                            ["Apn3"] = pVm.Apn3,
                            ["ApnLogin3"] = pVm.ApnLogin3,
                            ["ApnPassword3"] = pVm.ApnPassword3,
                            ["Apn4"] = pVm.Apn4,
                            ["ApnLogin4"] = pVm.ApnLogin4,
                            ["ApnPassword4"] = pVm.ApnPassword4,
                            ["Apn5"] = pVm.Apn5,
                            ["ApnLogin5"] = pVm.ApnLogin5,
                            ["ApnPassword5"] = pVm.ApnPassword5,
                            ["Apn6"] = pVm.Apn6,
                            ["ApnLogin6"] = pVm.ApnLogin6,
                            ["ApnPassword6"] = pVm.ApnPassword6,
                            ["CurrentApn"] = pVm.CurrentApn
                        }
                    };

                case G7PageTwelveViewModel pVm:
                    return new PageTwelve(ModemType.G7)
                    {
                        Data =
                        {
                            ["Apn2"] = pVm.Apn2,
                            ["ApnLogin2"] = pVm.ApnLogin2,
                            ["ApnPassword2"] = pVm.ApnPassword2,
                            ["Apn3"] = pVm.Apn3,
                            ["ApnLogin3"] = pVm.ApnLogin3,
                            ["ApnPassword3"] = pVm.ApnPassword3,
                            ["Apn4"] = pVm.Apn4,
                            ["ApnLogin4"] = pVm.ApnLogin4,
                            ["ApnPassword4"] = pVm.ApnPassword4,
                            ["Apn5"] = pVm.Apn5,
                            ["ApnLogin5"] = pVm.ApnLogin5,
                            ["ApnPassword5"] = pVm.ApnPassword5,
                            ["Apn6"] = pVm.Apn6,
                            ["ApnLogin6"] = pVm.ApnLogin6,
                            ["ApnPassword6"] = pVm.ApnPassword6,
                            ["CurrentApn"] = pVm.CurrentApn
                        }
                    };

                // Page twenty: serial number and model for each family.
                case GPageTwentyViewModel pVm:
                    return new PageTwenty(ModemType.G3)
                    {
                        Data =
                        {
                            ["SerialNumber"] = pVm.SerialNumber,
                            ["Model"] = pVm.Model
                        }
                    };

                case G4PageTwentyViewModel pVm:
                    return new PageTwenty(ModemType.G4)
                    {
                        Data =
                        {
                            ["SerialNumber"] = pVm.SerialNumber,
                            ["Model"] = pVm.Model
                        }
                    };

                case G7PageTwentyViewModel pVm:
                    return new PageTwenty(ModemType.G7)
                    {
                        Data =
                        {
                            ["SerialNumber"] = pVm.SerialNumber,
                            ["Model"] = pVm.Model
                        }
                    };
            }

            // Reached for a null VM as well, since a null matches no type pattern. Example: saving
            // a template before any modem type is chosen gets here on PageVm0, and the
            // PageException is shown by SaveModemSettings' catch.
            throw new PageException("Неизвестная страница");
        }

        public ICommand LoadModemSettingsCommand { get; }

        /// <summary>
        /// Opens a template file, sets the modem type from its first line and fills the page VMs
        /// from the remaining lines without switching tabs. Nothing is sent to the modem; the user
        /// has to write each page separately.
        /// </summary>
        private async Task LoadModemSettings()
        {
            // Outside the classic desktop lifetime the command does nothing.
            if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                // The first open window is the owner of the file dialog.
                var topLevel = desktop.Windows[0];

                // Открытие диалога
                var files = await topLevel.StorageProvider.OpenFilePickerAsync(
                    new FilePickerOpenOptions
                    {
                        AllowMultiple = false,
                        FileTypeFilter = new[] { new FilePickerFileType("Файл шаблона") { Patterns = ["*.tmpl"] } },
                        SuggestedStartLocation = await topLevel.StorageProvider.TryGetFolderFromPathAsync(@".\Templates"),
                    });

                // Only the file read and the parsing are guarded; an exception from the picker
                // itself is not caught here.
                try
                {
                    // A cancelled dialog returns no files and leaves the settings unchanged.
                    if (files.Count == 1)
                    {
                        // LocalPath of the file URI unescapes it, so names with spaces or
                        // non-ASCII letters resolve as written.
                        var text = File.ReadAllLines(files[0].Path.LocalPath);
                        // The first line of a template must be a ModemType name; otherwise the
                        // load stops before any VM is touched.
                        if (!Enum.TryParse(text[0], out ModemType modemType))
                        {
                            // Also reached through text[0] throwing on an empty file, which
                            // reaches the same error box with a different message.
                            throw new PageException("В файле отсутствует тип модема");
                        }

                        // Setting the modem type first fires OnModemTypeChange, which replaces all
                        // page VMs with fresh ones; the page lines below must therefore be applied
                        // after this, or they would land in VMs that are about to be discarded.
                        Settings.ModemType = modemType;

                        // Remaining lines are parsed one by one; lines that do not parse as a page
                        // of this modem type are skipped silently, so a partial template fills
                        // only its pages and the rest stay at defaults.
                        for (int r = 1; r < text.Length; r++)
                        {
                            // The parse is checked against the type from line one, so a page line
                            // saved for another modem family is expected to be skipped.
                            if (Page.TryParse(text[r], modemType, out var page))
                            {
                                // showPage is false, so the visible tab does not jump to each
                                // loaded page in turn.
                                UpdateVmFromPage(page, false);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    await MessageBoxManager.GetMessageBoxStandard("Ошибка", e.Message)
                        .ShowWindowDialogAsync(((IClassicDesktopStyleApplicationLifetime)Application.Current!
                            .ApplicationLifetime)!.MainWindow!);
                }
            }
        }

        public ICommand SaveModemSettingsCommand { get; }

        /// <summary>
        /// Writes the modem type and all eight pages, each built from its current VM by
        /// GetPageFromVm, as a nine-line template that LoadModemSettings can read back.
        /// </summary>
        private async Task SaveModemSettings()
        {
            if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                // As in LoadModemSettings, the first open window owns the dialog.
                var topLevel = desktop.Windows[0];

                // Открытие диалога
                var file = await topLevel.StorageProvider.SaveFilePickerAsync(
                    new FilePickerSaveOptions
                    {
                        DefaultExtension = "tmpl",
                        FileTypeChoices = new[] { new FilePickerFileType("Файл шаблона") { Patterns = ["*.tmpl"] } },
                        SuggestedStartLocation = await topLevel.StorageProvider.TryGetFolderFromPathAsync(@".\Templates"),
                    }
                );

                try
                {
                    // A cancelled save dialog returns null and nothing is written.
                    if (file != null)
                    {
                        // Line order of a template: modem type first, then pages 0, 2, 4, 6, 8,
                        // 10, 12 and 20. LoadModemSettings reads the type from line one and
                        // accepts the pages in any order after it.
                        var text = new List<string>(9)
                        {
                            Settings.ModemType!.ToString()!,
                            GetPageFromVm(PageVm0).ToString()!,
                            GetPageFromVm(PageVm2).ToString()!,
                            GetPageFromVm(PageVm4).ToString()!,
                            GetPageFromVm(PageVm6).ToString()!,
                            GetPageFromVm(PageVm8).ToString()!,
                            GetPageFromVm(PageVm10).ToString()!,
                            GetPageFromVm(PageVm12).ToString()!,
                            GetPageFromVm(PageVm20).ToString()!
                        };

                        // Overwrites an existing file. If GetPageFromVm throws for any page, the
                        // list is never finished and no file is written.
                        File.WriteAllLines(file.Path.LocalPath, text);
                    }
                }
                catch (Exception e)
                {
                    await MessageBoxManager.GetMessageBoxStandard("Ошибка", e.Message)
                        .ShowWindowDialogAsync(((IClassicDesktopStyleApplicationLifetime)Application.Current!
                            .ApplicationLifetime)!.MainWindow!);
                }
            }
        }

        public ICommand ReadPageCommand { get; }

        /// <summary>
        /// Sends a read request for the page on the selected tab. The answer is not awaited here:
        /// it comes later through OnDataReceived, which fills the VM and selects the tab. The Busy
        /// state blocks all page commands until the send and the delay are over.
        /// </summary>
        private async Task ReadPage()
        {
            string req;
            try
            {
                // Inside the try, so the state change comes before anything can throw. Because
                // CanAccessPages becomes false, the read, write and clear commands are all
                // disabled.
                SetGuiState(GuiState.Busy);

                // Tab index to modem page number: tabs 0..7 map to pages 0, 2, 4, 6, 8, 10, 12 and
                // 20. This table must stay the inverse of the parsedPage values set in
                // UpdateVmFromPage and match the order in WritePage and ClearPage.
                int page = SelectedPage switch
                {
                    0 => 0,
                    1 => 2,
                    2 => 4,
                    3 => 6,
                    4 => 8,
                    5 => 10,
                    6 => 12,
                    7 => 20,
                    _ => throw new PageException("Неизвестная страница")
                };
                // The password is inserted at offset 3 of this string, so it must be at least
                // three characters long, or string.Insert throws ArgumentOutOfRangeException and
                // the error box is shown.
                req = Page.GetRequestString(page);
                // One asterisk per password character; a null password gives an empty mask.
                var passwordHidden = new string('*', Settings.ModemPassword?.Length ?? 0);
                // The log gets the request with one asterisk per password character inserted at
                // the same offset 3, so the logged line has the real length but never the real
                // password. Example: for password "1234" the log shows "***" + "****" + rest,
                // while the transport gets the four digits.
                LogData += DateTime.Now.ToString("HH:mm:ss.fff --> ") + req.Insert(3, passwordHidden) + Environment.NewLine;

                // Password written into the request after the three-character prefix; an
                // empty or null password leaves the request unchanged, since inserting
                // null or "" adds nothing.
                await Task.Factory.StartNew(
                    () => _transportLayer.SendData(req.Insert(3, Settings.ModemPassword))
                );
                // Waits the transport's own send delay before re-enabling the page buttons, so the
                // next request is not sent while the reply to this one may still be arriving.
                await Task.Delay(_transportLayer.SendDelay);

                // Reached only after the delay, so the page buttons come back once the layer's
                // send interval has passed.
                SetGuiState(GuiState.Connected);
            }
            catch (Exception e)
            {
                // On failure the GUI state stays Busy, so page commands remain disabled until the
                // user disconnects or reconnects.
                await MessageBoxManager.GetMessageBoxStandard("Ошибка", e.Message)
                    .ShowWindowDialogAsync(((IClassicDesktopStyleApplicationLifetime)Application.Current!
                        .ApplicationLifetime)!.MainWindow!);
            }
        }

        public ICommand WritePageCommand { get; }

        /// <summary>
        /// Sends the page on the selected tab, built from the VM's current fields, with the modem
        /// password inserted as in ReadPage. Any answer from the modem arrives through
        /// OnDataReceived like a read reply and switches to its tab.
        /// </summary>
        private async Task WritePage()
        {
            string req;
            try
            {
                SetGuiState(GuiState.Busy);

                // Same tab order as in ReadPage; the VM picked here decides, by its concrete type,
                // which page class and modem type GetPageFromVm builds.
                ViewModelBase page = SelectedPage switch
                {
                    0 => PageVm0!,
                    1 => PageVm2!,
                    2 => PageVm4!,
                    3 => PageVm6!,
                    4 => PageVm8!,
                    5 => PageVm10!,
                    6 => PageVm12!,
                    7 => PageVm20!,
                    _ => throw new PageException("Неизвестная страница")
                };

                // The page is serialized from the current VM fields, so whatever is on screen,
                // including values just loaded from a template, is what gets written to the modem.
                req = GetPageFromVm(page).ToString()!;
                // The logged request gets the same length-preserving mask that ReadPage uses.
                var passwordHidden = new string('*', Settings.ModemPassword?.Length ?? 0);
                LogData += DateTime.Now.ToString("HH:mm:ss.fff --> ") + req.Insert(3, passwordHidden) + Environment.NewLine;
                // Runs on a worker thread so a slow serial or SMS send does not freeze the window.
                await Task.Factory.StartNew(
                    () => _transportLayer.SendData(req.Insert(3, Settings.ModemPassword))
                );
                await Task.Delay(_transportLayer.SendDelay);

                // As in ReadPage, an exception skips this line and leaves the state Busy.
                SetGuiState(GuiState.Connected);
            }
            catch (Exception e)
            {
                await MessageBoxManager.GetMessageBoxStandard("Ошибка", e.Message)
                    .ShowWindowDialogAsync(((IClassicDesktopStyleApplicationLifetime)Application.Current!
                        .ApplicationLifetime)!.MainWindow!);
            }
        }

        public ICommand ClearPageCommand { get; }

        /// <summary>
        /// Resets the fields of the selected tab by pushing a newly built page of the current modem
        /// type through UpdateVmFromPage. The fields get whatever the fresh page's Data holds for
        /// each key, and a key it lacks throws and ends in the error box.
        /// </summary>
        private async Task ClearPage()
        {
            try
            {
                // Builds an empty page of the selected modem type and pushes it into the VM;
                // nothing is sent to the modem, only the on-screen fields are reset. showPage is
                // false so the current tab stays selected.
                Page page = SelectedPage switch
                {
                    0 => new PageZero((ModemType)Settings.ModemType!),
                    1 => new PageTwo((ModemType)Settings.ModemType!),
                    2 => new PageFour((ModemType)Settings.ModemType!),
                    3 => new PageSix((ModemType)Settings.ModemType!),
                    4 => new PageEight((ModemType)Settings.ModemType!),
                    5 => new PageTen((ModemType)Settings.ModemType!),
                    6 => new PageTwelve((ModemType)Settings.ModemType!),
                    7 => new PageTwenty((ModemType)Settings.ModemType!),
                    _ => throw new PageException("Неизвестная страница")
                };

                // showPage is false. Since the page class matches the tab, the VM updated is
                // always the one on screen.
                UpdateVmFromPage(page, false);
            }
            catch (Exception e)
            {
                await MessageBoxManager.GetMessageBoxStandard("Ошибка", e.Message)
                    .ShowWindowDialogAsync(((IClassicDesktopStyleApplicationLifetime)Application.Current!
                        .ApplicationLifetime)!.MainWindow!);
            }
        }

        /// <summary>
        /// Closes the first window in the desktop lifetime, the same window the file dialogs use as
        /// their owner.
        /// </summary>
        private void AppClose()
        {
            if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                var topLevel = desktop.Windows[0];
                topLevel.Close();
            }
        }

        public ICommand AppCloseCommand { get; }

        /// <summary>
        /// UseShellExecute is required because on .NET Core it defaults to false, and without it
        /// the address would be started as a program instead of handed to the system's default
        /// handler.
        /// </summary>
        private void ShowManPage()
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = @"https://www.vendor.example/support/docs/manual",
                UseShellExecute = true
            });
        }

        public ICommand ShowManPageCommand { get; }

        /// <summary>
        /// Opens another web page the same way as ShowManPage, through the shell.
        /// </summary>
        private void ShowLastVersionPage()
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = @"https://www.vendor.example/support/soft/service",
                UseShellExecute = true
            });
        }

        public ICommand ShowLastVersionPageCommand { get; }
        
        /// <summary>
        /// Status text on the left of the strip, set only by SetGuiState.
        /// </summary>
        public string LeftStripText
        {
            get => _leftStripText;
            set => this.RaiseAndSetIfChanged(ref _leftStripText, value);
        }

        /// <summary>
        /// Names the active link type while Connected or Busy, and is empty otherwise.
        /// </summary>
        public string RightStripText
        {
            get => _rightStripText;
            set => this.RaiseAndSetIfChanged(ref _rightStripText, value);
        }
        
        /// <summary>
        /// Called at once with the current value when the subscription is made, and again on every
        /// modem type change. It replaces all eight page VMs with empty ones of the chosen family,
        /// so values shown or typed before are dropped. Templates rely on this order: they set the
        /// type first and then fill the new VMs.
        /// </summary>
        private void OnModemTypeChange(ModemType? modemType)
        {
            // A null modem type leaves the existing page VMs in place.
            if (modemType != null)
                switch (modemType)
                {
                    // G3 uses the VM classes with the plain G prefix; GetPageFromVm maps them back
                    // to ModemType.G3.
                    case ModemType.G3:
                        PageVm0 = new GPageZeroViewModel();
                        PageVm2 = new GPageTwoViewModel();
                        PageVm4 = new GPageFourViewModel();
                        PageVm6 = new GPageSixViewModel();
                        PageVm8 = new GPageEightViewModel();
                        PageVm10 = new GPageTenViewModel();
                        PageVm12 = new GPageTwelveViewModel();
                        PageVm20 = new GPageTwentyViewModel();
                        // IsVisible is false only for G3; G4 and G7 set it to true.
                        IsVisible = false;
                        break;
                    // G4 and G7 get separate VM classes even where the page layouts match, because
                    // GetPageFromVm reads the modem type from the VM class.
                    case ModemType.G4:
                        PageVm0 = new G4PageZeroViewModel();
                        PageVm2 = new G4PageTwoViewModel();
                        PageVm4 = new G4PageFourViewModel();
                        PageVm6 = new G4PageSixViewModel();
                        PageVm8 = new G4PageEightViewModel();
                        PageVm10 = new G4PageTenViewModel();
                        PageVm12 = new G4PageTwelveViewModel();
                        PageVm20 = new G4PageTwentyViewModel();
                        IsVisible = true;
                        break;
                    // Same layout as the G4 set, with the G7 classes.
                    case ModemType.G7:
                        PageVm0 = new G7PageZeroViewModel();
                        PageVm2 = new G7PageTwoViewModel();
                        PageVm4 = new G7PageFourViewModel();
                        PageVm6 = new G7PageSixViewModel();
                        PageVm8 = new G7PageEightViewModel();
                        PageVm10 = new G7PageTenViewModel();
                        PageVm12 = new G7PageTwelveViewModel();
                        PageVm20 = new G7PageTwentyViewModel();
                        IsVisible = true;
                        break;
                }
        }

        /// <summary>
        /// Disconnected → Connecting → Connected, with Busy entered for the length of one page
        /// request and left back to Connected.
        /// </summary>
        private enum GuiState
        {
            /// <summary>
            /// Initial state, also entered after every disconnect or failed connect.
            /// </summary>
            Disconnected,
            /// <summary>
            /// Held while a Connect attempt runs; every editable area is locked.
            /// </summary>
            Connecting,
            /// <summary>
            /// Link open and idle; the only state in which the page commands are enabled.
            /// </summary>
            Connected,
            /// <summary>
            /// Link open with one request being sent; page commands and modem parameters are
            /// locked.
            /// </summary>
            Busy
        }
    }
}
