using System.Diagnostics;
using System.IO.Ports;

namespace GsmConfigurator.Models;

/// <summary>
/// Sends commands as text messages through a GSM modem on a serial port. Every 5 s it polls the SIM
/// memory and raises DataReceived for each stored reply.
/// </summary>
class SmsLayer : ITransportLayer, IDisposable
{
    const int CMD_TIMEOUT = 10000;
    const int CMD_DELAY = 5000; //пауза между проверками наличия входящих сообщений в памяти SIM-карты, рекомендуемое значение - 5000
    const int NUM_TRIES = 4;

    readonly SerialPort _serialPort;
    readonly string _phoneNumber; //номер телефона получателя

    bool _isTerminated;
    /// <summary>
    /// Set while SendData is running. The receiver reads this flag without taking the lock and
    /// skips that polling pass.
    /// </summary>
    bool _smsLock;

    readonly object _locker;

    public event EventHandler<DataReceivedEventArgs>? DataReceived;
    public int SendDelay => 500;


    public SmsLayer(string serialPortName, string phoneNumber)
    {
        _serialPort = new SerialPort(serialPortName);

        _phoneNumber = phoneNumber;
        _locker = new object();
    }

    public void Connect()
    {
        _serialPort.Open();

        ExecuteModemCommand("ATE1\r");
        ExecuteModemCommand("AT+CMGF=1\r"); //режим текстовых сообщений
        // The SIM is emptied before the receiver starts, because the receiver reads the message in
        // the slot equal to the stored count.
        ClearSimMemory();

        Task.Factory.StartNew(RunReceiver);
    }


    public void Dispose()
    {
        _isTerminated = true;

        _serialPort?.Close();
        _serialPort?.Dispose();
    }

    public void ClearSimMemory()
    {
        //выбираем СИМ-карту в модеме в качестве хранилища сообщением
        int tryesCount = 0;
        string answer;
        do
        {
            // With NUM_TRIES = 4 the command is sent at most 5 times; the sixth pass throws.
            if (tryesCount++ > NUM_TRIES)
                throw new Exception("[ОШИБКА] превышено количество попыток выполнения очистки памяти");
            try
            {
                answer = ExecuteModemCommand("AT+CPMS=\"SM\"\r");
            }
            catch (TransportLayerException e) when (e.Message.Contains("ERROR"))
            {
                // An ERROR reply is tried again; a timeout still ends Connect.
                answer = e.Message;
            }
        } while (answer.Contains("ERROR"));

        //очищаем СИМ-карту
        string[] al = answer.Split(',');
        try
        {
            ExecuteModemCommand("AT+CMGD=1,4\r"); //удаляем ВСЕ сообщения
        }
        catch
        {
            // Runs on any failure of the bulk delete, including a timeout. The second
            // comma-separated field of the CPMS reply (used,total,...) gives the number of slots,
            // each of which is deleted in turn.
            int maxCells = int.Parse(al[1]); //максимальный размер памяти SIM-карты
            for (int i = 1; i <= maxCells; i++)
                ExecuteModemCommand("AT+CMGD=" + i + "\r");
        }
    }

    public void SendData(string data)
    {
        lock (_locker)
        {
            _smsLock = true;

            try
            {
                // The modem answers with the ">" prompt before it accepts the message body.
                ExecuteModemCommand("AT+CMGS=\"" + _phoneNumber + "\"\r", ">");
                // Character 26 (Ctrl+Z) ends the message text, and the modem replies OK once the
                // message is sent.
                ExecuteModemCommand(data + char.ConvertFromUtf32(26), "OK");
            }
            finally
            {
                _smsLock = false;
            }
        }
    }

    //универсальная функция отправки команд модему
    private string ExecuteModemCommand(string cmd, string correctAnswer = "OK")
    {
        // Monitor locks are reentrant, so the calls nested inside SendData's lock do not deadlock.
        lock (_locker)
        {
            // Stale bytes are dropped so that an earlier reply cannot be taken as this command's
            // answer.
            _serialPort.DiscardInBuffer();
            _serialPort.Write(cmd);

            string answer = "";
            Stopwatch stopwatch = Stopwatch.StartNew();
            // Polls every 100 ms for up to 10 s. The expected answer is checked before ERROR, so a
            // reply containing both is returned rather than thrown.
            while (stopwatch.ElapsedMilliseconds < CMD_TIMEOUT)
            {
                if (_serialPort.BytesToRead > 0)
                {
                    answer += _serialPort.ReadExisting();
                    if (answer.Contains(correctAnswer))
                    {
                        Trace.WriteLine(answer);
                        return answer;
                    }

                    if (answer.Contains("ERROR"))
                    {
                        Trace.WriteLine(answer);
                        throw new TransportLayerException("[ОШИБКА] " + cmd + " вернул " + answer);
                    }
                }

                Thread.Sleep(100);
            }

            Trace.WriteLine(answer);
            throw new TransportLayerException("[ОШИБКА] превышено время ожидания ответа от " + cmd);
        }
    }

    private void RunReceiver()
    {
        while (!_isTerminated)
        {
            Thread.Sleep(CMD_DELAY);

            if (!_smsLock)
            {
                string answer;
                try
                {
                    answer = ExecuteModemCommand("AT+CPMS?\r");
                }
                catch
                {
                    // A failed status query is skipped, and polling resumes on the next 5 s cycle.
                    continue;
                }

                try
                {
                    string[] s = answer.Split(new[] { ' ', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    //запоминаем число уже имеющихся сообщений
                    int len = int.Parse(s[9]);
                    if (len > 0)
                    {
                        answer = ExecuteModemCommand("AT+CMGR=" + len + "\r");
                        // With echo on, line 0 is the echoed command and line 1 the message
                        // header, so s[2] is the first line of text.
                        s = answer.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        ExecuteModemCommand("AT+CMGD=" + len + "\r"); //и сразу удаляем сообщение

                        //обработка принятого сообщения
                        DataReceived?.Invoke(this, new DataReceivedEventArgs(s[2]));
                    }
                }
                catch
                {
                    // A failed read or delete, or a reply too short to parse, is skipped too.
                }
            }
        }
    }
}
