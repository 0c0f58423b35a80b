/*
 * Parses the modem's configuration reply lines into typed pages and builds the line that requests
 * a page. A reply line starts with "###!N!" and continues with '!'-separated fields. IsPage checks
 * only that head. GetPage splits the line, copies the parts into an array sized for the page and
 * fills that page's string properties. TryParse wraps both calls so that any failure gives false.
 * Pages come in pairs: the even number is the page as read, and the odd number is the one under
 * which it is requested and written. Derived pages write themselves back with the odd number
 * through ToString.
 */
using System.Reflection;
using System.Text.RegularExpressions;

namespace ModCom.Pages
{
    public abstract class Page
    {
        /// <summary>
        /// Every line starts with PREFIX, then the page number, then fields, each followed by
        /// SEPARATOR. INNER_SEPARATOR splits one field into several values, as with the meter port
        /// settings or the connection timing.
        /// </summary>
        protected const string PREFIX = "###";
        protected const char SEPARATOR = '!';
        protected const char INNER_SEPARATOR = ',';

        /// <summary>
        /// Number of parts a full reply line of each page splits into, counting the prefix and the
        /// page number, so data fields begin at index 2. PAGE_ZERO_LENGTH 15, for example, holds 13
        /// data fields.
        /// </summary>
        protected const int PAGE_ZERO_LENGTH = 15;
        protected const int PAGE_TWO_LENGTH = 14;
        protected const int PAGE_FOUR_LENGTH = 5;
        protected const int PAGE_SIX_LENGTH = 10;
        protected const int PAGE_EIGHT_LENGTH = 13;
        protected const int PAGE_TEN_LENGTH = 7;
        protected const int PAGE_TWELVE_LENGTH = 18;
        protected const int PAGE_TWENTY_LENGTH = 4;

        /// <summary>
        /// Matches only the head of a line: three '#', '!', one or two digits and '!'. "###!12!..."
        /// passes, while "##!1!" and "###!123!" do not.
        /// </summary>
        private static readonly Regex _pageRegex = new Regex(@"^#{3}!\d{1,2}!");

        /// <summary>
        /// Derived constructors set this pair, such as 4 and 5 for PageFour. The even number is the
        /// page as reported, and the odd number is used to request and write it.
        /// </summary>
        public int ResponseNumber { get; protected set; }
        public int RequestNumber { get; protected set; }
        public ModemType ModemType { get; }

        /// <summary>
        /// The page's fields by property name.
        /// </summary>
        public PageData Data { get; }

        protected Page(ModemType modemType)
        {
            ModemType = modemType;
            Data = new PageData(this);
        }

        /// <summary>
        /// Adds one to get the odd request number, so page 0 is requested with "###!1!" and page 12
        /// with "###!13!".
        /// </summary>
        public static string GetRequestString(int pageNumber) => $"{PREFIX}{SEPARATOR}{pageNumber + 1}{SEPARATOR}";

        /// <summary>
        /// Fields after the head are not checked here, so a line can pass this and still fail in
        /// GetPage.
        /// </summary>
        public static bool IsPage(string data) => _pageRegex.IsMatch(data);

        /// <summary>
        /// Gives the typed page of a reply line for this modem type; a line that is not a page, or
        /// that GetPage rejects, gives false.
        /// </summary>
        public static bool TryParse(string data, ModemType modemType, out Page page)
        {
            // page stays null on every path that returns false.
            page = null;
            if (!IsPage(data))
                return false;

            // Any exception from GetPage becomes false. This covers its PageException for an
            // unknown page and an index error from a combined field with too few comma parts.
            try
            {
                page = GetPage(data, modemType);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the typed page from one reply line. Line breaks and the one closing separator
        /// are trimmed first, so a line ending "...!value!\r\n" gives no empty last field, while
        /// one ending "...!value!!" keeps its empty last field in place. Both the
        /// even and the odd number of a pair parse to the same page type. Page six follows the
        /// modem type.
        /// </summary>
        public static Page GetPage(string config, ModemType modemType = ModemType.G3)
        {
            // Only trailing '\n' and '\r' are trimmed, so trailing spaces stay part of the last
            // field.
            string line = config.TrimEnd(new[] { '\n', '\r' });
            // Example: "###!4!1.0!123!30!\r\n" is trimmed to "###!4!1.0!123!30!", loses its last
            // '!', and splits into "###", "4", "1.0", "123", "30", which is 5 parts, matching
            // PAGE_FOUR_LENGTH.
            string[] data = (line.EndsWith(SEPARATOR) ? line.Remove(line.Length - 1) : line).Split(SEPARATOR);

            // data[1] is the page number. A line with no separator at all throws an index error
            // before this check.
            if (!int.TryParse(data[1], out int pageNumber))
            {
                throw new PageException("Некорректная строка конфигурации");
            }

            // Each case copies the parts into an array of the page's full length. Parts that a
            // short line lacks stay null and become "" through ??, while a line with more parts
            // than the array makes Array.Copy throw ArgumentException. Page numbers 14 to 19 and
            // above 21 reach default.
            switch (pageNumber)
            {
                case 0:
                case 1:
                    {
                        string[] parsedData = new string[PAGE_ZERO_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        // An empty combined field becomes null so that ?. skips both splits and
                        // both timing values get "". A non-empty field without a comma makes the
                        // [1] index throw.
                        if (parsedData[11] == "")
                            parsedData[11] = null;

                        PageZero page = new PageZero(modemType)
                        {
                            WorkMode = parsedData[2] ?? "",
                            DataChannel = parsedData[3] ?? "",
                            IpAddress = parsedData[4] ?? "",
                            Port = parsedData[5] ?? "",
                            PingPeriod = parsedData[6] ?? "",
                            DeviceId = parsedData[7] ?? "",
                            ApnLogin1 = parsedData[8] ?? "",
                            ApnPassword1 = parsedData[9] ?? "",
                            Apn1 = parsedData[10] ?? "",
                            ConnectionPeriod = parsedData[11]?.Split(INNER_SEPARATOR)[0] ?? "",
                            SessionLength = parsedData[11]?.Split(INNER_SEPARATOR)[1] ?? "",
                            SignalQuality = parsedData[12] ?? ""
                        };
                        // A full 15-part line carries the ICCID at 13 and the software version at
                        // 14. A shorter line has no ICCID and its version sits at 13. With 14
                        // parts, for example, parsedData[14] is null and SoftwareVersion comes
                        // from index 13.
                        if (data.Length == PAGE_ZERO_LENGTH)
                        {
                            page.Iccid = parsedData[13] ?? "";
                            page.SoftwareVersion = parsedData[14] ?? "";
                        }
                        else
                            page.SoftwareVersion = parsedData[13] ?? "";
                        return page;
                    }

                case 2:
                case 3:
                    {
                        string[] parsedData = new string[PAGE_TWO_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        // Field 3 holds baud rate, bits, parity and stop bit joined by commas, as
                        // in "9600,8,N,1". Fewer than four parts make one of the indexes throw.
                        if (parsedData[3] == "")
                            parsedData[3] = null;

                        PageTwo page = new PageTwo(modemType)
                        {
                            InterfaceMode = parsedData[2] ?? "",
                            MeterBaudRate = parsedData[3]?.Split(INNER_SEPARATOR)[0] ?? "",
                            MeterBits = parsedData[3]?.Split(INNER_SEPARATOR)[1] ?? "",
                            MeterParity = parsedData[3]?.Split(INNER_SEPARATOR)[2] ?? "",
                            MeterStopBit = parsedData[3]?.Split(INNER_SEPARATOR)[3] ?? "",
                            BaudRate = parsedData[4] ?? "",
                            SmsCenterPhoneNumber = parsedData[5] ?? "",
                            GroupNumber = parsedData[6] ?? "",
                            NetworkNumberRange = parsedData[7] ?? "",
                            ActivePacketTypes = parsedData[8] ?? "",
                            FtpLogin = parsedData[9] ?? "",
                            FtpPassword = parsedData[10] ?? "",
                            ActivePacketPeriod = parsedData[11] ?? "",
                            ActivePacketNumRetries = parsedData[12] ?? "",
                            ActivePacketRetryDelay = parsedData[13] ?? ""
                        };
                        return page;
                    }

                case 4:
                case 5:
                    {
                        string[] parsedData = new string[PAGE_FOUR_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        PageFour page = new PageFour(modemType)
                        {
                            OsVersion = parsedData[2] ?? "",
                            Imei = parsedData[3] ?? "",
                            WatchDogTimeout = parsedData[4] ?? "",
                        };
                        return page;
                    }

                case 6:
                case 7:
                    {
                        // Ten entries fit G3's three MQTT fields at 7 to 9, while G4 and G7 read
                        // only up to index 8.
                        string[] parsedData = new string[PAGE_SIX_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        PageSix page = new PageSix(modemType)
                        {
                            RequestDelay = parsedData[2] ?? "",
                            AnswerTimeout = parsedData[3] ?? "",
                            AnswerDelay = parsedData[4] ?? "",
                            GprsActivationNumber = parsedData[5] ?? "",
                            PinCode = parsedData[6] ?? ""
                        };
                        // G3 carries the MQTT server after the PIN code, G4 and G7 the network
                        // priority and status.
                        if (modemType == ModemType.G3)
                        {
                            page.MqttIpAddress = parsedData[7] ?? "";
                            page.MqttPort = parsedData[8] ?? "";
                            page.MqttTopic = parsedData[9] ?? "";
                        }
                        else
                        {
                            page.NetworkPriority = parsedData[7] ?? "";
                            page.NetworkStatus = parsedData[8] ?? "";
                        }
                        return page;
                    }

                case 8:
                case 9:
                    {
                        string[] parsedData = new string[PAGE_EIGHT_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        PageEight page = new PageEight(modemType)
                        {
                            AuthType = parsedData[2] ?? "",
                            ReserveMode = parsedData[3] ?? "",
                            IpAddress2 = parsedData[4] ?? "",
                            Port2 = parsedData[5] ?? "",
                        };
                        // Reserve servers three to five and the current connections are read only
                        // from a full 13-part line. Any shorter line leaves them at their ""
                        // defaults, even if it carries some of those fields.
                        if (data.Length == PAGE_EIGHT_LENGTH)
                        {
                            page.IpAddress3 = parsedData[6] ?? "";
                            page.Port3 = parsedData[7] ?? "";
                            page.IpAddress4 = parsedData[8] ?? "";
                            page.Port4 = parsedData[9] ?? "";
                            page.IpAddress5 = parsedData[10] ?? "";
                            page.Port5 = parsedData[11] ?? "";
                            page.CurrentConnections = parsedData[12] ?? "";
                        }
                        return page;
                    }

                case 10:
                case 11:
                    {
                        string[] parsedData = new string[PAGE_TEN_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        PageTen page = new PageTen(modemType)
                        {
                            AdminPassword = parsedData[2] ?? "",
                            UserPassword = parsedData[3] ?? ""
                        };
                        // The allowed SIM entries are read only from a full 7-part line; a 4-part
                        // line gives just the passwords.
                        if (data.Length == PAGE_TEN_LENGTH)
                        {
                            page.AllowedSim1 = parsedData[4] ?? "";
                            page.AllowedSim2 = parsedData[5] ?? "";
                            page.AllowedSim3 = parsedData[6] ?? "";
                        }
                        return page;
                    }

                case 12:
                case 13:
                    {
                        string[] parsedData = new string[PAGE_TWELVE_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        // APN sets two to six are each read as login, password and name, at
                        // indexes 2 to 16, and CurrentApn comes last at 17.
                        return new PageTwelve(modemType)
                        {
                            ApnLogin2 = parsedData[2] ?? "",
                            ApnPassword2 = parsedData[3] ?? "",
                            Apn2 = parsedData[4] ?? "",
                            ApnLogin3 = parsedData[5] ?? "",
                            ApnPassword3 = parsedData[6] ?? "",
                            Apn3 = parsedData[7] ?? "",
                            ApnLogin4 = parsedData[8] ?? "",
                            ApnPassword4 = parsedData[9] ?? "",
                            Apn4 = parsedData[10] ?? "",
                            ApnLogin5 = parsedData[11] ?? "",
                            ApnPassword5 = parsedData[12] ?? "",
                            Apn5 = parsedData[13] ?? "",
                            ApnLogin6 = parsedData[14] ?? "",
                            ApnPassword6 = parsedData[15] ?? "",
                            Apn6 = parsedData[16] ?? "",
                            CurrentApn = parsedData[17] ?? ""
                        };
                    }

                case 20:
                case 21:
                    {
                        string[] parsedData = new string[PAGE_TWENTY_LENGTH];

                        Array.Copy(data, parsedData, data.Length);

                        PageTwenty page = new PageTwenty(modemType)
                        {
                            SerialNumber = parsedData[2] ?? "",
                            Model = parsedData[3] ?? ""
                        };
                        return page;
                    }

                // Any number without a case, such as 14 or 22, is rejected.
                default:
                    throw new PageException("Запрашиваемая страница не существует");
            }
        }

        /// <summary>
        /// Compares two pages of the same type through their string forms, ignoring values that are
        /// empty on either side. This answers whether one page agrees with another wherever both
        /// carry a value.
        /// </summary>
        public bool NonEmptyValuesEqualsTo(Page other)
        {
            if (GetType() != other.GetType())
                return false;

            // Reflection takes every public property, including ResponseNumber, RequestNumber,
            // ModemType and Data. This means pages of different modem types compare unequal
            // through ModemType.
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (var property in properties)
            {
                var value = property.GetValue(this)?.ToString();

                var otherValue = property.GetValue(other)?.ToString();

                // A property that is null or empty on either side is skipped. For example, Port ""
                // against "5000" is skipped, while "4000" against "5000" gives false.
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(otherValue))
                {
                    if (value != otherValue)
                        return false;
                }
            }

            return true;
        }
    }
}
