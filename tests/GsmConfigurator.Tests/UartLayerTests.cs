/*
 * Plays the device end of a UartLayer line in configuration mode, checking that Connect succeeds
 * on the welcome greeting and fails with TransportLayerException on other text.
 */
using GsmConfigurator.Models;

namespace GsmConfigurator.Tests;

public class UartLayerTests
{
    [Fact]
    public void ConfigurationModeStartsOnTheWelcomeGreetingAndSendsWithoutPrefix()
    {
        using var modem = new PtyPeer();
        using var layer = new UartLayer(modem.Path, true);

        var connect = Task.Run(layer.Connect);
        // Connect has written a plus sign before the reply is sent.
        modem.WaitFor("+");
        modem.Send("\r\nWelcome to modem configuration mode\r\n> ");
        connect.Wait();
        layer.SendData("###!1!");

        // Once in configuration mode, data must go out without the plus-sign prefix.
        Assert.DoesNotContain("++++++++###", modem.WaitFor("###!1!"));
    }

    [Fact]
    public void ConfigurationModeFailsWithoutTheWelcomeGreeting()
    {
        using var modem = new PtyPeer();
        using var layer = new UartLayer(modem.Path, true);

        var connect = Task.Run(layer.Connect);
        modem.WaitFor("+");
        modem.Send("\r\nERROR: unknown command, try again later\r\n");

        var error = Assert.Throws<AggregateException>(() => connect.Wait());
        Assert.IsType<TransportLayerException>(error.InnerException);
    }
}
