/*
 * Holds work mode, data channel, server address and port, ping period, device id, APN set one,
 * connection timing, signal quality, ICCID and software version. ToString writes the settable
 * fields under request number 1 and stops after the connection timing field, so SignalQuality,
 * Iccid and SoftwareVersion are filled only by GetPage.
 */
using System.Text;

namespace ModCom.Pages
{
    public class PageZero : Page
    {
        public string WorkMode { get; set; } = "";
        public string DataChannel { get; set; } = "";
        public string IpAddress { get; set; } = "";
        public string Port { get; set; } = "";
        public string PingPeriod { get; set; } = "";
        public string DeviceId { get; set; } = "";
        public string ApnLogin1 { get; set; } = "";
        public string ApnPassword1 { get; set; } = "";
        public string Apn1 { get; set; } = "";
        public string ConnectionPeriod { get; set; } = "";
        public string SessionLength { get; set; } = "";
        public string SignalQuality { get; set; } = "";
        public string Iccid { get; set; } = "";
        public string SoftwareVersion { get; set; } = "";

        public PageZero(ModemType modemType) : base(modemType)
        {
            ResponseNumber = 0;
            RequestNumber = 1;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            sb.Append(WorkMode);
            sb.Append(SEPARATOR);
            sb.Append(DataChannel);
            sb.Append(SEPARATOR);
            sb.Append(IpAddress);
            sb.Append(SEPARATOR);
            sb.Append(Port);
            sb.Append(SEPARATOR);
            sb.Append(PingPeriod);
            sb.Append(SEPARATOR);
            sb.Append(DeviceId);
            sb.Append(SEPARATOR);
            sb.Append(ApnLogin1);
            sb.Append(SEPARATOR);
            sb.Append(ApnPassword1);
            sb.Append(SEPARATOR);
            sb.Append(Apn1);
            sb.Append(SEPARATOR);
            // Connection period and session length share one field. If either is set, both are
            // written, a missing one as "0", so GetPage finds two parts. ConnectionPeriod "60"
            // alone, for example, gives "60,0". With both empty the field stays empty and reads
            // back as two empty values.
            if (!string.IsNullOrEmpty(ConnectionPeriod) || !string.IsNullOrEmpty(SessionLength))
            {
                sb.Append(string.IsNullOrEmpty(ConnectionPeriod) ? "0" : ConnectionPeriod);
                sb.Append(INNER_SEPARATOR);
                sb.Append(string.IsNullOrEmpty(SessionLength) ? "0" : SessionLength);
            }
            // The written line ends here with 12 parts. GetPage reading it back leaves entries 12
            // to 14 null, so signal quality, ICCID and software version come back empty.
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
