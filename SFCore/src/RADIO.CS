using System;

namespace SFCore {
    public abstract class Radio {
        /* --- Radio registry keys & definitions --- */
        protected internal const ushort RADIO_CONFIGURATION_KEY = 0x222B;
        protected internal const ushort RADIO_CALIBRATION_KEY   = 0x2001;

        protected internal const byte FW_VER_MAJOR_MASK         = 0x7F;
        protected internal const byte FW_VER_MAJOR_SLEEPING_BIT = 0x80;

        protected internal const uint ADDRESS_MASK              = 0x00FFFFFF;

        protected internal const ushort MIN_NETWORK             = 0x0010;
        protected internal const ushort MAX_NETWORK             = 0xFFFF;

        protected internal const byte NUM_RADIO_NETWORKS        = 8;
        protected internal const ushort NUM_RADIO_NETWORK_GROUPS= 8190;

        protected internal const byte MIN_RADIO_NETWORK         = 0;
        protected internal const byte MAX_RADIO_NETWORK         = 7;

        protected internal const ushort MIN_RADIO_NETWORK_GROUP          = 0;
        protected internal const ushort MAX_RADIO_NETWORK_GROUP_LEGACY   = 7;
        protected internal const ushort MAX_RADIO_NETWORK_GROUP_EXPANDED = 29;
        protected internal const ushort MAX_RADIO_NETWORK_GROUP          = 8189;

        protected internal const ushort MIN_CORPORATE_ID        = 0;
        protected internal const ushort MAX_CORPORATE_ID        = 4095;


        /* --- Enumerations --- */
        public enum RadioStatus {
            Unknown = 0,
            Disconnected,
            Connected
        }

        /* --- Radio registry data storage --- */
        public RadioStatus Status { get; protected internal set; }

        public sbyte RSSI { get; protected internal set; }

        public bool StatusSynced { get; protected internal set; }

        /* --- Radio configuration block --- */
        public bool ConfigurationSynced { get; protected internal set; }

        public bool ConfigurationValid { get; protected internal set; }

        public enum RadioMode {
            Node = 0,
            Gateway,
            Sniffer,
            SleepingNode
        }

        public Version Version { get; protected internal set; }

        public string VersionString {
            get {
                if (this.SleepingNode) {
                    Version version_no_sleeping = new Version(this.Version);
                    version_no_sleeping.Major &= FW_VER_MAJOR_MASK;
                    return version_no_sleeping.Number.ToString("0.00") + " (sleeping)";
                }
                return this.Version.Number.ToString("0.00");
            }
        }

        public abstract sbyte Power { get; protected internal set; }

        public RadioMode Mode {
            get {
                return this.mode;
            }
            protected internal set {
                if ((int)value >= (int)RadioMode.Node &&
                    (int)value <= (int)RadioMode.SleepingNode) {
                        this.mode = value;
                }
            }
        }

        public bool SleepingNode {
            get {
                return (this.Version.Major & FW_VER_MAJOR_SLEEPING_BIT) != 0;
            }
        }

        public uint Address {
            get {
                return this.address;
            }
            protected internal set {
                if (value <= ADDRESS_MASK) {
                    this.address = value & ADDRESS_MASK;
                }
            }
        }

        private ushort network = MIN_NETWORK;

        public ushort Network {
            get {
                return this.network;
            }
            protected internal set {
                if (value >= MIN_NETWORK) {
                    this.network = value;
                }
            }
        }

        public bool NetworkIndexIsValid(byte networkIndex) {
            return (networkIndex <= MAX_RADIO_NETWORK);
        }

        public byte NetworkIndex {
            get {
                return (byte)((this.network - MIN_NETWORK) % 8);
            }
            protected internal set {
                if (value < 8) {
                    this.network = (ushort)(MIN_NETWORK+(this.NetworkGroupIndex*8)+value);
                }
            }
        }

        public abstract bool NetworkGroupIndexIsValid(ushort networkGroupIndex);

        public ushort NetworkGroupIndex {
            get {
                return (ushort)((this.network - MIN_NETWORK) / 8);
            }
            protected internal set {
                if (value < NUM_RADIO_NETWORK_GROUPS) {
                    this.network = (ushort)(MIN_NETWORK+(value*8)+this.NetworkIndex);
                }
            }
        }

        public bool CorporateIDIsValid(ushort corporateID) {
            return (corporateID <= MAX_CORPORATE_ID);
        }

        public ushort CorporateID {
            get {
                return this.corporate_id;
            }
            protected internal set {
                if (value <= MAX_CORPORATE_ID) {
                    this.corporate_id = value;
                }
            }
        }

        public bool EncryptionSupported {
            get {
                Version version_no_sleeping = new Version(this.Version);
                version_no_sleeping.Major &= FW_VER_MAJOR_MASK;
                return (version_no_sleeping.Number >= 2.5M);
            }
        }

        public bool EncryptionEnabled {
            get {
                return (!String.IsNullOrEmpty(this.EncryptionKey) || this.EncryptionKeyHidden);
            }
        }

        public string EncryptionKey { get; protected internal set; }

        public bool EncryptionKeyHidden { get; protected internal set; }

        public bool EncryptionKeySynced { get; protected internal set; }

        public bool EncryptionKeyValid { get; protected internal set; }

        public bool EncryptionPassphraseIsValid(string passphrase) {
            return (!String.IsNullOrEmpty(passphrase)  &&
                     !passphrase.Contains(" ")         &&
                     !passphrase.Contains("<")         && 
                     !passphrase.Contains(">")         &&
                     (passphrase.Length >= 6)          &&
                     (passphrase.Length <= 16));
        }
        
        /* --- Radio antenna calibration tables --- */
        public bool CalibrationSynced { get; protected internal set; }

        public bool CalibrationValid { get; protected internal set; }

        public abstract bool ShortRangeMode { get; }

        public abstract bool ShortRangeModeSupported { get; }

        /* --- Internal methods and members --- */
        uint address;
        RadioMode mode;

        public abstract CommandStatus ReadSettings();

        public abstract CommandStatus ReadConfiguration();

        public abstract CommandStatus WriteNetworkIndex(byte networkIndex);

        public abstract CommandStatus WriteNetworkGroupIndex(ushort networkGroupIndex);

        public abstract CommandStatus WriteMode(RadioMode mode);

        ushort corporate_id;

        public abstract CommandStatus WriteCorporateID(ushort corporateID);

        public abstract CommandStatus ReadCalibration();

        public abstract CommandStatus ReadEncryptionPassphrase();

        public abstract CommandStatus WriteEncryptionPassphrase(string passphrase, bool writeOnly);

        public abstract CommandStatus ReadStatus();

        public abstract bool RadioModeIsValid(RadioMode mode);
    }
}
