/*
 * Holds the OS version, IMEI and watchdog timeout. GetPage fills all three, but ToString writes
 * only the watchdog timeout, under request number 5.
 */
using System.Text;

namespace ModCom.Pages
{
    public class PageFour : Page
    {
        public string OsVersion { get; set; } = "";
        public string Imei { get; set; } = "";
        public string WatchDogTimeout { get; set; } = "";

        public PageFour(ModemType modemType) : base(modemType)
        {
            ResponseNumber = 4;
            RequestNumber = 5;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            // Empty fields hold the OS version and IMEI positions, so WatchDogTimeout "30" gives
            // "###!5!!!30!".
            sb.Append("");
            sb.Append(SEPARATOR);
            sb.Append("");
            sb.Append(SEPARATOR);
            sb.Append(WatchDogTimeout);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
