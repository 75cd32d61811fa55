/*
 * Holds the shared rules that derived node classes check before sending write commands: the slave
 * ID range, node name format and checkin interval limits. Identity and capability flags are public
 * to read but only subclasses set them. CheckinIntervalSecondsSupported decides whether
 * CheckinIntervalIsValid allows any value in a seconds range or only the fixed presets, so a
 * subclass must set it before that check gives device-specific answers.
 */
using System;
using System.IO.Ports;

namespace SFCore
{
    public abstract class Node : Device
    {
        #region Constants

        /// <summary>
        /// Slave ID lower bound
        /// </summary>
        public const byte MIN_SLAVE_ID = 1;

        /// <summary>
        /// Slave ID upper bound
        /// </summary>
        public const byte MAX_SLAVE_ID = 240;

        /// <summary>
        /// Checkin time lower bound (seconds)
        /// </summary>
        public const ushort MIN_CHECKIN_INTERVAL = 5;

        /// <summary>
        /// Checkin time upper bound (seconds)
        /// </summary>
        public const ushort MAX_CHECKIN_INTERVAL = 7200;

        #endregion

        #region Enumerations

        /// <summary>
        /// Each member's value is its length in seconds, so a member cast to ushort can be compared
        /// directly with a raw interval. The order of declaration does not affect any check.
        /// </summary>
        public enum CheckinInterval : ushort
        {
            ONE_MINUTE = 60,
            TWO_MINUTES = 120,
            FOUR_MINUTES_THIRTY_SECONDS = 270,
            TEN_MINUTES = 600,
            THIRTY_MINUTES = 1800,
            ONE_HOUR = 3600,
            FIVE_SECONDS = 5,
            FIFTEEN_SECONDS = 15
        };

        #endregion

        #region Events

        public event EventHandler<EventArgs> CheckinCompleted;
        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnCheckinCompleted(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.CheckinCompleted;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Properties

        public byte SlaveID { get; protected set; }
        public string NodeName { get; protected set; }
        public Radio Radio { get; protected set; }

        /// <summary>
        /// Defaults to false, and until a subclass sets it, CheckinIntervalIsValid accepts only the
        /// eight preset values.
        /// </summary>
        public bool CheckinIntervalSecondsSupported { get; protected set; }
        public bool AdaptiveReportingSupported { get; protected set; }
        public bool ExpandedNetworkGroupsSupported{ get; protected set; }
        public bool AllNetworkGroupsSupported{ get; protected set; }
        public bool EncryptionSupported { get; protected set; }

        #endregion

        #region Construction

        public Node()
            : base()
        {
        }

        #endregion

        #region Methods

        public bool SlaveIDIsValid(byte slaveID)
        {
            return ((slaveID >= MIN_SLAVE_ID) && (slaveID <= MAX_SLAVE_ID));
        }

        public bool NodeNameIsValid(string name)
        {
            // Rejects null, empty, any space, or more than 10 characters. For example, "Tank 1"
            // fails because of the space and "Tank_1" passes.
            return ((!string.IsNullOrEmpty(name)) && (!name.Contains(" ")) && (name.Length > 0) && (name.Length <= 10));
        }


        public bool CheckinIntervalIsValid(ushort checkinInterval_sec)
        {
            if (this.CheckinIntervalSecondsSupported)
            {
                // With seconds support, any value from 5 to 7200 inclusive passes, so 900 is
                // accepted even though it is not a preset.
                return ((checkinInterval_sec >= MIN_CHECKIN_INTERVAL) && (checkinInterval_sec <= MAX_CHECKIN_INTERVAL));
            }
            else
            {
                // Without seconds support, only exact preset values pass, so 900 (15 minutes)
                // returns false.
                switch (checkinInterval_sec)
                {
                    case ((ushort)CheckinInterval.FIVE_SECONDS):
                    case ((ushort)CheckinInterval.FIFTEEN_SECONDS):
                    case ((ushort)CheckinInterval.ONE_MINUTE):
                    case ((ushort)CheckinInterval.TWO_MINUTES):
                    case ((ushort)CheckinInterval.FOUR_MINUTES_THIRTY_SECONDS):
                    case ((ushort)CheckinInterval.TEN_MINUTES):
                    case ((ushort)CheckinInterval.THIRTY_MINUTES):
                    case ((ushort)CheckinInterval.ONE_HOUR):
                        return true;
                    default:
                        return false;
                }
            }

        }

        #endregion
    }
}
