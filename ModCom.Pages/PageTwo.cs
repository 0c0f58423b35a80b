/*
 * Holds the meter port settings, the modem baud rate, the SMS centre number, group and network
 * number range, FTP login and the active packet settings. ToString writes them under request
 * number 3. The four meter port settings travel as one comma-joined field, which GetPage splits
 * back into its four properties.
 */
using System.Text;

namespace ModCom.Pages
{
    public class PageTwo : Page
    {
        public string InterfaceMode { get; set; } = "";
        public string MeterBaudRate { get; set; } = "";
        public string MeterBits { get; set; } = "";
        public string MeterParity { get; set; } = "";
        public string MeterStopBit { get; set; } = "";
        public string BaudRate { get; set; } = "";
        public string SmsCenterPhoneNumber { get; set; } = "";
        public string GroupNumber { get; set; } = "";
        public string NetworkNumberRange { get; set; } = "";
        public string ActivePacketTypes { get; set; } = "";
        public string FtpLogin { get; set; } = "";
        public string FtpPassword { get; set; } = "";
        public string ActivePacketPeriod { get; set; } = "";
        public string ActivePacketNumRetries { get; set; } = "";
        public string ActivePacketRetryDelay { get; set; } = "";

        public PageTwo(ModemType modemType) : base(modemType)
        {
            ResponseNumber = 2;
            RequestNumber = 3;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            sb.Append(InterfaceMode);
            sb.Append(SEPARATOR);
            // If any meter setting is set, all four are written, with missing ones filled as 9600,
            // 8, N and 1, because GetPage needs four comma parts. Only MeterBaudRate "19200", for
            // example, gives "19200,8,N,1". With none set the field stays empty, and GetPage reads
            // that back as four empty values.
            if (!string.IsNullOrEmpty(MeterBaudRate) || !string.IsNullOrEmpty(MeterBits) ||
                !string.IsNullOrEmpty(MeterParity) || !string.IsNullOrEmpty(MeterStopBit))
            {
                sb.Append(string.IsNullOrEmpty(MeterBaudRate) ? "9600" : MeterBaudRate);
                sb.Append(INNER_SEPARATOR);
                sb.Append(string.IsNullOrEmpty(MeterBits) ? "8" : MeterBits);
                sb.Append(INNER_SEPARATOR);
                sb.Append(string.IsNullOrEmpty(MeterParity) ? "N" : MeterParity);
                sb.Append(INNER_SEPARATOR);
                sb.Append(string.IsNullOrEmpty(MeterStopBit) ? "1" : MeterStopBit);
            }
            // This separator is always written, so an empty meter field still keeps BaudRate at
            // index 4.
            sb.Append(SEPARATOR);
            sb.Append(BaudRate);
            sb.Append(SEPARATOR);
            sb.Append(SmsCenterPhoneNumber);
            sb.Append(SEPARATOR);
            sb.Append(GroupNumber);
            sb.Append(SEPARATOR);
            sb.Append(NetworkNumberRange);
            sb.Append(SEPARATOR);
            sb.Append(ActivePacketTypes);
            sb.Append(SEPARATOR);
            sb.Append(FtpLogin);
            sb.Append(SEPARATOR);
            sb.Append(FtpPassword);
            sb.Append(SEPARATOR);
            sb.Append(ActivePacketPeriod);
            sb.Append(SEPARATOR);
            sb.Append(ActivePacketNumRetries);
            sb.Append(SEPARATOR);
            sb.Append(ActivePacketRetryDelay);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
