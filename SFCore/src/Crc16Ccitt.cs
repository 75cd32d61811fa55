using System;

namespace SFCore
{
    /// <summary>
    /// CRC-16/CCITT (polynomial 0x1021, initial value 0x0000, no reflection, no final XOR) as the
    /// MCUBoot SMP serial framing uses it over the message bytes.
    /// </summary>
    public static class Crc16Ccitt
    {
        private const ushort POLYNOMIAL = 0x1021;

        public static ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0;
            foreach (byte b in bytes)
            {
                crc ^= (ushort)(b << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ POLYNOMIAL) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }
}
