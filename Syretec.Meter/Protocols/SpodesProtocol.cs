/*
 * SPODES meter client on the channel index opened by MeterFactory. The constructor creates the
 * native client with the meter address and password. ReadSerialNumber probes for a live meter,
 * SetTransparentMode bridges the optical port to a modem UART, and Disconnect destroys the client
 * while the serial channel stays open. Every native status is checked by ThrowIfFailed.
 */
using System;
using System.Runtime.InteropServices;

namespace Syretec.Meter.Protocols
{
    public class SpodesProtocol : IMeterProtocol
    {
        private const int READ_TIMEOUT = 1500;
        private const int FRAME_TIMEOUT = 5000;
        private const uint BAUD_RATE = 9600;
        private const int SERIAL_SIZE = 64;

        private readonly uint _index;

        public SpodesProtocol(uint index, ProtocolSettings settings)
        {
            this._index = index;
            MeterProtocolException.ThrowIfFailed(
                NativeInterface.SpodesCreate(index, settings.MeterAddress, READ_TIMEOUT, FRAME_TIMEOUT, BAUD_RATE, settings.Password),
                nameof(NativeInterface.SpodesCreate));
        }

        /// <summary>
        /// Only a present meter answers this read; the number itself is not needed.
        /// </summary>
        public void ReadSerialNumber()
        {
            // The native read fills an unmanaged buffer of SERIAL_SIZE bytes, and the finally
            // block frees it even when the status check throws.
            IntPtr buffer = Marshal.AllocHGlobal(SERIAL_SIZE);
            try
            {
                MeterProtocolException.ThrowIfFailed(NativeInterface.SpodesReadSerialNumber(this._index, buffer, SERIAL_SIZE),
                    nameof(NativeInterface.SpodesReadSerialNumber));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public void SetTransparentMode(byte uartAddress, int inactiveTimeout, int durationTime)
        {
            // The timeouts are truncated to byte and ushort, so values outside 0 to 255 and 0 to
            // 65535 do not reach the meter as given.
            MeterProtocolException.ThrowIfFailed(
                NativeInterface.SpodesSetTransparentMode(this._index, (byte)SpodesUartType.Optical, uartAddress, (byte)inactiveTimeout, (ushort)durationTime),
                nameof(NativeInterface.SpodesSetTransparentMode));
        }

        public void Disconnect()
        {
            MeterProtocolException.ThrowIfFailed(NativeInterface.SpodesDestroy(this._index), nameof(NativeInterface.SpodesDestroy));
        }
    }
}
