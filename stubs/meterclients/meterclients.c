/*
 * Stand-in for the vendor's native meter library (Syretec.Factory.MeterClients.dll), which
 * can't be had here. It exports only the entry points Syretec.Meter calls, with the Cdecl
 * signatures NativeInterface declares. There is no meter behind it: every call that a present
 * meter would answer returns 0, CreateSerialChannelContext fails when the port can't be opened,
 * and each call is written to stderr as one line, so a run shows what reached the meter.
 */
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define CHANNELS 8
#define STATUS_OK 0u
#define STATUS_NO_CHANNEL 1u
#define STATUS_NO_CLIENT 2u
#define STATUS_PORT 3u

enum client { NONE, SPODES, MERCURY };

static int fds[CHANNELS];
static enum client clients[CHANNELS];

static unsigned int channel(unsigned int index)
{
    return index < CHANNELS && fds[index] > 0 ? STATUS_OK : STATUS_NO_CHANNEL;
}

static unsigned int client(unsigned int index, enum client type)
{
    if (channel(index) != STATUS_OK)
        return STATUS_NO_CHANNEL;
    return clients[index] == type ? STATUS_OK : STATUS_NO_CLIENT;
}

unsigned int Init(void)
{
    fprintf(stderr, "[meter] Init()\n");
    return STATUS_OK;
}

unsigned int CreateSerialChannelContext(unsigned int index, const char *portName)
{
    fprintf(stderr, "[meter] CreateSerialChannelContext(%u, %s)\n", index, portName ? portName : "(null)");
    if (index >= CHANNELS || portName == NULL)
        return STATUS_NO_CHANNEL;
    if (fds[index] > 0)
        close(fds[index]);
    fds[index] = open(portName, O_RDWR | O_NOCTTY | O_NONBLOCK);
    clients[index] = NONE;
    return fds[index] > 0 ? STATUS_OK : STATUS_PORT;
}

unsigned int CloseSerialChannelContext(unsigned int index)
{
    fprintf(stderr, "[meter] CloseSerialChannelContext(%u)\n", index);
    if (channel(index) != STATUS_OK)
        return STATUS_NO_CHANNEL;
    close(fds[index]);
    fds[index] = 0;
    clients[index] = NONE;
    return STATUS_OK;
}

unsigned int SpodesCreate(unsigned int index, unsigned short addr, int readTimeotMSec, int frameTimeoutMSec,
                          unsigned int baudRate, const char *password)
{
    fprintf(stderr, "[meter] SpodesCreate(%u, %u, %d, %d, %u, %s)\n", index, addr, readTimeotMSec, frameTimeoutMSec,
            baudRate, password ? password : "(null)");
    if (channel(index) != STATUS_OK)
        return STATUS_NO_CHANNEL;
    clients[index] = SPODES;
    return STATUS_OK;
}

unsigned int SpodesDestroy(unsigned int index)
{
    fprintf(stderr, "[meter] SpodesDestroy(%u)\n", index);
    unsigned int status = client(index, SPODES);
    if (status == STATUS_OK)
        clients[index] = NONE;
    return status;
}

unsigned int SpodesReadSerialNumber(unsigned int index, char *serialNumber, int serialSize)
{
    fprintf(stderr, "[meter] SpodesReadSerialNumber(%u, %d)\n", index, serialSize);
    unsigned int status = client(index, SPODES);
    if (status == STATUS_OK && serialNumber != NULL && serialSize > 0)
        serialNumber[0] = '\0';
    return status;
}

unsigned int SpodesSetTransparentMode(unsigned int index, unsigned char sourcePort, unsigned char destinationPort,
                                      unsigned char inactiveTimeout, unsigned short durationTime)
{
    fprintf(stderr, "[meter] SpodesSetTransparentMode(%u, %u, %u, %u, %u)\n", index, sourcePort, destinationPort,
            inactiveTimeout, durationTime);
    return client(index, SPODES);
}

unsigned int MercuryCreate(unsigned int index, unsigned char addr, unsigned char codePage, int readTimeoutMSec,
                           int writeTimeoutMSec, int meterTimeoutMSec, unsigned int baudRate, const char *password)
{
    fprintf(stderr, "[meter] MercuryCreate(%u, %u, %u, %d, %d, %d, %u, %s)\n", index, addr, codePage, readTimeoutMSec,
            writeTimeoutMSec, meterTimeoutMSec, baudRate, password ? password : "(null)");
    if (channel(index) != STATUS_OK)
        return STATUS_NO_CHANNEL;
    clients[index] = MERCURY;
    return STATUS_OK;
}

unsigned int MercuryTestConnection(unsigned int index)
{
    fprintf(stderr, "[meter] MercuryTestConnection(%u)\n", index);
    return client(index, MERCURY);
}

unsigned int MercurySetTransparentMode(unsigned int index, unsigned char sourcePort, unsigned char destinationPort,
                                       unsigned char inactiveTimeout, unsigned short durationTime)
{
    fprintf(stderr, "[meter] MercurySetTransparentMode(%u, %u, %u, %u, %u)\n", index, sourcePort, destinationPort,
            inactiveTimeout, durationTime);
    return client(index, MERCURY);
}
