/*
 * Extends PageSixViewModel with network priority and status fields, each a code string chosen from
 * a label-to-code table.
 */
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels
{
    public class G7PageSixViewModel : PageSixViewModel
    {
        private string _networkPriority;
        private string _networkStatus;

        #region Network

        public string NetworkPriority
        {
            get => _networkPriority;
            set => this.RaiseAndSetIfChanged(ref _networkPriority, value);
        }
        /// <summary>
        /// After the empty entry, priority uses code "0" for the first label and "1" for the
        /// second.
        /// </summary>
        public Dictionary<string, string> NetworkPriorityData { get; } =
            new()
            {
                { "", "" },
                { "NBIoT (0)", "0" },
                { "GSM (1)", "1" },
            };

        public string NetworkStatus
        {
            get => _networkStatus;
            set => this.RaiseAndSetIfChanged(ref _networkStatus, value);
        }
        /// <summary>
        /// Status numbers the same two labels differently from priority: "1" and "2" here, against
        /// "0" and "1" in the priority table, so codes cannot be copied between the two fields.
        /// </summary>
        public Dictionary<string, string> NetworkStatusData { get; } =
            new Dictionary<string, string>()
            {
                { "", "" },
                { "NBIoT (1)", "1" },
                { "GSM (2)", "2" },
            };

        #endregion
    }
}
