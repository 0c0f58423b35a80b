using System.Text;

namespace ModCom.Pages
{
    /// <summary>
    /// Request timing, GPRS activation number, PIN code and MQTT server settings.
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

        public PageSix() 
        {
            ResponseNumber = 6;
            RequestNumber = 7;
        }

        /// <summary>
        /// Fields are written in the same order GetPage reads them, so that a page read back equals
        /// the one written.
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
