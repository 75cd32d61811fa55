/*
 * Holds the identity and four variable readings of one HART field device; its values are set only
 * by derived or same-assembly code through the protected internal setters. The constructor fills
 * every slot of Variables, so each index from Variable.Primary to Quaternary maps to a non-null
 * entry.
 */
namespace SFCore
{
    using System;

    public class HARTDevice
    {
        public const int NUM_VARIABLES = 4;

        public enum Variable
        {
            Primary = 0,
            Secondary,
            Tertiary,
            Quaternary
        }

        public byte PollingAddress { get; protected internal set; }
        public byte ManufacturerID { get; protected internal set; }
        public byte DeviceType { get; protected internal set; }
        public UInt32 DeviceID { get; protected internal set; }
        public byte FieldDeviceStatus { get; protected internal set; }

        public class HARTVariable
        {
            public byte Unit { get; protected internal set; }
            public float Value { get; protected internal set; }

            public HARTVariable()
            { }
        }
        public HARTVariable[] Variables { get; protected internal set; }

        public HARTDevice()
        {
            Variables = new HARTVariable[NUM_VARIABLES];
            for (int i = 0; i < NUM_VARIABLES; i++)
            {
                Variables[i] = new HARTVariable();
            }
        }

    }
}
