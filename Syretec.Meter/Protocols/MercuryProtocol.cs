/*
 * Meter client for the Mercury protocol on the channel index that MeterFactory opened. The
 * constructor registers the client with the native library at 9600 baud with fixed timeouts.
 * TestConnection then proves that a meter answers, and SetTransparentMode joins the optical port
 * to the modem's UART. Each native status passes through ThrowIfFailed, so a nonzero code surfaces
 * as MeterProtocolException.
 */
namespace Syretec.Meter.Protocols
{
    public class MercuryProtocol : IMeterProtocol
    {
        private const byte CODE_PAGE = 0;
        private const int READ_TIMEOUT = 1500;
        private const int WRITE_TIMEOUT = 1500;
        private const int METER_TIMEOUT = 5000;
        private const uint BAUD_RATE = 9600;

        private readonly uint _index;

        public MercuryProtocol(uint index, ProtocolSettings settings)
        {
            this._index = index;
            MeterProtocolException.ThrowIfFailed(
                NativeInterface.MercuryCreate(index, (byte)settings.MeterAddress, CODE_PAGE, READ_TIMEOUT, WRITE_TIMEOUT, METER_TIMEOUT, BAUD_RATE, settings.Password),
                nameof(NativeInterface.MercuryCreate));
        }

        public void TestConnection()
        {
            MeterProtocolException.ThrowIfFailed(NativeInterface.MercuryTestConnection(this._index), nameof(NativeInterface.MercuryTestConnection));
        }

        public void SetTransparentMode(byte uartAddress, int inactiveTimeout, int durationTime)
        {
            // The timeouts are cast to byte and ushort, so only values from 0 to 255 and 0 to
            // 65535 pass unchanged; for example, 15 and 0xFFFF pass as they are.
            MeterProtocolException.ThrowIfFailed(
                NativeInterface.MercurySetTransparentMode(this._index, (byte)SpodesUartType.Optical, uartAddress, (byte)inactiveTimeout, (ushort)durationTime),
                nameof(NativeInterface.MercurySetTransparentMode));
        }

        /// <summary>
        /// The library has no call that releases a Mercury client; closing the channel ends it.
        /// </summary>
        public void Disconnect()
        {
        }
    }
}
