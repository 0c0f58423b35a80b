/*
 * Holds the APN login, password and name for sets two to six, plus the current APN. ToString
 * writes the sets under request number 13. The properties are declared name first, but the line
 * carries each set as login, password, name, which is the order GetPage reads.
 */
using System.Text;

namespace ModCom.Pages
{
    public class PageTwelve : Page
    {
        public string Apn2 { get; set; } = "";
        public string ApnLogin2 { get; set; } = "";
        public string ApnPassword2 { get; set; } = "";
        public string Apn3 { get; set; } = "";
        public string ApnLogin3 { get; set; } = "";
        public string ApnPassword3 { get; set; } = "";
        public string Apn4 { get; set; } = "";
        public string ApnLogin4 { get; set; } = "";
        public string ApnPassword4 { get; set; } = "";
        public string Apn5 { get; set; } = "";
        public string ApnLogin5 { get; set; } = "";
        public string ApnPassword5 { get; set; } = "";
        public string Apn6 { get; set; } = "";
        public string ApnLogin6 { get; set; } = "";
        public string ApnPassword6 { get; set; } = "";
        public string CurrentApn { get; set; } = "";

        public PageTwelve(ModemType modemType) : base(modemType)
        {
            ResponseNumber = 12;
            RequestNumber = 13;
        }

        /// <summary>
        /// CurrentApn is filled only by GetPage and has no place in the written line. That line has
        /// 17 parts, so reading it back leaves CurrentApn empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            // Set two with login "u", password "p" and name "internet" starts the line as
            // "###!13!u!p!internet!", followed by sets three to six in the same pattern.
            sb.Append(ApnLogin2);
            sb.Append(SEPARATOR);
            sb.Append(ApnPassword2);
            sb.Append(SEPARATOR);
            sb.Append(Apn2);
            sb.Append(SEPARATOR);
            sb.Append(ApnLogin3);
            sb.Append(SEPARATOR);
            sb.Append(ApnPassword3);
            sb.Append(SEPARATOR);
            sb.Append(Apn3);
            sb.Append(SEPARATOR);
            sb.Append(ApnLogin4);
            sb.Append(SEPARATOR);
            sb.Append(ApnPassword4);
            sb.Append(SEPARATOR);
            sb.Append(Apn4);
            sb.Append(SEPARATOR);
            sb.Append(ApnLogin5);
            sb.Append(SEPARATOR);
            sb.Append(ApnPassword5);
            sb.Append(SEPARATOR);
            sb.Append(Apn5);
            sb.Append(SEPARATOR);
            sb.Append(ApnLogin6);
            sb.Append(SEPARATOR);
            sb.Append(ApnPassword6);
            sb.Append(SEPARATOR);
            sb.Append(Apn6);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
