using Syretec.Meter;
using Syretec.Meter.Protocols;

namespace GsmConfigurator.Tests;

/// <summary>
/// Runs against the meter library stand-in (stubs/bin on LD_LIBRARY_PATH), which keeps one channel
/// per index, so these tests share the collection of the other tests that open channel 0.
/// </summary>
[Collection("meter channel")]
public class MeterFactoryTests
{
    [Fact]
    public void AutoOnAPortThatOpensGivesAClientThatSwitchesToTransparentMode()
    {
        var settings = new MeterSettings();
        settings.Spodes.MeterAddress = 16;

        IMeterProtocol meter = MeterFactory.GetMeter("/dev/null", settings, ProtocolType.Auto);
        meter.SetTransparentMode((byte)SpodesUartType.P1, 15, 0xFFFF);
        meter.Disconnect();
        MeterFactory.FreeSerialPort(0);

        Assert.IsType<SpodesProtocol>(meter);
        Assert.Throws<MeterProtocolException>(() => MeterFactory.FreeSerialPort(0));
    }

    [Fact]
    public void AutoOnAPortThatDoesNotOpenThrows()
    {
        var error = Assert.Throws<MeterProtocolException>(
            () => MeterFactory.GetMeter("/dev/no-such-port", new MeterSettings(), ProtocolType.Auto));

        Assert.Contains("CreateSerialChannelContext", error.Message);
    }
}
