using System;

namespace SFCore {
    public class RadioCC1110 : Radio {
        public const sbyte MIN_POWER = -20;
        public const sbyte MAX_POWER =  10;

        sbyte power;

        public override sbyte Power {
            get {
                return this.power;
            }
            protected internal set {
                if ((value >= MIN_POWER) && (value <= MAX_POWER)) {
                    this.power = value;
                }
            }
        }

        public override bool ShortRangeMode {
            get {
                return (this.power == MIN_POWER);
            }
        }

        public sbyte CalibrationFreqOffset { get; protected internal set; }

        /* --- Constructor --- */
        public RadioCC1110(Device parentDevice) {
            this.device         = parentDevice;

            this.Version        = new SFCore.Version();
            this.Status         = RadioStatus.Unknown;
            this.RSSI           = -128;

            this.power          = -5;

            this.Network        = MIN_NETWORK;
            this.CorporateID    = MIN_CORPORATE_ID;
        }

        public override CommandStatus ReadSettings() {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus ReadConfiguration() {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus WriteNetworkIndex(byte networkIndex) {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus WriteNetworkGroupIndex(ushort networkGroupIndex) {
            return CommandStatus.NotSupported;
        }

        public override bool NetworkGroupIndexIsValid(ushort networkGroupIndex) {
            return (networkGroupIndex <= MAX_RADIO_NETWORK_GROUP);
        }

        public override CommandStatus WriteMode(RadioMode mode) {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus WriteCorporateID(ushort corporateID) {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus ReadCalibration() {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus ReadEncryptionPassphrase() {
            return CommandStatus.NotSupported;
        }

        public override CommandStatus WriteEncryptionPassphrase(string passphrase, bool writeOnly) {
            return CommandStatus.NotSupported;
        }
       
        public override CommandStatus ReadStatus() {
            return CommandStatus.NotSupported;
        }

        public override bool RadioModeIsValid(RadioMode mode) {
            return ((mode == RadioMode.Node) ||
                    (mode == RadioMode.Gateway));
        }

        public override bool ShortRangeModeSupported {
            get {
                Version version_no_sleeping = new Version(this.Version);
                version_no_sleeping.Major &= FW_VER_MAJOR_MASK;
                return (version_no_sleeping.Number >= 2.48M);
            }
        }

        Device device;
    }
}
