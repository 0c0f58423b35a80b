/*
 * Message-only exception the serial layers throw when a modem step fails.
 */
namespace GsmConfigurator.Models;

class TransportLayerException : Exception
{
    public TransportLayerException(string message) : base(message)
    {
    }
}
