// Stand-in for the GSM/LTE modem, a device these machines lack. It is one modem holding its
// settings pages, seeded from a plain data file (pages-g.txt for the G layout, pages-g4.txt for
// G4 and G7), and it answers page reads and writes on the program's links:
//   tcp PORT             listens on 127.0.0.1 (TcpLayer)
//   serial PATH          on a serial device (UartLayer, and MeterLayer once the meter is
//                        transparent); --config answers the "+" key presses with a greeting
//   sms PATH             the GSM modem on the PC's serial port (SmsLayer), in text mode AT commands
// Options: --pages FILE (default pages-g4.txt), --password PASSWORD (other passwords get no answer).
// Every line received and sent is printed.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

var options = new Dictionary<string, string>();
var positional = new List<string>();
bool configMode = false;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--config")
        configMode = true;
    else if (args[i].StartsWith("--") && i + 1 < args.Length)
        options[args[i]] = args[++i];
    else
        positional.Add(args[i]);
}

if (positional.Count != 2)
{
    Console.Error.WriteLine("usage: ModemStub tcp PORT | serial PATH [--config] | sms PATH [--pages FILE] [--password PASSWORD]");
    return 2;
}

var modem = new Modem(
    options.GetValueOrDefault("--pages", Path.Combine(AppContext.BaseDirectory, "pages-g4.txt")),
    options.GetValueOrDefault("--password"));

switch (positional[0])
{
    case "tcp":
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(positional[1]));
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{positional[1]}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            Console.WriteLine("client connected");
            var stream = client.GetStream();
            new Thread(() => new Link(stream, modem, false).Run()) { IsBackground = true }.Start();
        }

    case "serial":
        Console.WriteLine($"serial on {positional[1]}{(configMode ? " (configuration mode)" : "")}");
        new Link(OpenSerial(positional[1]), modem, configMode).Run();
        return 0;

    case "sms":
        Console.WriteLine($"GSM modem on {positional[1]}");
        new GsmModem(OpenSerial(positional[1]), modem).Run();
        return 0;
}

Console.Error.WriteLine("unknown link " + positional[0]);
return 2;

static Stream OpenSerial(string path) => new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);

/// <summary>
/// The settings pages of one modem, by page number, and the page protocol on top of them.
/// </summary>
class Modem
{
    private static readonly Regex _request = new(@"###(?<password>[^!]*)!(?<number>\d+)!(?<fields>.*)$", RegexOptions.Singleline);

    private readonly Dictionary<int, List<string>> _pages = new();
    private readonly string? _password;

    public Modem(string pagesFile, string? password)
    {
        _password = password;
        foreach (var line in File.ReadAllLines(pagesFile).Where(l => l.StartsWith("###!")))
        {
            var parts = line.Remove(line.LastIndexOf('!')).Split('!');
            _pages[int.Parse(parts[1])] = parts.Skip(2).ToList();
        }
    }

    /// <summary>
    /// A read (###!N! with no fields, N = page + 1) or a write (###!N!field!...!) gives the stored
    /// page; a write first stores its non-empty fields in their places. Anything else, a request
    /// with another password or an unknown page gives null.
    /// </summary>
    public string? Answer(string request)
    {
        var match = _request.Match(request);
        if (!match.Success)
            return null;
        if (_password != null && match.Groups["password"].Value != _password)
        {
            Console.WriteLine("   wrong password, no answer");
            return null;
        }

        int page = int.Parse(match.Groups["number"].Value) - 1;
        lock (_pages)
        {
            if (!_pages.TryGetValue(page, out var stored))
                return null;

            var fields = match.Groups["fields"].Value.TrimEnd('\r', '\n').Split('!');
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i] == "")
                    continue;
                while (stored.Count <= i)
                    stored.Add("");
                stored[i] = fields[i];
            }

            return $"###!{page}!{string.Join("!", stored)}!";
        }
    }
}

/// <summary>
/// Reads what arrives, and after 100 ms of quiet answers it as one request.
/// </summary>
class Link(Stream stream, Modem modem, bool configMode)
{
    private const string GREETING = "\r\nWelcome to modem configuration mode\r\n> ";

    public void Run()
    {
        var chunks = new System.Collections.Concurrent.BlockingCollection<string>();
        new Thread(() =>
        {
            var buffer = new byte[1024];
            try
            {
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    chunks.Add(Encoding.ASCII.GetString(buffer, 0, n));
            }
            catch (IOException)
            { }
            chunks.CompleteAdding();
        }) { IsBackground = true }.Start();

        var received = new StringBuilder();
        DateTime lastGreeting = DateTime.MinValue;
        while (!chunks.IsCompleted)
        {
            if (chunks.TryTake(out var chunk, 100))
            {
                received.Append(chunk);
                // The key presses come every 50 ms until the greeting is there, so they are
                // answered at once, and once for a burst.
                if (configMode && received.ToString().Trim('+') == "")
                {
                    if (DateTime.Now - lastGreeting > TimeSpan.FromSeconds(1))
                        Send(GREETING);
                    lastGreeting = DateTime.Now;
                    received.Clear();
                }
                continue;
            }

            if (received.Length == 0)
                continue;
            string request = received.ToString();
            received.Clear();
            Console.WriteLine("<-- " + request);
            // A lone "+" is MeterLayer's ping and gets no answer.
            var answer = modem.Answer(request.TrimStart('+'));
            if (answer != null)
                Send(answer + "\r\n");
        }
        Console.WriteLine("link closed");
    }

    private void Send(string text)
    {
        Console.WriteLine("--> " + text.TrimEnd());
        var bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
    }
}

/// <summary>
/// The GSM modem that SmsLayer drives with AT commands in text mode. A page request sent by SMS is
/// answered by a reply SMS stored in the SIM.
/// </summary>
class GsmModem(Stream stream, Modem modem)
{
    private const int SIM_SIZE = 30;
    private const string SENDER = "+79123456789";

    private readonly List<string> _sim = new();
    private bool _echo = true;

    public void Run()
    {
        var line = new StringBuilder();
        string? smsNumber = null;
        int b;
        while ((b = stream.ReadByte()) >= 0)
        {
            char c = (char)b;
            if (smsNumber != null)
            {
                // The text of the message ends with Ctrl+Z.
                if (c != (char)26)
                {
                    line.Append(c);
                    continue;
                }
                string text = line.ToString();
                line.Clear();
                smsNumber = null;
                Console.WriteLine("<-- SMS " + text);
                Send((_echo ? text : "") + "\r\n+CMGS: 1\r\n\r\nOK\r\n");
                var answer = modem.Answer(text);
                if (answer != null)
                {
                    Console.WriteLine("    reply SMS stored: " + answer);
                    lock (_sim)
                        _sim.Add(answer);
                }
                continue;
            }

            if (c != '\r')
            {
                if (c != '\n')
                    line.Append(c);
                continue;
            }

            string command = line.ToString().Trim();
            line.Clear();
            if (command == "")
                continue;
            Console.WriteLine("<-- " + command);
            string echo = _echo ? command + "\r" : "";

            var send = Regex.Match(command, "^AT\\+CMGS=\"(.*)\"$");
            if (send.Success)
            {
                smsNumber = send.Groups[1].Value;
                Send(echo + "\r\n> ");
                continue;
            }

            Send(echo + Execute(command));
        }
    }

    private string Execute(string command)
    {
        lock (_sim)
        {
            if (command == "ATE1" || command == "ATE0")
            {
                _echo = command == "ATE1";
                return "\r\nOK\r\n";
            }
            if (command == "AT" || command == "AT+CMGF=1")
                return "\r\nOK\r\n";
            if (command == "AT+CPMS=\"SM\"")
                return $"\r\n+CPMS: {_sim.Count},{SIM_SIZE},{_sim.Count},{SIM_SIZE},{_sim.Count},{SIM_SIZE}\r\n\r\nOK\r\n";
            if (command == "AT+CPMS?")
                return $"\r\n+CPMS: \"SM\",{_sim.Count},{SIM_SIZE},\"SM\",{_sim.Count},{SIM_SIZE},\"SM\",{_sim.Count},{SIM_SIZE}\r\n\r\nOK\r\n";
            if (command == "AT+CMGD=1,4")
            {
                _sim.Clear();
                return "\r\nOK\r\n";
            }

            var read = Regex.Match(command, @"^AT\+CMGR=(\d+)$");
            if (read.Success)
            {
                int index = int.Parse(read.Groups[1].Value);
                if (index < 1 || index > _sim.Count)
                    return "\r\n+CMS ERROR: 321\r\n";
                string stamp = DateTime.Now.ToString("yy/MM/dd,HH:mm:ss") + "+12";
                return $"\r\n+CMGR: \"REC UNREAD\",\"{SENDER}\",,\"{stamp}\"\r\n{_sim[index - 1]}\r\n\r\nOK\r\n";
            }

            var delete = Regex.Match(command, @"^AT\+CMGD=(\d+)$");
            if (delete.Success)
            {
                int index = int.Parse(delete.Groups[1].Value);
                if (index >= 1 && index <= _sim.Count)
                    _sim.RemoveAt(index - 1);
                return "\r\nOK\r\n";
            }

            return "\r\nERROR\r\n";
        }
    }

    private void Send(string text)
    {
        Console.WriteLine("--> " + text.Replace("\r", "\\r").Replace("\n", "\\n"));
        var bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
    }
}
