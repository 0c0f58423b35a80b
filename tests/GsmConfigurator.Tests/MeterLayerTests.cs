/*
 * Checks that MeterLayer sends a request made right after Connect returns, prefixed by eight '+',
 * to the PtyPeer port.
 */
using GsmConfigurator.Models;
using Syretec.Meter;

namespace GsmConfigurator.Tests;

[Collection("meter channel")]
public class MeterLayerTests
{
    [Fact]
    public void ACommandSentAsSoonAsConnectReturnsGoesOut()
    {
        using var modem = new PtyPeer();
        using var layer = new MeterLayer(modem.Path, 0, "", (byte)SpodesUartType.P2);

        layer.Connect();
        layer.SendData("###!1!");

        Assert.Equal("++++++++###!1!", modem.WaitFor("###!1!"));
    }
}
