/*
 * Opens a TCP connection to the given host and port and exchanges ASCII text over it, raising
 * DataReceived from a background task for each chunk read. Connect must run before SendData,
 * because both the sender and the receiver use the client it creates. Dispose sets the flag the
 * polling loop checks and closes the client.
 */
using System.Net.Sockets;
using System.Text;

namespace GsmConfigurator.Models;

class TcpLayer : ITransportLayer
{
    private const string PREFIX = "++++++++";
    
    readonly string _hostname;
    readonly int _port;

    TcpClient? _client;

    bool _isTerminated;

    public event EventHandler<DataReceivedEventArgs>? DataReceived;
    public int SendDelay => 5000;//задержка перед повторными попытками опроса данных


    public TcpLayer(string hostname, int port)
    {
        _hostname = hostname;
        _port = port;
    }

    public void Connect()
    {
        _client = new TcpClient(_hostname, _port);

        Task.Factory.StartNew(RunReceiver);
    }

    public void Dispose()
    {
        _isTerminated = true;

        _client?.Close();
        _client?.Dispose();
    }

    public void SendData(string data)
    {
        // Every outgoing message is sent with eight '+' characters in front of it.
        byte[] s = Encoding.ASCII.GetBytes(PREFIX + data);
        _client!.GetStream().Write(s, 0, s.Length);
    }


    private void RunReceiver()
    {
        NetworkStream netStream = _client!.GetStream();

        while (!_isTerminated)
        {
            try
            {
                Thread.Sleep(100);

                byte[] bytes = new byte[256];
                int size = 0;
                // One pass collects at most 256 bytes, so a longer burst arrives as several
                // events. The 100 ms pause between reads lets the rest of a message arrive before
                // the pass ends.
                while (netStream.DataAvailable && size < bytes.Length)
                {
                    size += netStream.Read(bytes, size, bytes.Length - size);
                    Thread.Sleep(100);
                }

                if (size > 0)
                {
                    string data = Encoding.ASCII.GetString(bytes, 0, size);
                    DataReceived?.Invoke(this, new DataReceivedEventArgs(data));
                }
            }
            catch { }
        }
    }
}
