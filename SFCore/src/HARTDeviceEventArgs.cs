/*
 * Event data naming the HART device, by polling address, that an event concerns.
 */
using System;

namespace SFCore
{
    public class HARTDeviceEventArgs : EventArgs
    {
        public byte PollingAddress { get; }

        public HARTDeviceEventArgs(byte polling_address)
        {
            PollingAddress = polling_address;
        }
    }
}
