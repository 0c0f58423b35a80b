/*
 * Extends PageSixViewModel with two network fields, each a code string paired with a table of
 * label-to-code choices for a picker.
 */
using ReactiveUI;
using System.Collections.Generic;

namespace GsmConfigurator.ViewModels
{
    public class G4PageSixViewModel : PageSixViewModel
    {
        private string _networkPriority;
        private string _networkStatus;

        #region Network 

        /// <summary>
        /// Holds the code value, not the label; setting it notifies only on change.
        /// </summary>
        public string NetworkPriority
        {
            get => _networkPriority;
            set => this.RaiseAndSetIfChanged(ref _networkPriority, value);
        }
        /// <summary>
        /// Starts with an empty label and value, then pairs each label with a code from "0" to "4".
        /// </summary>
        public Dictionary<string, string> NetworkPriorityData { get; } =
            new()
            {
                { "", "" },
                { "Только GSM (0)", "0" },
                { "Только LTE (1)", "1" },
                { "GSM либо LTE (2)", "2" },
                { "LTE либо GSM (3)", "3" },
                { "Авто (4)", "4" },
            };

        public string NetworkStatus
        {
            get => _networkStatus;
            set => this.RaiseAndSetIfChanged(ref _networkStatus, value);
        }
        /// <summary>
        /// Offers codes "0" and "1" after the empty entry, matching the digit shown in each label.
        /// </summary>
        public Dictionary<string, string> NetworkStatusData { get; } =
            new()
            {
                { "", "" },
                { "GSM (0)", "0" },
                { "LTE (1)", "1" },
            };
        #endregion

    }
}
