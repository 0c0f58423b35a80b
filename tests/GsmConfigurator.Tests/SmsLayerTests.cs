/*
 * Plays the GSM modem for SmsLayer over a pty, checking that a rejected send and a failed read
 * leave polling alive for the next message.
 */
using GsmConfigurator.Models;

namespace GsmConfigurator.Tests;

public class SmsLayerTests
{
    [Fact]
    public void TheReceiverKeepsPollingAfterAFailedSendAndAFailedRead()
    {
        using var modem = new PtyPeer();
        using var layer = new SmsLayer(modem.Path, "89123456789");
        var received = new List<string>();
        layer.DataReceived += (_, e) => received.Add(e.Data);

        var connect = Task.Run(layer.Connect);
        modem.AnswerSmsConnect();
        connect.Wait();

        var send = Task.Run(() => layer.SendData("###!5!"));
        modem.WaitFor("AT+CMGS=\"89123456789\"\r");
        // An error instead of the send prompt makes SendData throw, wrapped by the task in
        // AggregateException.
        modem.Send("\r\n+CMS ERROR: 38\r\n");
        Assert.IsType<TransportLayerException>(Assert.Throws<AggregateException>(() => send.Wait()).InnerException);

        // Reports one message in SIM storage; both polls reuse this reply.
        const string status = "AT+CPMS?\r\r\n+CPMS: \"SM\",1,30,\"SM\",1,30,\"SM\",1,30\r\n\r\nOK\r\n";
        modem.WaitFor("AT+CPMS?\r");
        modem.Send(status);
        modem.WaitFor("AT+CMGR=1\r");
        modem.Send("\r\nERROR\r\n");

        modem.WaitFor("AT+CPMS?\r");
        modem.Send(status);
        modem.WaitFor("AT+CMGR=1\r");
        modem.Send("AT+CMGR=1\r\r\n+CMGR: \"REC UNREAD\",\"+79123456789\",,\"26/12/14,12:00:00+12\"\r\n###!4!OS 2.0.1!\r\n\r\nOK\r\n");
        modem.WaitFor("AT+CMGD=1\r");
        modem.Send("\r\nOK\r\n");

        // The event arrives asynchronously, so the test waits up to five seconds for it.
        Assert.True(SpinWait.SpinUntil(() => received.Count == 1, 5000));
        Assert.Equal("###!4!OS 2.0.1!", received[0]);
    }
}
