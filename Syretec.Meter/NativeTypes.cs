using System;

namespace Syretec.Meter
{
    /// <summary>
    /// Read and write callbacks of a callback channel (CreateCallbackChannelContext).
    /// </summary>
    public delegate uint DataTransfer(IntPtr buffer, uint size);

    /// <summary>
    /// Progress callback of a firmware image transfer (SpodesUpdateSoft).
    /// </summary>
    public delegate void ImageTransferProgress(uint transferred, uint total);

    public struct NativeDateTime { }
    public struct EnergySharedPassport { }
    public struct EnergySharedInstantValues { }
    public struct EnergySharedReadEventsEntry { }
    public struct EnergySharedReadEventsParams { }
    public struct EnergySharedScheduleParams { }
    public struct SpodesLimiterParams { }

    public enum TariffRate { }
    public enum BaudRate { }
    public enum TotalEnergyArray { }
    public enum SpodesClientType { }
    public enum EnergySharedJournalType { }

    /// <summary>
    /// Interfaces of the meter: the UARTs a modem can sit on, and the optical port the tool is
    /// plugged into, which is the source of a transparent channel.
    /// </summary>
    public enum SpodesUartType
    {
        P0,
        P1,
        P2,
        P3,
        P4,
        CPC_115200,
        Optical
    }
}
