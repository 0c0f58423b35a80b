/*
 * Holds the reserve-server page. GetPage fills it from a reply numbered 8 or 9, and ToString turns
 * it into the line written back with number 9. Servers 3 to 5 and the connection count keep their
 * empty defaults when the reply has fewer than 13 fields.
 */
using System.Text;

namespace ModCom.Pages
{
    /// <summary>
    /// Reserve servers 2 to 5 and the authentication and reserve mode settings.
    /// </summary>
    public class PageEight : Page
    {
        /// <summary>
        /// Empty defaults let NonEmptyValuesEqualsTo skip any field that a short reply left unset.
        /// </summary>
        public string AuthType { get; set; } = "";
        public string ReserveMode { get; set; } = "";
        public string IpAddress2 { get; set; } = "";
        public string Port2 { get; set; } = "";
        public string IpAddress3 { get; set; } = "";
        public string Port3 { get; set; } = "";
        public string IpAddress4 { get; set; } = "";
        public string Port4 { get; set; } = "";
        public string IpAddress5 { get; set; } = "";
        public string Port5 { get; set; } = "";
        public string CurrentConnections { get; set; } = "";

        public PageEight(ModemType modemType) : base(modemType)
        {
            // The odd number matches what GetRequestString(8) sends, "###!9!".
            ResponseNumber = 8;
            RequestNumber = 9;
        }

        /// <summary>
        /// CurrentConnections is read-only on the device side and is never written back.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            // Values go out in the order GetPage reads them, each closed by a separator, giving
            // "###!9!auth!mode!ip2!port2!...!port5!".
            sb.Append(AuthType);
            sb.Append(SEPARATOR);
            sb.Append(ReserveMode);
            sb.Append(SEPARATOR);
            sb.Append(IpAddress2);
            sb.Append(SEPARATOR);
            sb.Append(Port2);
            sb.Append(SEPARATOR);
            sb.Append(IpAddress3);
            sb.Append(SEPARATOR);
            sb.Append(Port3);
            sb.Append(SEPARATOR);
            sb.Append(IpAddress4);
            sb.Append(SEPARATOR);
            sb.Append(Port4);
            sb.Append(SEPARATOR);
            sb.Append(IpAddress5);
            sb.Append(SEPARATOR);
            sb.Append(Port5);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }

}
