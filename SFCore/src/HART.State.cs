/*
 * Holds the HART state kept for a Ranger: which of the 16 polling addresses are configured, which
 * were found by the last scan, the configuration-mode and multimaster flags, and a table of
 * per-device metrics. Both bitmaps use bit n for polling address n, and the counting properties
 * and test methods read them bit by bit. Each device entry carries a fixed array of metrics, and a
 * raw request status maps to a quality code and to display text. The command parsers in the other
 * part of this partial class write these values, and two firmware version checks report feature
 * support.
 */
using System;

namespace SFCore
{
	// Main Class
	public partial class HART
	{
		/// <summary>
		/// Highest valid polling address; addresses 0 through 15 map onto the 16 bits of the ushort
		/// bitmaps.
		/// </summary>
		public const int MAX_HART_ID = 15;
		/// <summary>
		/// Size of Devices, which is indexed directly by polling address, so it is MAX_HART_ID + 1.
		/// </summary>
		public const int NUM_HART_DEVICES = 16;

		/// <summary>
		/// Every Devices slot starts null and stays null until a report line for that address
		/// creates an entry; config-mode state is then reset.
		/// </summary>
		public HART(Ranger ranger)
		{
			this.ranger = ranger;

			Devices = new HARTDevice[NUM_HART_DEVICES];
			this.InitState();
		}

		/// <summary>
		/// Turns config mode off with a zero timeout and stamps the sync time with the local clock.
		/// </summary>
		protected internal void InitState()
		{
			ConfigModeOn = false;
			ConfigModeTimeout = new TimeSpan(0);
			ConfigModeTimeoutLastSynced = DateTime.Now;
		}

		/// <summary>
		/// Bit n set means polling address n is configured active; it is written only from a hex
		/// bitmap parsed out of a reply line.
		/// </summary>
		public ushort DeviceBitmap { get; protected set; }
		public bool MultimasterSupport { get; protected set; }

		public bool ConfigModeOn { get; protected set; }
		public TimeSpan ConfigModeTimeout { get; protected set; }
		/// <summary>
		/// Local time at which a config-mode reply line was last parsed; ConfigModeTimeout holds
		/// the value reported at that moment.
		/// </summary>
		public DateTime ConfigModeTimeoutLastSynced { get; protected set; }

		/// <summary>
		/// Counts the set bits of DeviceBitmap over addresses 0-15; for example 0x0013 has bits 0,
		/// 1 and 4 set and gives 3.
		/// </summary>
		public int DevicesActive
		{
			get
			{
				int active_devices = 0;
				for (int pa = 0; pa < NUM_HART_DEVICES; ++pa)
				{
					if (DeviceIsActive(pa))
						active_devices++;
				}
				return active_devices;
			}
		}

		/// <summary>
		/// Masks bit pollingAddress and shifts it down to 0 or 1; for example bitmap 0x0005 with
		/// address 2 gives 0x0004 &gt;&gt; 2 = 1, so true. Addresses 16 to 31 lie outside the
		/// 16-bit bitmap and read as false.
		/// </summary>
		public bool DeviceIsActive(int pollingAddress)
		{
			return ((DeviceBitmap & (1 << pollingAddress)) >> pollingAddress) == 1;
		}

		/// <summary>
		/// Indexed by polling address; entries are created by report lines, and the bitmap parsers
		/// null the entries whose address is inactive.
		/// </summary>
		public HARTDevice[] Devices { get; protected set; }

		/// <summary>
		/// Same bit layout as DeviceBitmap, but cleared at the start of each scan and then updated
		/// one address at a time by the scan and address-change parsers.
		/// </summary>
		public ushort ScannedDeviceBitmap { get; protected set; }

		public int ScannedDevicesDiscovered
		{
			get
			{
				int discovered = 0;
                for (int pa = 0; pa < NUM_HART_DEVICES; ++pa)
				{
                    if (ScannedDeviceWasDiscovered(pa))
                        discovered++;
				}
				return discovered;
			}
		}

        public bool ScannedDeviceWasDiscovered(int pollingAddress)
		{
            return ((ScannedDeviceBitmap & (1 << pollingAddress)) >> pollingAddress) == 1;
		}

		private Ranger ranger;

		public bool Supported { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 10, 42)) >= 0; } }

		public bool SupportsMultimaster { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 10, 76)) >= 0; } }

		/// <summary>
		/// One polled device: its address, the status of the last report line seen for it, and a
		/// fixed array of metrics.
		/// </summary>
		public class HARTDevice
		{
			public byte PollingAddress;
            public REQUEST_STATUS Status; // Data status codes reported and updated in Report

            // HART Metric Indices
            public const int HART_METRIC_TAG = 0;                // string
            public const int HART_METRIC_MFG_ID = 1;             // uint8
            public const int HART_METRIC_DEV_TYPE = 2;           // uint8
            public const int HART_METRIC_DEV_ID = 3;             // uint32
            public const int HART_METRIC_DEV_STS = 4;            // uint8
            public const int HART_METRIC_LOOP_CURRENT = 5;       // float
            public const int HART_METRIC_PV_VALUE = 6;           // float
            public const int HART_METRIC_PV_UNITS = 7;           // uint8
            public const int HART_METRIC_SV_VALUE = 8;           // float
            public const int HART_METRIC_SV_UNITS = 9;           // uint8
            public const int HART_METRIC_TV_VALUE = 10;          // float
            public const int HART_METRIC_TV_UNITS = 11;          // uint8
            public const int HART_METRIC_QV_VALUE = 12;          // float
            public const int HART_METRIC_QV_UNITS = 13;          // uint8
            public const int HART_NUM_METRICS = 14;

			/// <summary>
			/// Builds all 14 metrics in index order, so Metrics[HART_METRIC_x] always holds the
			/// matching name and Sparkplug datatype string; value and units stay null and status
			/// stays at its default, SUCCESS (0), until a report line sets them.
			/// </summary>
			public HARTDevice()
            {
                Metrics = new Metric[HART_NUM_METRICS];

                Metrics[HART_METRIC_TAG] = new Metric("Tag", "STRING");
                Metrics[HART_METRIC_MFG_ID] = new Metric("Manufacturer ID", "UINT8");
                Metrics[HART_METRIC_DEV_TYPE] = new Metric("Device Type", "UINT8");
                Metrics[HART_METRIC_DEV_ID] = new Metric("Device ID", "UINT32");
                Metrics[HART_METRIC_DEV_STS] = new Metric("Field Device Status", "UINT8");
                Metrics[HART_METRIC_LOOP_CURRENT] = new Metric("Loop Current", "FLOAT");
                Metrics[HART_METRIC_PV_VALUE] = new Metric("Primary Variable", "FLOAT");
                Metrics[HART_METRIC_PV_UNITS] = new Metric("PV Units Code", "UINT8");
                Metrics[HART_METRIC_SV_VALUE] = new Metric("Secondary Variable", "FLOAT");
                Metrics[HART_METRIC_SV_UNITS] = new Metric("SV Units Code", "UINT8");
				Metrics[HART_METRIC_TV_VALUE] = new Metric("Tertiary Variable", "FLOAT");
				Metrics[HART_METRIC_TV_UNITS] = new Metric("TV Units Code", "UINT8");
				Metrics[HART_METRIC_QV_VALUE] = new Metric("Quaternary Variable", "FLOAT");
				Metrics[HART_METRIC_QV_UNITS] = new Metric("QV Units Code", "UINT8");
			}

			/// <summary>
			/// Turns the last status into text; a code outside the enum falls to the default and
			/// prints as a number, for example 0x90 gives "Error 144".
			/// </summary>
			public string StatusString
			{
				get
				{
					switch (Status)
					{
						case REQUEST_STATUS.SUCCESS: return "Success";
						case REQUEST_STATUS.TIMEOUT: return "Timed Out";
						case REQUEST_STATUS.FRAME_PREAMBLE_ERROR: return "Preamble Error";
						case REQUEST_STATUS.FRAME_DELIMITER_ERROR: return "Delimiter Error";
						case REQUEST_STATUS.FRAME_LENGTH_ERROR: return "Length Error";
						case REQUEST_STATUS.FRAME_ADDRESS_ERROR: return "Address Error";
						case REQUEST_STATUS.FRAME_COMMAND_ERROR: return "Command Error";
						case REQUEST_STATUS.FRAME_CONSISTENCY_ERROR: return "Consistency Error";
						case REQUEST_STATUS.FRAME_CHECKSUM_ERROR: return "Checksum Error";
						case REQUEST_STATUS.FRAME_BUFFER_ERROR: return "Buffer Error";
						case REQUEST_STATUS.FRAME_COMMUNICATION_ERROR: return "Communication Error";
						default: return "Error " + Status.ToString();
					}
				}
			}

			/// <summary>
			/// Groups status into quality: success is good, 0x80 is a timeout, each frame error
			/// from 0x81 to 0x89 is an I/O error, and any other code is a generic error.
			/// </summary>
			public QUALITY Quality
			{
				get
				{
					switch (Status)
					{
						case REQUEST_STATUS.SUCCESS: return QUALITY.GOOD;
						case REQUEST_STATUS.TIMEOUT: return QUALITY.ERROR_TIMEOUEXPIRED;
						case REQUEST_STATUS.FRAME_PREAMBLE_ERROR: 
						case REQUEST_STATUS.FRAME_DELIMITER_ERROR: 
						case REQUEST_STATUS.FRAME_LENGTH_ERROR: 
						case REQUEST_STATUS.FRAME_ADDRESS_ERROR: 
						case REQUEST_STATUS.FRAME_COMMAND_ERROR: 
						case REQUEST_STATUS.FRAME_CONSISTENCY_ERROR: 
						case REQUEST_STATUS.FRAME_CHECKSUM_ERROR: 
						case REQUEST_STATUS.FRAME_BUFFER_ERROR: 
						case REQUEST_STATUS.FRAME_COMMUNICATION_ERROR: return QUALITY.ERROR_IO;
						default: return QUALITY.ERROR;
					}
				}
			}

			/// <summary>
			/// Prefixes the signed integer value of Quality, so GOOD (0xC0) gives "192 (Good,
			/// INT32)"; the error codes have the top bit set and print as negative numbers.
			/// </summary>
			public string QualityString
			{
				get
				{
					switch (this.Quality)
					{
						case QUALITY.GOOD: return ((int)this.Quality).ToString() + " (Good, INT32)";
						case QUALITY.ERROR_TIMEOUEXPIRED: return ((int)this.Quality).ToString() + " (Error, Timeout Expired, INT32)";
						case QUALITY.ERROR_IO: return ((int)this.Quality).ToString() + " (Error, Communication I/O, INT32)";
						default: return ((int)QUALITY.ERROR).ToString() + " (Error, Unspecified, INT32)";
					}
				}
			}

			public Metric[] Metrics { get; protected set; }
		}

		/// <summary>
		/// A named reading with its Sparkplug datatype string; value and units are kept as text,
		/// and status records the outcome of the line that last set it.
		/// </summary>
		public class Metric
		{
			public string name { get; protected internal set; }
			public string SparkplugDatatypeString { get; protected internal set; }
            public REQUEST_STATUS status { get; protected internal set; }

			/// <summary>
			/// Same mapping as HARTDevice.Quality, applied to this metric's own status.
			/// </summary>
			public QUALITY quality
			{
				get
				{
					switch (status)
					{
						case REQUEST_STATUS.SUCCESS: return QUALITY.GOOD;
						case REQUEST_STATUS.TIMEOUT: return QUALITY.ERROR_TIMEOUEXPIRED;
						case REQUEST_STATUS.FRAME_PREAMBLE_ERROR:
						case REQUEST_STATUS.FRAME_DELIMITER_ERROR:
						case REQUEST_STATUS.FRAME_LENGTH_ERROR:
						case REQUEST_STATUS.FRAME_ADDRESS_ERROR:
						case REQUEST_STATUS.FRAME_COMMAND_ERROR:
						case REQUEST_STATUS.FRAME_CONSISTENCY_ERROR:
						case REQUEST_STATUS.FRAME_CHECKSUM_ERROR:
						case REQUEST_STATUS.FRAME_BUFFER_ERROR:
						case REQUEST_STATUS.FRAME_COMMUNICATION_ERROR: return QUALITY.ERROR_IO;
						default: return QUALITY.ERROR;
					}
				}
			}

			public string qualityString
			{
				get
				{
					switch (quality)
					{
						case QUALITY.GOOD: return ((int)quality).ToString() + " (Good, INT32)";
						case QUALITY.ERROR_TIMEOUEXPIRED: return ((int)quality).ToString() + " (Error, Timeout Expired, INT32)";
						case QUALITY.ERROR_IO: return ((int)quality).ToString() + " (Error, Communication I/O, INT32)";
						default: return ((int)QUALITY.ERROR).ToString() + " (Error, Unspecified, INT32)";
					}
				}
			}

			public string value { get; protected internal set; }
			public string units { get; protected internal set; }
			
			public Metric(string name, string sparkplug_datatype_string)
			{
				this.name = name;
				this.SparkplugDatatypeString = sparkplug_datatype_string;
			}
		}

		/// <summary>
		/// Quality codes; the unchecked casts let constants with the top bit set fit the enum's
		/// signed int underlying type.
		/// </summary>
		public enum QUALITY
		{
			GOOD_UNSPECIFIED = 0x00000000,
			GOOD = 0x000000C0,
			BAD = unchecked((int)0x80000200),
			BAD_NOTCONNECTED = unchecked((int)0x8000020A),
			BAD_FAILURE = unchecked((int)0x8000020F),
			ERROR = unchecked((int)0xC0000300),
			ERROR_CONFIGURATION = unchecked((int)0xC0000301),
			ERROR_TYPECONVERSION = unchecked((int)0xC0000304),
			ERROR_IO = unchecked((int)0xC0000306),
			ERROR_TIMEOUEXPIRED = unchecked((int)0xC0000307),
			ERROR_EXCEPTION = unchecked((int)0xC0000308),
		}

        /// <summary>
        /// Status codes as read from the number in an error value; the parsers cast the parsed
        /// integer straight to this type, so undefined values can occur.
        /// </summary>
        public enum REQUEST_STATUS
        {
            SUCCESS = 0x00,
            TIMEOUT = 0x80,
            FRAME_PREAMBLE_ERROR = 0x81,
            FRAME_DELIMITER_ERROR = 0x82,
            FRAME_LENGTH_ERROR = 0x83,
            FRAME_ADDRESS_ERROR = 0x84,
            FRAME_COMMAND_ERROR = 0x85,
            FRAME_CONSISTENCY_ERROR = 0x86,
            FRAME_CHECKSUM_ERROR = 0x87,
            FRAME_BUFFER_ERROR = 0x88,
            FRAME_COMMUNICATION_ERROR = 0x89,
        }
    }
}
