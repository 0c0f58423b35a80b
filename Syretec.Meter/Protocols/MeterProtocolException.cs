using System;

namespace Syretec.Meter.Protocols
{
    public class MeterProtocolException : Exception
    {
        public MeterProtocolException(string message) : base(message)
        {
        }

        /// <summary>
        /// Every library call returns a status, and anything but 0 is a failure.
        /// </summary>
        internal static void ThrowIfFailed(uint status, string call)
        {
            if (status != 0)
            {
                throw new MeterProtocolException($"{call} вернул код ошибки {status}");
            }
        }
    }
}
