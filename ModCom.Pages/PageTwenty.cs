/*
 * Holds the device serial number and model. GetPage fills it from a reply numbered 20 or 21, and
 * ToString writes both back as "###!21!serial!model!".
 */
using System.Text;

namespace ModCom.Pages
{
    /// <summary>
    /// Serial number and model of the device.
    /// </summary>
    public class PageTwenty : Page
    {
        public string SerialNumber { get; set; } = "";
        public string Model { get; set; } = "";

        public PageTwenty(ModemType modemType) : base(modemType)
        {
            // GetPage rejects pages 14 to 19, so this pair is the only one above 13 that it
            // accepts.
            ResponseNumber = 20;
            RequestNumber = 21;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            sb.Append(SerialNumber);
            sb.Append(SEPARATOR);
            sb.Append(Model);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
