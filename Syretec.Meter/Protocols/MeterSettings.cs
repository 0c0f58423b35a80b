namespace Syretec.Meter.Protocols
{
    /// <summary>
    /// Address and password of the meter for each protocol.
    /// </summary>
    public class MeterSettings
    {
        public ProtocolSettings Mercury { get; } = new ProtocolSettings();
        public ProtocolSettings Spodes { get; } = new ProtocolSettings();
    }

    public class ProtocolSettings
    {
        public ushort MeterAddress { get; set; }
        public string Password { get; set; }
    }
}
