namespace GsmConfigurator.Models;

/// <summary>
/// One link to the modem: optical port through the meter, RS-485, SMS or TCP.
/// </summary>
interface ITransportLayer : IDisposable
{
    event EventHandler<DataReceivedEventArgs> DataReceived;

    /// <summary>
    /// Milliseconds to wait after a request before the next one may go out.
    /// </summary>
    int SendDelay { get; }

    void Connect();

    void SendData(string data);
}
