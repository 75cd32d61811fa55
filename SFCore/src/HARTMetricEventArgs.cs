/*
 * Event data pairing a HART device's polling address with one HART.Metric value that an event
 * reports.
 */
using System;

namespace SFCore
{
    public class HARTMetricEventArgs : EventArgs
    {
        public byte PollingAddress { get; }
        public HART.Metric Metric { get; }

        public HARTMetricEventArgs(byte polling_address, HART.Metric metric)
        {
            PollingAddress = polling_address;
            Metric = metric;
        }
    }
}
