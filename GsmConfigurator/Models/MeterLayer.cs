/*
 * Opens a direct text channel to the modem behind a meter. Connect first asks the meter protocol
 * library to switch the meter into transparent mode, ends that session, and then opens the same
 * serial port itself. SendData writes prefixed commands under a lock, and a background loop sends
 * a lone "+" once nothing has been written for 10 seconds. Incoming bytes are collected until the
 * port falls quiet, and only the last non-empty line reaches DataReceived subscribers. Connect
 * must run before SendData, and Dispose stops the loop and closes the port.
 */
using Syretec.Meter.Protocols;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading.Tasks;

namespace GsmConfigurator.Models
{
    class MeterLayer : ITransportLayer
    {
        public event EventHandler<DataReceivedEventArgs> DataReceived;

        private readonly string _serialPortName;
        private readonly MeterSettings _meterSettings;
        private readonly byte _uartAddress;

        /// <summary>
        /// Set by Dispose and polled by RunPinger once a second, so the loop ends within about a
        /// second of disposal.
        /// </summary>
        private bool _isTerminated = false;

        private Stopwatch _timeoutTimer;
        private IMeterProtocol _meter;
        private SerialPort _serialPort;

        public int SendDelay
        {
            get { return 500; }
        }

        private readonly char[] _trimChars = new char[] { '\r', '\n', '\t', '\0', ' ', (char)26 };
        private readonly char[] _splitChars = new char[] { '\r', '\n' };
        private readonly object _locker = new object();

        private const string PREFIX = "++++++++";
        private const string PING = "+";
        private const int INACTIVE_TIMEOUT = 15;
        private const int DURATION_TIME = 0xFFFF;
        /// <summary>
        /// Milliseconds without a write before a ping goes out; with the one-second poll, a ping
        /// follows 10 to about 11 seconds after the last write.
        /// </summary>
        private const int PING_TIME = 10000;

        /// <summary>
        /// A 16-character password goes to the Spodes settings, a 6-character one to Mercury, and
        /// any other length leaves both unchanged; the address goes to both, because Connect lets
        /// the library pick the protocol.
        /// </summary>
        public MeterLayer(string serialPortName, ushort meterAddress, string meterPassword, byte uartAddress)
        {
            this._serialPortName = serialPortName;
            this._uartAddress = uartAddress;

            this._meterSettings = new MeterSettings();
            this._meterSettings.Mercury.MeterAddress = meterAddress;
            this._meterSettings.Spodes.MeterAddress = meterAddress;
            if (meterPassword.Length == 16)
            {
                this._meterSettings.Spodes.Password = meterPassword;
            }
            else if (meterPassword.Length == 6)
            {
                this._meterSettings.Mercury.Password = meterPassword;
            }
        }


        public void Connect()
        {
            this._meter = Syretec.Meter.MeterFactory.GetMeter(this._serialPortName, this._meterSettings, Syretec.Meter.ProtocolType.Auto);
            try
            {
                _meter.SetTransparentMode(this._uartAddress, INACTIVE_TIMEOUT, DURATION_TIME);
            }
            catch (MeterProtocolException)
            { }

            // The protocol session ends here, before the same port name is opened directly below.
            this._meter.Disconnect();

            Syretec.Meter.MeterFactory.FreeSerialPort(0);

            this._serialPort = new SerialPort(this._serialPortName);
            this._serialPort.Open();
            // Drops bytes left over from the protocol exchange, so the first reply a subscriber
            // sees comes after Connect.
            this._serialPort.DiscardInBuffer();
            this._serialPort.DiscardOutBuffer();
            this._serialPort.DtrEnable = true;
            this._serialPort.RtsEnable = true;
            this._serialPort.DataReceived += this.SerialPort_DataReceived;

            // The pinger starts only after the port is open, since SendData writes to it and
            // restarts _timeoutTimer, which is started here so a command sent as soon as Connect
            // returns finds it.
            this._timeoutTimer = Stopwatch.StartNew();
            Task.Factory.StartNew(this.RunPinger);
        }

        /// <summary>
        /// Keeps reading while bytes remain, pausing 100 ms between reads, so a reply split across
        /// several chunks arrives as one block. Example: "AT\r\r\nOK\r\n" trims to "AT\r\r\nOK",
        /// splits into "AT" and "OK", and only "OK" is raised. A block that is empty after trimming
        /// raises no event.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string received = string.Empty;
            try
            {
                while (this._serialPort.BytesToRead > 0)
                {
                    received += this._serialPort.ReadExisting();
                    System.Threading.Thread.Sleep(100);
                }
                string[] lines = received.Trim(this._trimChars).Split(this._splitChars, StringSplitOptions.RemoveEmptyEntries);
                this.DataReceived?.Invoke(this, new DataReceivedEventArgs(lines[lines.Length - 1]));
            }
            catch
            { }
        }

        private void RunPinger()
        {
            while (!this._isTerminated)
            {
                if (this._timeoutTimer.ElapsedMilliseconds >= PING_TIME)
                {
                    this.SendData(PING);
                }
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Any text other than exactly "+" gets the eight-plus prefix, so "AT" goes out as
        /// "++++++++AT"; no line ending is added.
        /// </summary>
        public void SendData(string data)
        {
            lock (this._locker)
            {
                this._timeoutTimer.Restart();
                this._serialPort.Write(data == PING ? PING : PREFIX + data);
            }
        }

        /// <summary>
        /// Before Connect the port is null, so only the flag is set.
        /// </summary>
        public void Dispose()
        {
            this._isTerminated = true;
            if (this._serialPort != null)
            {
                this._serialPort.Close();
                this._serialPort.Dispose();
            }
        }
    }
}
