/*
 * Holds the admin and user passwords and three allowed SIM entries, which ToString writes under
 * request number 11 in the order GetPage reads them.
 */
using System.Text;

namespace ModCom.Pages
{
    public class PageTen : Page
    {
        public string AdminPassword { get; set; } = "";
        public string UserPassword { get; set; } = "";
        public string AllowedSim1 { get; set; } = "";
        public string AllowedSim2 { get; set; } = "";
        public string AllowedSim3 { get; set; } = "";

        public PageTen(ModemType modemType) : base(modemType)
        {
            ResponseNumber = 10;
            RequestNumber = 11;
        }

        /// <summary>
        /// All five fields are always written. The line read back therefore splits into 7 parts, so
        /// GetPage also reads the SIM entries: "###!11!a!u!s1!s2!s3!".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            sb.Append(AdminPassword);
            sb.Append(SEPARATOR);
            sb.Append(UserPassword);
            sb.Append(SEPARATOR);
            sb.Append(AllowedSim1);
            sb.Append(SEPARATOR);
            sb.Append(AllowedSim2);
            sb.Append(SEPARATOR);
            sb.Append(AllowedSim3);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
