/*
 * Exchanges text with a device over a serial port and can first put the device into a
 * configuration mode at 115200 baud. Connect opens the port, raises DTR and RTS, runs the
 * configuration handshake if asked, and only then subscribes to the port's DataReceived, so
 * handshake bytes never reach listeners. Each incoming burst is trimmed and split into lines, and
 * only its last line is passed on. Outside configuration mode, outgoing text gets an eight-'+'
 * prefix; in configuration mode it is sent as is.
 */
using System.Diagnostics;
using System.IO.Ports;

namespace GsmConfigurator.Models;

class UartLayer : ITransportLayer, IDisposable
{
    private const string ENABLE_CONFIG_KEYCHAR = "+", PREFIX = "++++++++";
    
    private const int CONFIG_MODE_TIMEOUT = 30_000, BAUD_RATE = 115200;

    readonly SerialPort _serialPort;
    readonly bool _enterConfigMode;

    public event EventHandler<DataReceivedEventArgs>? DataReceived;
    public int SendDelay
    {
        get
        {
            if (!_enterConfigMode)
                return 500;

            return 8500;
        }
    }

    readonly char[] _trimChars = new[] { '\r', '\n', '\t', '\0', ' ', '\u001A' };
    readonly char[] _splitChars = new[] { '\r', '\n' };


    public UartLayer(string serialPortName, bool enterConfigMode = false)
    {
        // Without configuration mode the port keeps the SerialPort defaults, including 9600 baud.
        _serialPort = enterConfigMode
            ? new SerialPort(serialPortName, BAUD_RATE)
            : new SerialPort(serialPortName);
        _enterConfigMode = enterConfigMode;
    }

    public void Connect()
    {
        _serialPort.Open();
        _serialPort.DiscardInBuffer();
        _serialPort.DiscardOutBuffer();
        _serialPort.DtrEnable = true; //If RTS or DTR is needed for UART - wake up the module.
        _serialPort.RtsEnable = true;

        if (_enterConfigMode)
        {
            //в модуле измерения Электроника НЖИ12-06 после ввода символа '+' приходит сразу два приглашения, 
            //из-за чего невозможно понять наступление срабатывания программного таймаута
            //проверяем по длине строки в буфере
            Stopwatch stopwatch = Stopwatch.StartNew();
            // A '+' is sent every 50 ms until at least 35 bytes are buffered or 30 s have passed.
            // After a timeout, the "Welcome" check still runs on whatever partial reply has
            // arrived.
            while (_serialPort.BytesToRead < 35 && stopwatch.ElapsedMilliseconds < CONFIG_MODE_TIMEOUT)
            {
                _serialPort.Write(ENABLE_CONFIG_KEYCHAR);
                Thread.Sleep(50);
            }

            if (!_serialPort.ReadExisting().Contains("Welcome"))
                throw new TransportLayerException("Не удалось перевести модем в режим конфигурирования");
        }

        _serialPort.DataReceived += SerialPort_DataReceived;
    }

    private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        string data = "";
        try
        {
            // Reading continues while bytes remain, with a 100 ms pause between reads, so a reply
            // that comes in several pieces is joined into one string.
            while (_serialPort.BytesToRead > 0)
            {
                data += _serialPort.ReadExisting();
                Thread.Sleep(100);
            }

            //формируем событие только если строка не пуста : (26 - char.ConvertFromUtf32(26) - конец строки)
            if (!string.IsNullOrEmpty(data))
            {
                string[] s = data.Trim(_trimChars).Split(_splitChars, StringSplitOptions.RemoveEmptyEntries);
                DataReceived?.Invoke(this, new DataReceivedEventArgs(s[s.Length - 1]));
            }
        }
        catch { }
    }

    public void Dispose()
    {
        _serialPort?.Close();
        _serialPort?.Dispose();
    }

    public void SendData(string data)
    {
        _serialPort.Write((_enterConfigMode ? "" : PREFIX) + data);
    }
}
