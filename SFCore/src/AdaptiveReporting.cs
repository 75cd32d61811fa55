/*
 * Reads, turns off and sets a node's fast-reporting monitor through text commands. Each command
 * goes through the parent node, with MonitorParser as the reply handler. Enable packs the change
 * direction into the values it sends: a negative threshold means DECREASE, and the top bit of
 * duration means BOTH. MonitorParser unpacks the same encoding from reply lines back into the
 * properties. Every command returns NotSupported, without sending anything, when the node reports
 * that adaptive reporting is unsupported.
 */
using System;
using System.Globalization;

namespace SFCore
{
    /// <summary>
    /// Sentinel Fast Reporting Settings
    /// </summary>
    public class AdaptiveReporting
    {
        public enum ChangeDirection
        {
            INCREASE = 0,
            DECREASE = 1,
            BOTH = 2
        }
        /// <summary>
        /// Duration uses only the low seven bits (1 to 127 minutes), which leaves the top bit free
        /// to carry the BOTH flag.
        /// </summary>
        public const byte DurationMask = 0x7F; //0111 1111
        public const byte ChangeDirectionBOTHMask = 0x80; //1000 0000

        //parent node
        Node node;

        /// <summary>
        /// Enabled follows the Monitor reply lines, while Active follows the separate Fast
        /// Reporting ON and OFF lines.
        /// </summary>
        public bool Enabled { get; protected internal set; } //User Enabled
        public bool Active { get; protected internal set; } //Node Active - Is In Fast Reporting Mode
        public UInt16 RegisterAddress { get; protected internal set; }
        public byte Duration_min { get; protected internal set; }
        public ChangeDirection Direction { get; protected internal set; }
        public float Threshold { get; protected internal set; }

        #region Initializers
        public AdaptiveReporting(Node parentNode)
        {
            node = parentNode;
        }
        #endregion

        #region Commands
        public CommandStatus ReadSettings()
        {
            if (node.AdaptiveReportingSupported)
            {
                return node.SendCommand(new Command("monitor", 5000, MonitorParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        public CommandStatus Disable()
        {
            if (node.AdaptiveReportingSupported)
            {
                return node.SendCommand(new Command("monitor off", 5000, MonitorParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        public CommandStatus Enable(UInt16 registerAddress, byte duration, ChangeDirection direction, float threshold)
        {
            if (node.AdaptiveReportingSupported)
            {
                // The negated comparison rejects NaN as well as zero and negatives. A duration
                // above 127 is refused because it would collide with the BOTH bit.
                if ((!(threshold > 0)) || (duration <= 0) || (duration > DurationMask))
                {
                    return CommandStatus.InvalidArgument;
                }
                else
                {
                    //apply encodings to duration and threshold
                    if (direction == ChangeDirection.DECREASE)
                    {
                        threshold *= -1;
                    }
                    else if (direction == ChangeDirection.BOTH)
                    {
                        duration = (byte)(duration | ChangeDirectionBOTHMask);
                    }

                    // Example: address 40, duration 10, BOTH and threshold 2.5 give "monitor 40
                    // 138 2.5". With DECREASE instead they give "monitor 40 10 -2.5". Invariant
                    // culture keeps the decimal separator a period whatever the host culture.
                    return node.SendCommand(new Command("monitor " + registerAddress.ToString() + " " + duration.ToString() + " " + threshold.ToString(CultureInfo.InvariantCulture), 5000, MonitorParser, null));
                }
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        #endregion

        #region Command-Line Parsers     

        private void MonitorParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Contains is case-sensitive. "Monitor OFF" must be tested first because those lines
            // also contain "Monitor".
            if (args.Line.Contains("Monitor OFF"))
            {
                this.Enabled = false;
            }
            else if (args.Line.Contains("Monitor"))
            {
                UInt16 registerAddress;
                byte duration;
                float threshold;

                // Expects the address, encoded duration and threshold as the second to fourth
                // space-separated words. If any of them fails to parse, every property is left
                // unchanged.
                if ((arguments.Length >= 4) && (UInt16.TryParse(arguments[1], out registerAddress)) && (byte.TryParse(arguments[2], out duration)) && (float.TryParse(arguments[3], NumberStyles.Float, CultureInfo.InvariantCulture, out threshold)))
                {
                    this.RegisterAddress = registerAddress;
                    this.Duration_min = (byte)(duration & DurationMask);
                    this.Threshold = threshold;

                    // Decoding example: a duration of 138 gives Duration_min 10 and BOTH, and the
                    // threshold is kept as sent. Without the bit, a threshold of -2.5 becomes
                    // DECREASE with Threshold 2.5. A threshold of zero also lands in the DECREASE
                    // branch.
                    if ((duration & ChangeDirectionBOTHMask) != 0)
                    {
                        this.Direction = ChangeDirection.BOTH;
                    }
                    else if (threshold > 0)
                    {
                        this.Direction = ChangeDirection.INCREASE;
                    }
                    else
                    {
                        threshold *= -1;
                        this.Threshold = threshold;
                        this.Direction = ChangeDirection.DECREASE;
                    }

                    this.Enabled = true;
                }
            }            
            else if (args.Line.Contains("Fast Reporting OFF"))
            {
                // Only the Fast Reporting lines set args.Success; the Monitor lines update
                // settings without setting it.
                this.Active = false;
                args.Success = true;
            }
            else if (args.Line.Contains("Fast Reporting ON"))
            {
                this.Active = true;
                args.Success = true;
            }            
        }
        #endregion
    }
}
