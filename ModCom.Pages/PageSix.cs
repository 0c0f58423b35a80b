using System.Text;

namespace ModCom.Pages
{
    /// <summary>
    /// Request timing, GPRS activation number, PIN code, then the MQTT server settings on G3 or the
    /// network priority and status on G4 and G7.
    /// </summary>
    public class PageSix : Page
    {
        public string RequestDelay { get; set; } = "";
        public string AnswerTimeout { get; set; } = "";
        public string AnswerDelay { get; set; } = "";
        public string GprsActivationNumber { get; set; } = "";
        public string PinCode { get; set; } = "";
        public string MqttIpAddress { get; set; } = "";
        public string MqttPort { get; set; } = "";
        public string MqttTopic { get; set; } = "";
        public string NetworkPriority { get; set; } = "";
        public string NetworkStatus { get; set; } = "";

        public PageSix(ModemType modemType) : base(modemType)
        {
            ResponseNumber = 6;
            RequestNumber = 7;
        }

        /// <summary>
        /// Fields are written in the same order GetPage reads them, so that a page read back equals
        /// the one written. The network status is only reported by the modem and is not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(PREFIX);
            sb.Append(SEPARATOR);
            sb.Append(RequestNumber);
            sb.Append(SEPARATOR);

            sb.Append(RequestDelay);
            sb.Append(SEPARATOR);
            sb.Append(AnswerTimeout);
            sb.Append(SEPARATOR);
            sb.Append(AnswerDelay);
            sb.Append(SEPARATOR);
            sb.Append(GprsActivationNumber);
            sb.Append(SEPARATOR);
            sb.Append(PinCode);
            sb.Append(SEPARATOR);
            if (ModemType != ModemType.G3)
            {
                sb.Append(NetworkPriority);
                sb.Append(SEPARATOR);
                return sb.ToString();
            }
            sb.Append(MqttIpAddress);
            sb.Append(SEPARATOR);
            sb.Append(MqttPort);
            sb.Append(SEPARATOR);
            sb.Append(MqttTopic);
            sb.Append(SEPARATOR);

            return sb.ToString();
        }
    }
}
