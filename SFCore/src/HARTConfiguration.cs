/*
 * Configures the HART side of a SentinelHART device: the polling address it answers on,
 * re-addressing an attached HART device, and scanning for attached devices. Each command is sent
 * through the parent with a parser that updates properties from reply lines. Polling addresses run
 * from 0 to 15. ScanForHARTDevices clears the scan results before sending, so that HARTFindParser
 * can accumulate one entry per found device into a 16-bit mask and an address list.
 */
using System;

namespace SFCore
{
    public class HARTConfiguration
    {
        public const byte DEFAULT_POLLING_ADDRESS = 1;
        /// <summary>
        /// Addresses 0 to 15 map onto the 16 bits of ScannedHARTDeviceMask and the 16 slots of
        /// ScannedHARTDevicePollingAddresses.
        /// </summary>
        public const byte MAX_POLLING_ADDRESS = 15;

        SentinelHART sentinelHART;

        public bool ExtendedHARTFindSupported { get; protected internal set; } //Sentinel Only

        public byte PollingAddress { get; protected set; }
        public bool ChangedHARTDevicePollingAddress { get; protected set; }
        public int ScannedHARTDeviceCount { get; protected set; }
        public UInt16 ScannedHARTDeviceMask { get; protected set; }
        /// <summary>
        /// After a scan only the first ScannedHARTDeviceCount entries are meaningful; the rest stay
        /// 0.
        /// </summary>
        public byte[] ScannedHARTDevicePollingAddresses { get; protected set; }

        #region Initializers

        public HARTConfiguration(SentinelHART parentSentinelHART)
        {
            this.sentinelHART = parentSentinelHART;
            this.PollingAddress = DEFAULT_POLLING_ADDRESS;
            this.ChangedHARTDevicePollingAddress = false;
            this.ScannedHARTDeviceCount = 0;
            this.ScannedHARTDeviceMask = 0;
            this.ScannedHARTDevicePollingAddresses = new byte[16];
        }
        #endregion

        #region Commands
        public CommandStatus ReadPollingAddress()
        {
            return sentinelHART.SendCommand(new Command("hart id", 5000, HARTIDParser, null));
        }

        public CommandStatus WritePollingAddress(byte pollingAddress)
        {
            if (pollingAddress <= MAX_POLLING_ADDRESS)
            {
                return sentinelHART.SendCommand(new Command("hart id " + pollingAddress.ToString(), 5000, HARTIDParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }
        #endregion
        
        #region Command-Line Parsers        
        private void HARTIDParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("HART ID set to"))
            {
                byte pollingAddress;

                // Takes the fifth word, so "HART ID set to 3" gives 3. A missing or unparsable
                // value keeps the old address but still sets args.Success.
                if ((arguments.Length >= 5) && (byte.TryParse(arguments[4].Trim(), out pollingAddress)))
                {
                    this.PollingAddress = pollingAddress;
                }

                args.Success = true;
            }
        }
        #endregion


        #region Commands
        public CommandStatus ChangeHARTDevicePollingAddress(byte pollingAddress, byte newPollingAddress)
        {
            if ((pollingAddress <= MAX_POLLING_ADDRESS) && (newPollingAddress <= MAX_POLLING_ADDRESS))
            {
                // Example: moving a device from address 2 to 5 sends "hart addr 2 5".
                return sentinelHART.SendCommand(new Command("hart addr " + pollingAddress.ToString() + " " + newPollingAddress.ToString(), 5000, HARTAddrParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }
        #endregion


        #region Command-Line Parsers
        private void HARTAddrParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Both outcomes set args.Success, and ChangedHARTDevicePollingAddress records which
            // one arrived. "Success" is tested first, so a line containing both words counts as
            // success.
            if (args.Line.Contains("Success"))
            {
                this.ChangedHARTDevicePollingAddress = true;
                args.Success = true;
            }
            else if (args.Line.Contains("Failed"))
            {
                this.ChangedHARTDevicePollingAddress = false;
                args.Success = true;
            }
        }
        #endregion


        #region Commands
        public CommandStatus ScanForHARTDevices()
        {
            //reset counter and mask
            this.ScannedHARTDeviceCount = 0;
            this.ScannedHARTDeviceMask = 0;
            this.ScannedHARTDevicePollingAddresses = new byte[16];

            // Scanning is given 10000 ms, twice the timeout of the other commands.
            return sentinelHART.SendCommand(new Command("hart find", 10000, HARTFindParser, null));
        }
        #endregion

        #region Command-Line Parsers

        private void HARTFindParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("Found HART"))
            {
                byte scannedHARTDevicePollingAddress;

                // Takes the third word as the address. "Found HART 3" ORs 1 << 3 = 0x0008 into the
                // mask and stores 3 at index ScannedHARTDeviceCount before incrementing the count.
                if ((arguments.Length >= 3) && (byte.TryParse(arguments[2].Trim(), out scannedHARTDevicePollingAddress)))
                {
                    this.ScannedHARTDeviceMask = (UInt16)(this.ScannedHARTDeviceMask | (1 << scannedHARTDevicePollingAddress));
                    this.ScannedHARTDevicePollingAddresses[this.ScannedHARTDeviceCount++] = scannedHARTDevicePollingAddress;
                }

                args.Success = true;
            }
            else if (args.Line.Contains("No HART Devices Found"))
            {
                // A "No HART Devices Found" line discards anything collected earlier in the scan.
                this.ScannedHARTDeviceCount = 0;
                this.ScannedHARTDeviceMask = 0;
                this.ScannedHARTDevicePollingAddresses = new byte[16];

                args.Success = true;
            }
        }
        #endregion
    }
}
