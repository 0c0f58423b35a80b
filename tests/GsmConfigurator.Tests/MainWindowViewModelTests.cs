/*
 * xUnit tests that drive MainWindowViewModel through its commands on each connection tab, with the
 * test itself playing the modem. The TCP tab is served by a TcpListener, and the RS-485, optical
 * and SMS tabs by a PtyPeer whose Path is given as the port. Most tests connect, run a page
 * command, check the exact bytes sent, feed a reply line, wait for the page view model, and then
 * run ConnectCommand again to disconnect.
 */
using System.Net;
using System.Net.Sockets;
using ReactiveUI.Primitives;
using System.Text;
using System.Windows.Input;
using GsmConfigurator.ViewModels;
using ModCom;
using ReactiveUI;
using Syretec.Meter;

namespace GsmConfigurator.Tests;

/// <summary>
/// Each link run from the view model as the window runs it, against a modem of the test's own.
/// </summary>
[Collection("meter channel")]
public class MainWindowViewModelTests
{
    /// <summary>
    /// The commands are exposed as ICommand, and the cast to ReactiveCommand lets a test await one
    /// execution as a Task.
    /// </summary>
    private static Task Run(ICommand command) => ((ReactiveCommand<RxVoid, RxVoid>)command).Execute().ToTask();

    /// <summary>
    /// Polls every 20 ms for up to 15 s, because the page fields may change only after the
    /// command's task has finished.
    /// </summary>
    private static void Until(Func<bool> condition)
    {
        var deadline = DateTime.Now.AddSeconds(15);
        while (!condition())
        {
            Assert.True(DateTime.Now < deadline, "timed out");
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// ConnTabIndex picks the link as these tests use it: 0 is the optical port through the meter,
    /// 1 is RS-485, 2 is SMS and 3 is TCP.
    /// </summary>
    private static MainWindowViewModel Model(ModemType modemType, int connTabIndex)
    {
        var vm = new MainWindowViewModel();
        vm.Settings.ModemType = modemType;
        vm.Settings.ConnTabIndex = connTabIndex;
        return vm;
    }

    [Fact]
    public async Task TcpReadsPageZeroAndWritesPageSixWithTheModemPassword()
    {
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint for
        // HostPort.
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var vm = Model(ModemType.G4, 3);
        vm.Settings.HostAddress = "127.0.0.1";
        vm.Settings.HostPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
        vm.Settings.ModemPassword = "1234";

        await Run(vm.ConnectCommand);
        using var modem = listener.AcceptTcpClient();
        var stream = modem.GetStream();
        var read = Run(vm.ReadPageCommand);
        var buffer = new byte[256];
        // On this link the request starts with eight '+' characters. The modem password sits
        // between ### and '!', and page 0 is asked for as number 1.
        Assert.Equal("++++++++###1234!1!", Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer)));
        stream.Write(Encoding.ASCII.GetBytes("###!0!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!23!8970101!4.2.7!\r\n"));
        await read;

        var page0 = Assert.IsType<G4PageZeroViewModel>(vm.PageVm0);
        Until(() => page0.SoftwareVersion == "4.2.7");
        Assert.Equal(("21", "30", "8970101"), (page0.WorkMode, page0.SessionLength, page0.Iccid));
        // The log shows the password as ****.
        Assert.Contains("--> ###****!1!", vm.LogData);

        var page6 = Assert.IsType<G4PageSixViewModel>(vm.PageVm6);
        page6.RequestDelay = "100";
        page6.NetworkPriority = "3";
        page6.NetworkStatus = "1";
        vm.SelectedPage = 3;
        var write = Run(vm.WritePageCommand);
        // Page 6 goes out as number 7 with only the fields that were set, and the unset ones stay
        // empty between the separators. NetworkStatus was set but is not part of the written page.
        Assert.Equal("++++++++###1234!7!100!!!!!3!", Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer)));
        await write;

        await Run(vm.ConnectCommand);
        Assert.Equal(("Отключено", false), (vm.LeftStripText, vm.IsConnected));
    }

    [Fact]
    public async Task Rs485ReadsPageSixOfAGModemAndClearsIt()
    {
        using var modem = new PtyPeer();
        var vm = Model(ModemType.G3, 1);
        vm.Settings.Rs485Serial = modem.Path;
        await Run(vm.ConnectCommand);

        // SelectedPage is a tab index rather than a page number: tab 3 asks for page 6 (###!7!),
        // tab 7 for page 20 and tab 2 for page 4.
        vm.SelectedPage = 3;
        var read = Run(vm.ReadPageCommand);
        Assert.Equal("++++++++###!7!", modem.WaitFor("###!7!"));
        modem.Send("###!6!100!3000!50!1!0000!192.0.2.20!1883!meters/data!\r\n");
        await read;
        var page6 = Assert.IsType<GPageSixViewModel>(vm.PageVm6);
        Until(() => page6.MqttTopic == "meters/data");
        Assert.Equal(("1883", "RS-485", false), (page6.MqttPort, vm.RightStripText, vm.IsVisible));

        await Run(vm.ClearPageCommand);
        Assert.Equal(("", ""), (page6.MqttTopic, page6.RequestDelay));
        await Run(vm.ConnectCommand);
    }

    [Fact]
    public async Task Rs485WithoutAModemTypeIsRefused()
    {
        using var modem = new PtyPeer();
        var vm = new MainWindowViewModel();
        vm.Settings.ConnTabIndex = 1;
        vm.Settings.Rs485Serial = modem.Path;

        // The refusal goes to a message box, which throws here for want of a window.
        await Assert.ThrowsAnyAsync<Exception>(() => Run(vm.ConnectCommand));
        // A refused connect leaves the strip text and IsConnected in their disconnected state.
        Assert.Equal(("Отключено", false), (vm.LeftStripText, vm.IsConnected));
    }

    [Fact]
    public async Task IrdaSwitchesTheMeterToTransparentModeAndReadsPageTwenty()
    {
        using var modem = new PtyPeer();
        var vm = Model(ModemType.G7, 0);
        vm.Settings.IrdaSerial = modem.Path;
        // ModemUart is the meter UART that connecting bridges to the optical port.
        vm.Settings.ModemUart = SpodesUartType.P2;
        await Run(vm.ConnectCommand);
        Assert.True(vm.IsConnected);

        vm.SelectedPage = 7;
        var read = Run(vm.ReadPageCommand);
        Assert.Equal("++++++++###!21!", modem.WaitFor("###!21!"));
        modem.Send("###!20!SN000789!G7!\r\n");
        await read;
        Until(() => vm.PageVm20.Model == "G7");
        Assert.Equal(7, vm.SelectedPage);
        await Run(vm.ConnectCommand);
    }

    [Fact]
    public async Task SmsSendsTheRequestToTheTypedNumberAndReadsTheReplyFromTheSim()
    {
        using var modem = new PtyPeer();
        var vm = Model(ModemType.G4, 2);
        vm.Settings.ModemSerial = modem.Path;
        vm.Settings.PhoneNumber = "+7 (912) 345-67-89";

        // The connect is started before it is answered, because the SMS link waits for the modem
        // replies that AnswerSmsConnect supplies.
        var connect = Run(vm.ConnectCommand);
        modem.AnswerSmsConnect();
        await connect;
        // Connecting rewrites the typed number: the +7 prefix becomes 8, and spaces, brackets and
        // dashes are dropped.
        Assert.Equal("89123456789", vm.Settings.PhoneNumber);

        vm.SelectedPage = 2;
        var read = Run(vm.ReadPageCommand);
        // The request is sent as one SMS: AT+CMGS with the number, the "> " prompt, then ###!5!
        // ended by Ctrl+Z, with no '+' prefix.
        modem.WaitFor("AT+CMGS=\"89123456789\"\r");
        modem.Send("\r\n> ");
        Assert.Equal("###!5!\u001A", modem.WaitFor("\u001A"));
        modem.Send("\r\n+CMGS: 1\r\n\r\nOK\r\n");
        await read;

        // After sending, the view model queries storage with AT+CPMS?, reads message 1 with
        // AT+CMGR=1 and then deletes it with AT+CMGD=1, in that order.
        modem.WaitFor("AT+CPMS?\r");
        modem.Send("AT+CPMS?\r\r\n+CPMS: \"SM\",1,30,\"SM\",1,30,\"SM\",1,30\r\n\r\nOK\r\n");
        modem.WaitFor("AT+CMGR=1\r");
        modem.Send("AT+CMGR=1\r\r\n+CMGR: \"REC UNREAD\",\"+79123456789\",,\"26/12/14,12:00:00+12\"\r\n###!4!OS 2.0.1!860000000000001!24!\r\n\r\nOK\r\n");
        modem.WaitFor("AT+CMGD=1\r");
        modem.Send("\r\nOK\r\n");

        Until(() => vm.PageVm4.Imei == "860000000000001");
        await Run(vm.ConnectCommand);
    }
}
