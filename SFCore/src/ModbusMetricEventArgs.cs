/*
 * Wraps a single Modbus metric so it can be passed as event data.
 */
using System;

namespace SFCore
{
    public class ModbusMetricEventArgs: EventArgs
    {
        public Modbus.Metric Metric { get; }

        public ModbusMetricEventArgs(Modbus.Metric metric)
        {
            Metric = metric;
        }
    }
}
