/*
 * Extends PageSixViewModel with three MQTT settings as bindable strings that notify only when
 * their value changes.
 */
using ReactiveUI;

namespace GsmConfigurator.ViewModels
{
    public class GPageSixViewModel : PageSixViewModel
    {
        private string _mqttIpAddress;
        private string _mqttPort;
        private string _mqttTopic;

        #region Custom

        public string MqttIpAddress
        {
            get => _mqttIpAddress;
            set => this.RaiseAndSetIfChanged(ref _mqttIpAddress, value);
        }

        /// <summary>
        /// Kept as a string, so no numeric range is enforced here.
        /// </summary>
        public string MqttPort
        {
            get => _mqttPort;
            set => this.RaiseAndSetIfChanged(ref _mqttPort, value);
        }

        public string MqttTopic
        {
            get => _mqttTopic;
            set => this.RaiseAndSetIfChanged(ref _mqttTopic, value);
        }

        #endregion
    }
}
