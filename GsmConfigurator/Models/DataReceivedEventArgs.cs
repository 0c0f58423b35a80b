using System;

namespace GsmConfigurator.Models
{
    /// <summary>
    /// Carries one reply line from the modem to subscribers of a transport layer's DataReceived.
    /// </summary>
    class DataReceivedEventArgs : EventArgs
    {
        public string Data { get; }

        public DataReceivedEventArgs(string data)
        {
            this.Data = data;
        }
    }
}
