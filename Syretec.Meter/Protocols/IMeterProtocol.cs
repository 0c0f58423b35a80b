namespace Syretec.Meter.Protocols
{
    /// <summary>
    /// A client of one meter protocol, working through the channel the factory opened.
    /// </summary>
    public interface IMeterProtocol
    {
        /// <summary>
        /// Joins the optical port to the modem's UART, so that text passes through the meter.
        /// </summary>
        void SetTransparentMode(byte uartAddress, int inactiveTimeout, int durationTime);

        /// <summary>
        /// Releases the client; the serial channel stays open.
        /// </summary>
        void Disconnect();
    }
}
