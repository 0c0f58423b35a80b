using Syretec.Meter.Protocols;

namespace Syretec.Meter
{
    public enum ProtocolType
    {
        /// <summary>
        /// Spodes is tried first, then Mercury.
        /// </summary>
        Auto,
        Spodes,
        Mercury
    }

    /// <summary>
    /// Opens the serial channel to the meter and creates the client of its protocol.
    /// </summary>
    public static class MeterFactory
    {
        /// <summary>
        /// The channel index every client of this factory works through.
        /// </summary>
        private const uint INDEX = 0;

        public static IMeterProtocol GetMeter(string portName, MeterSettings settings, ProtocolType protocolType)
        {
            MeterProtocolException.ThrowIfFailed(NativeInterface.Init(), nameof(NativeInterface.Init));
            MeterProtocolException.ThrowIfFailed(NativeInterface.CreateSerialChannelContext(INDEX, portName),
                nameof(NativeInterface.CreateSerialChannelContext));

            switch (protocolType)
            {
                case ProtocolType.Spodes:
                    return new SpodesProtocol(INDEX, settings.Spodes);
                case ProtocolType.Mercury:
                    return new MercuryProtocol(INDEX, settings.Mercury);
            }

            // Only a present meter answers the serial number read or the connection test.
            try
            {
                SpodesProtocol spodes = new SpodesProtocol(INDEX, settings.Spodes);
                spodes.ReadSerialNumber();
                return spodes;
            }
            catch (MeterProtocolException)
            {
                NativeInterface.SpodesDestroy(INDEX);
            }

            try
            {
                MercuryProtocol mercury = new MercuryProtocol(INDEX, settings.Mercury);
                mercury.TestConnection();
                return mercury;
            }
            catch (MeterProtocolException)
            {
                NativeInterface.CloseSerialChannelContext(INDEX);
                throw new MeterProtocolException("Прибор учета не отвечает ни по протоколу СПОДЭС, ни по протоколу Меркурий");
            }
        }

        /// <summary>
        /// Closes the serial channel of this index, so that the port can be opened by others.
        /// </summary>
        public static void FreeSerialPort(uint index)
        {
            MeterProtocolException.ThrowIfFailed(NativeInterface.CloseSerialChannelContext(index),
                nameof(NativeInterface.CloseSerialChannelContext));
        }
    }
}
