using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace GsmConfigurator.Tests;

/// <summary>
/// The test's own end of a serial line: the master of a pty, whose slave path the program opens
/// as its port. Everything the program writes is collected, and WaitFor takes it in order.
/// </summary>
sealed class PtyPeer : IDisposable
{
    [DllImport("libc", SetLastError = true)]
    private static extern int posix_openpt(int flags);
    [DllImport("libc")]
    private static extern int grantpt(int fd);
    [DllImport("libc")]
    private static extern int unlockpt(int fd);
    [DllImport("libc")]
    private static extern IntPtr ptsname(int fd);

    private const int O_RDWR = 2, O_NOCTTY = 0x100;

    private readonly FileStream _master;
    private readonly StringBuilder _received = new();
    private bool _disposed;

    public string Path { get; }

    public PtyPeer()
    {
        int fd = posix_openpt(O_RDWR | O_NOCTTY);
        grantpt(fd);
        unlockpt(fd);
        Path = Marshal.PtrToStringAnsi(ptsname(fd))!;
        _master = new FileStream(new SafeFileHandle(fd, true), FileAccess.ReadWrite, 1);
        new Thread(Receive) { IsBackground = true }.Start();
    }

    private void Receive()
    {
        var buffer = new byte[1024];
        while (!_disposed)
        {
            try
            {
                int n = _master.Read(buffer, 0, buffer.Length);
                lock (_received)
                    _received.Append(Encoding.ASCII.GetString(buffer, 0, n));
            }
            catch (IOException)
            {
                // No side holds the port open yet, or any more.
                Thread.Sleep(20);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Waits until the program has written text, and returns everything up to and including it.
    /// </summary>
    public string WaitFor(string text, int timeoutMs = 15000)
    {
        var deadline = DateTime.Now.AddMilliseconds(timeoutMs);
        while (DateTime.Now < deadline)
        {
            lock (_received)
            {
                int at = _received.ToString().IndexOf(text, StringComparison.Ordinal);
                if (at >= 0)
                {
                    string taken = _received.ToString(0, at + text.Length);
                    _received.Remove(0, at + text.Length);
                    return taken;
                }
            }
            Thread.Sleep(20);
        }
        throw new TimeoutException($"The program did not write \"{text}\"; it wrote \"{_received}\"");
    }

    public void Send(string text)
    {
        var bytes = Encoding.ASCII.GetBytes(text);
        _master.Write(bytes, 0, bytes.Length);
        _master.Flush();
    }

    /// <summary>
    /// Answers what SmsLayer.Connect asks of the GSM modem: echo on, text mode, and the SIM as
    /// message storage, emptied.
    /// </summary>
    public void AnswerSmsConnect()
    {
        WaitFor("ATE1\r");
        Send("ATE1\r\r\nOK\r\n");
        WaitFor("AT+CMGF=1\r");
        Send("\r\nOK\r\n");
        WaitFor("AT+CPMS=\"SM\"\r");
        Send("\r\n+CPMS: 0,30,0,30,0,30\r\n\r\nOK\r\n");
        WaitFor("AT+CMGD=1,4\r");
        Send("\r\nOK\r\n");
    }

    public void Dispose()
    {
        _disposed = true;
        _master.Dispose();
    }
}
