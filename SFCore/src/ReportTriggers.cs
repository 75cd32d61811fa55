/*
 * Keeps a local copy of a unit's report-trigger settings and exchanges them with the unit over the
 * Ranger's command channel. Each setter checks its argument, sends one text command and passes the
 * reply lines to a private parser. That parser updates the matching property and marks the command
 * successful. Refresh sends one listing command, and its parser fills every property and rebuilds
 * the Triggers list. ReportTriggersParser watches unsolicited console lines and raises
 * StatusChanged when triggers activate or clear. A second group of methods converts between the
 * unit's tag paths, display strings, live readings and allowed comparators, choosing entries from
 * the Ranger's hardware configuration and bus maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SFCore
{
    /// <summary>
    /// Holds the trigger configuration last reported by the unit. Properties have protected
    /// setters, so they change only through the command parsers, the console-line watcher and
    /// InitState. The defaults set below apply until the first reply arrives.
    /// </summary>
    public class ReportTriggers
    {
        /// <summary>
        /// Used only as the initial capacity of the Triggers list, in the constructor and in
        /// Refresh. The code here does not stop the listing parser from adding more entries than
        /// this.
        /// </summary>
        public const int MAX_NUM_REPORT_TRIGGERS = 4;
        /// <summary>
        /// One hour. This is the starting value of Duration_sec before any listing or duration
        /// reply replaces it.
        /// </summary>
        public const uint DEFAULT_REPORT_TRIGGERS_DURATION_SEC = 3600;
        /// <summary>
        /// Lower bound that SetDuration enforces for a non-zero duration. For example, 4 is
        /// rejected and 5 is sent.
        /// </summary>
        public const uint MIN_REPORT_TRIGGERS_DURATION_SEC = 5;
        /// <summary>
        /// Twelve hours. This is the upper bound for both SetDuration and SetReportInterval, so
        /// neither method sends a value above 43200.
        /// </summary>
        public const uint MAX_REPORT_TRIGGERS_DURATION_SEC = 43200;

        /// <summary>
        /// The only route to the unit. It supplies the hardware flags, the EdgeNode settings, the
        /// Modbus, HART and SDI-12 maps, the live sensor readings and SendCommand.
        /// </summary>
        Ranger ranger;
        /// <summary>
        /// Holds the CSV between ImportTriggers and the later prompt callback in
        /// TriggerImportParser. The text is sent only when the unit asks for it, so it has to
        /// outlive the ImportTriggers call.
        /// </summary>
        string triggersToImport;

        /// <summary>
        /// The list is created before InitState runs, so Triggers is never null, even before the
        /// first Refresh.
        /// </summary>
        public ReportTriggers(Ranger ranger)
        {
            this.ranger = ranger;
            Triggers = new List<Trigger>(MAX_NUM_REPORT_TRIGGERS);
            // Passes false because no handler can be attached to StatusChanged yet.
            InitState(false);
        }

        #region Public members
        /// <summary>
        /// Set from a "Triggers:" line, either in the full listing or in the reply to an enable or
        /// disable command.
        /// </summary>
        public bool Enabled
        {
            get;
            protected set;
        }

        /// <summary>
        /// True after an activation line or an "Active" state in the listing. InitState and a clear
        /// line set it back to false.
        /// </summary>
        public bool State
        {
            get;
            protected set;
        }

        /// <summary>
        /// This is the elapsed time as of StateElapsedLastSynced, not the current time. Every write
        /// in this class updates it together with that stamp, so a caller can add the time since
        /// the stamp to get a current figure.
        /// </summary>
        public TimeSpan StateElapsed
        {
            get;
            protected set;
        }

        public DateTime StateElapsedLastSynced
        {
            get;
            protected set;
        }

        /// <summary>
        /// A read-only alias for State. It has no separate storage.
        /// </summary>
        public bool Active
        {
            get
            {
                return State;
            }
        }

        /// <summary>
        /// Starts at 300 seconds and is replaced by the listing or by the reply to a
        /// report-interval command.
        /// </summary>
        public uint ReportInterval_sec
        {
            get;
            protected set;
        } = 300;

        /// <summary>
        /// Always written together with SensorOnTime_ms. When it is true, SensorOnTime_ms holds -1.
        /// </summary>
        public bool SensorAlwaysOn
        {
            get;
            protected set;
        }

        /// <summary>
        /// Starts at 2000 ms. It becomes -1 when the unit reports "Always On", and otherwise holds
        /// the reported milliseconds.
        /// </summary>
        public int SensorOnTime_ms
        {
            get;
            protected set;
        } = 2000;

        public TRIGGERS_MODE Mode
        {
            get;
            protected set;
        }

        public string ModeString
        {
            get
            {
                return ModeToString(Mode);
            }
        }
        /// <summary>
        /// The text returned here is what SetMode sends, and it matches the labels that both mode
        /// parsers recognise, so the two directions agree. Any enum value other than the two listed
        /// falls back to "Until Cleared".
        /// </summary>
        public static string ModeToString(TRIGGERS_MODE mode)
        {
            switch(mode)
            {
                case TRIGGERS_MODE.UNTIL_CLEARED:
                    return "Until Cleared";

                case TRIGGERS_MODE.DURATION:
                    return "Duration";
            }

            return "Until Cleared";
        }

        /// <summary>
        /// Starts at DEFAULT_REPORT_TRIGGERS_DURATION_SEC, one hour, and is replaced by the listing
        /// or a duration reply.
        /// </summary>
        public uint Duration_sec
        {
            get;
            protected set;
        } = DEFAULT_REPORT_TRIGGERS_DURATION_SEC;

        public TRIGGERS_CONDITION Condition
        {
            get;
            protected set;
        }

        public string ConditionString
        {
            get
            {
                return ConditionToString(Condition);
            }
        }
        /// <summary>
        /// Produces the short names that SetCondition sends. The unit answers with longer phrases,
        /// which TriggerConditionParser and TriggerShowParser translate back. Unknown values give
        /// "Any".
        /// </summary>
        public static string ConditionToString(TRIGGERS_CONDITION condition)
        {
            switch(condition)
            {
                case TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE:
                    return "Any";

                case TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE:
                    return "All";
            }

            return "Any";
        }

        /// <summary>
        /// Refresh replaces this with a new empty list, and TriggerShowParser appends one entry for
        /// each trigger line it can parse. ClearTriggers and ImportTriggers do not change it.
        /// </summary>
        public List<Trigger> Triggers
        {
            get;
            protected set;
        }

        /// <summary>
        /// Builds the choices offered for a trigger from the hardware configuration. A 3V unit
        /// offers only PRESS1 readings. Otherwise, for each DIN the flow and frequency/state
        /// entries replace each other depending on whether flow is enabled. "None" is always first.
        /// </summary>
        public string[] TriggerStringList()
        {
            // Checked first, so a 3V unit returns its fixed five entries and none of the card or
            // DIN flow flags are consulted.
            if (ranger.HWConfigIs3V)
            {
                return new string[]
                {
                    "None",
                    "PRESS1",
                    "PRESS1 Minimum",
                    "PRESS1 Maximum",
                    "PRESS1 Average"
                };
            }

            // Every list built here starts with "None". The DIN1 and DIN2 blocks that follow add
            // two flow entries or three state/frequency entries each.
            List<string> triggers = new List<string>(new string[]
            {
                "None"
            });

            // Worked example: with DIN1 flow on, DIN2 flow off and no extra cards, the result is
            // None, DIN1 Inst. Flow Rate, DIN1 Avg. Flow Rate, DIN2 State, DIN2 Inst. Frequency,
            // DIN2 Avg. Frequency, DOUT1 State and AIN1, which is eight entries.
            if (ranger.EdgeNode.DIN1FlowEnabled)
            {
                triggers.AddRange(new string[]
                {
                    "DIN1 Inst. Flow Rate",
                    "DIN1 Avg. Flow Rate",
                });
            }
            else
            {
                triggers.AddRange(new string[]
                {
                    "DIN1 State",
                    "DIN1 Inst. Frequency",
                    "DIN1 Avg. Frequency",
                });
            }

            if (ranger.EdgeNode.DIN2FlowEnabled)
            {
                triggers.AddRange(new string[]
                {
                    "DIN2 Inst. Flow Rate",
                    "DIN2 Avg. Flow Rate",
                });
            }
            else
            {
                triggers.AddRange(new string[]
                {
                    "DIN2 State",
                    "DIN2 Inst. Frequency",
                    "DIN2 Avg. Frequency",
                });
            }

            // DOUT1 State and AIN1 are added on every unit that is not 3V, whatever cards are
            // fitted.
            triggers.AddRange(new string[]
            {
                "DOUT1 State",
                "AIN1",
            });
            
            // DIN3 exists on an A2 card, a HART card or a DIN mount, but AIN2/AIN3 exist only on
            // an A2 card or a DIN mount.
            if (ranger.HWConfigHasA2Card
                || ranger.HWConfigHasHARTCard
                || ranger.HWConfigHasDINMount)
            {
                // The DIN3 choice works like DIN1 and DIN2: two flow entries when flow is enabled,
                // otherwise three state and frequency entries.
                if (ranger.EdgeNode.DIN3FlowEnabled)
                {
                    triggers.AddRange(new string[]
                    {
                        "DIN3 Inst. Flow Rate",
                        "DIN3 Avg. Flow Rate",
                    });
                }
                else
                {
                    triggers.AddRange(new string[]
                    {
                        "DIN3 State",
                        "DIN3 Inst. Frequency",
                        "DIN3 Avg. Frequency",
                    });
                }
                
                if (ranger.HWConfigHasA2Card
                    || ranger.HWConfigHasDINMount)
                {
                    triggers.AddRange(new string[]
                    {
                        "AIN2",
                        "AIN3"
                    });
                }
            }
            
            // Only one bus family is listed. RS485 or a DIN mount takes precedence over HART, then
            // SDI-12, then RTD. The reverse mappings follow the same order, so they stay
            // symmetric.
            if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
            {
                // Each configured Modbus entry becomes "Slave" plus its slave ID, a slash and its
                // name. For example, slave 3 with the name "Flow" gives "Slave3/Flow". The same
                // text serves as both display string and tag path in the two mapping methods
                // below.
                foreach (var entry in ranger.Modbus.MapEntries)
                {
                    triggers.Add("Slave" + entry.SlaveID.ToString() + "/" + entry.Name);
                }
            }
            else if (ranger.HWConfigHasHARTCard)
            {
                // HART addresses 0 to 15 are scanned. Only active devices contribute their five
                // variables.
                for (int i = 0; i < 16; i++)
                {
                    // Only devices reported active are listed. With devices active at addresses 0
                    // and 2, this adds ten entries, five for each.
                    if (ranger.HART.DeviceIsActive(i))
                    {
                        triggers.Add("HART" + i.ToString() + "/Loop Current");
                        triggers.Add("HART" + i.ToString() + "/Primary Variable");
                        triggers.Add("HART" + i.ToString() + "/Secondary Variable");
                        triggers.Add("HART" + i.ToString() + "/Tertiary Variable");
                        triggers.Add("HART" + i.ToString() + "/Quaternary Variable");
                    }
                }
            }
            else if (ranger.HWConfigHasSDI12Card)
            {
                foreach (var entry in ranger.SDI12.MapEntries)
                {
                    // SDI-12 entries are named "Sensor" plus the sensor address, a slash and the
                    // entry name. That is the same form the mapping and value methods rebuild to
                    // match against.
                    triggers.Add("Sensor" + entry.SensorAddress.ToString() + "/" + entry.Name);
                }
            }
            else if (ranger.HWConfigHasRTDCard)
            {
                // The RTD card adds three fixed entries. Their tag paths are the DevRTD cases in
                // the mapping methods.
                triggers.AddRange(new string[]
                {
                    "RTD Temperature (°C)",
                    "RTD Temperature (°F)",
                    "RTD Fault"
                });
            }

            // Returned in insertion order: "None", the on-board inputs, the DIN3 and AIN2/AIN3
            // extras, then at most one bus family.
            return triggers.ToArray();
        }

        /// <summary>
        /// Maps a tag path from the unit to its display string. Bus tags use the same text for
        /// both, so they are returned unchanged once they are found among the configured entries.
        /// Anything unknown becomes "None".
        /// </summary>
        public string TagPathToTriggerString(string tagPath)
        {
            // The fixed cases apply whatever the hardware. Only the default branch consults the
            // card flags and bus maps, so a fixed tag path maps to its display string even on a
            // unit that lacks that input.
            switch(tagPath)
            {
                case "Temperature":
                    return "Temperature";
                case "Battery":
                    return "Battery Voltage";
                case "Modem/RSRP":
                    return "Modem RSRP";
                case "Dev1/DIN1":
                    return "DIN1 State";
                case "Dev1/DIN1 Instantaneous Frequency":
                    return "DIN1 Inst. Frequency";
                case "Dev1/DIN1 Average Frequency":
                    return "DIN1 Avg. Frequency";
                case "Dev1/DIN1 Instantaneous Flow Rate":
                    return "DIN1 Inst. Flow Rate";
                case "Dev1/DIN1 Average Flow Rate":
                    return "DIN1 Avg. Flow Rate";
                case "Dev1/DIN2":
                    return "DIN2 State";
                case "Dev1/DIN2 Instantaneous Frequency":
                    return "DIN2 Inst. Frequency";
                case "Dev1/DIN2 Average Frequency":
                    return "DIN2 Avg. Frequency";
                case "Dev1/DIN2 Instantaneous Flow Rate":
                    return "DIN2 Inst. Flow Rate";
                case "Dev1/DIN2 Average Flow Rate":
                    return "DIN2 Avg. Flow Rate";
                case "Dev1/DOUT1":
                    return "DOUT1 State";
                case "Dev1/AIN1":
                    return "AIN1";
                case "Dev1/PRESS1":
                    return "PRESS1";
                case "Dev1/PRESS1 Minimum":
                    return "PRESS1 Minimum";
                case "Dev1/PRESS1 Maximum":
                    return "PRESS1 Maximum";
                case "Dev1/PRESS1 Average":
                    return "PRESS1 Average";
                // DIN3 may be reported under either the A2 or the HART device prefix. Both map to
                // one display string.
                case "DevA2/DIN3":
                case "DevHART/DIN3":
                    return "DIN3 State";
                case "DevA2/DIN3 Instantaneous Frequency":
                case "DevHART/DIN3 Instantaneous Frequency":
                    return "DIN3 Inst. Frequency";
                case "DevA2/DIN3 Average Frequency":
                case "DevHART/DIN3 Average Frequency":
                    return "DIN3 Avg. Frequency";
                case "DevA2/DIN3 Instantaneous Flow Rate":
                case "DevHART/DIN3 Instantaneous Flow Rate":
                    return "DIN3 Inst. Flow Rate";
                case "DevA2/DIN3 Average Flow Rate":
                case "DevHART/DIN3 Average Flow Rate":
                    return "DIN3 Avg. Flow Rate";
                case "DevA2/AIN2":
                    return "AIN2";
                case "DevA2/AIN3":
                    return "AIN3";
                case "DevRTD/DegC":
                    return "RTD Temperature (°C)";
                case "DevRTD/DegF":
                    return "RTD Temperature (°F)";
                case "DevRTD/Fault":
                    return "RTD Fault";
                default:
                    // The card tests run in the same order as in TriggerStringList. A bus tag that
                    // is no longer among the configured entries, for example after a Modbus map
                    // change, falls through to "None".
                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                    {
                        foreach (var entry in ranger.Modbus.MapEntries)
                        {
                            string tagString = "Slave" + entry.SlaveID.ToString() + "/" + entry.Name; ;
                            if (tagString == tagPath)
                            {
                                return tagString;
                            }
                        }
                    }
                    else if (ranger.HWConfigHasHARTCard)
                    {
                        // All sixteen addresses are rebuilt and compared without checking whether
                        // a device is active, so a HART tag path maps back even while its device
                        // is absent.
                        for (int i = 0; i < 16; i++)
                        {
                            string[] strings = new string[]
                            {
                                "HART" + i.ToString() + "/Loop Current",
                                "HART" + i.ToString() + "/Primary Variable",
                                "HART" + i.ToString() + "/Secondary Variable",
                                "HART" + i.ToString() + "/Tertiary Variable",
                                "HART" + i.ToString() + "/Quaternary Variable"
                            };
                            foreach (var tagString in strings)
                            {
                                if (tagString == tagPath)
                                {
                                    return tagString;
                                }
                            }
                        }
                    }
                    else if (ranger.HWConfigHasSDI12Card)
                    {
                        // A match is rebuilt from each SDI-12 map entry and returned unchanged,
                        // because tag path and display string are the same text.
                        foreach (var entry in ranger.SDI12.MapEntries)
                        {
                            string tagString = "Sensor" + entry.SensorAddress.ToString() + "/" + entry.Name;
                            if (tagString == tagPath)
                            {
                                return tagString;
                            }
                        }
                    }
                    return "None";
            }
        }

        /// <summary>
        /// Inverse of TagPathToTriggerString. "None" and unknown strings give an empty path.
        /// </summary>
        public string TriggerStringToTagPath(string triggerString)
        {
            // Used when sending or exporting triggers. An empty string means no tag, both for
            // "None" and for anything not recognised.
            switch (triggerString)
            {
                case "None":
                    return string.Empty;
                case "Temperature":
                    return "Temperature";
                case "Battery Voltage":
                    return "Battery";
                case "Modem RSRP":
                    return "Modem/RSRP";
                case "DIN1 State":
                    return "Dev1/DIN1";
                case "DIN1 Inst. Frequency":
                    return "Dev1/DIN1 Instantaneous Frequency";
                case "DIN1 Avg. Frequency":
                    return "Dev1/DIN1 Average Frequency";
                case "DIN1 Inst. Flow Rate":
                    return "Dev1/DIN1 Instantaneous Flow Rate";
                case "DIN1 Avg. Flow Rate":
                    return "Dev1/DIN1 Average Flow Rate";
                case "DIN2 State":
                    return "Dev1/DIN2";
                case "DIN2 Inst. Frequency":
                    return "Dev1/DIN2 Instantaneous Frequency";
                case "DIN2 Avg. Frequency":
                    return "Dev1/DIN2 Average Frequency";
                case "DIN2 Inst. Flow Rate":
                    return "Dev1/DIN2 Instantaneous Flow Rate";
                case "DIN2 Avg. Flow Rate":
                    return "Dev1/DIN2 Average Flow Rate";
                case "DOUT1 State":
                    return "Dev1/DOUT1";
                case "AIN1":
                    return "Dev1/AIN1";
                case "PRESS1":
                    return "Dev1/PRESS1";
                case "PRESS1 Minimum":
                    return "Dev1/PRESS1 Minimum";
                case "PRESS1 Maximum":
                    return "Dev1/PRESS1 Maximum";
                case "PRESS1 Average":
                    return "Dev1/PRESS1 Average";
                case "DIN3 State":
                    // The reverse direction has to pick one prefix, so the HART prefix is used
                    // only when a HART card is fitted.
                    if (!ranger.HWConfigHasHARTCard)
                    {
                        return "DevA2/DIN3";
                    }
                    else
                    {
                        return "DevHART/DIN3";
                    }
                case "DIN3 Inst. Frequency":
                    if (!ranger.HWConfigHasHARTCard)
                    {
                        return "DevA2/DIN3 Instantaneous Frequency";
                    }
                    else
                    {
                        return "DevHART/DIN3 Instantaneous Frequency";
                    }
                case "DIN3 Avg. Frequency":
                    if (!ranger.HWConfigHasHARTCard)
                    {
                        return "DevA2/DIN3 Average Frequency";
                    }
                    else
                    {
                        return "DevHART/DIN3 Average Frequency";
                    }
                case "DIN3 Inst. Flow Rate":
                    if (!ranger.HWConfigHasHARTCard)
                    {
                        return "DevA2/DIN3 Instantaneous Flow Rate";
                    }
                    else
                    {
                        return "DevHART/DIN3 Instantaneous Flow Rate";
                    }
                case "DIN3 Avg. Flow Rate":
                    if (!ranger.HWConfigHasHARTCard)
                    {
                        return "DevA2/DIN3 Average Flow Rate";
                    }
                    else
                    {
                        return "DevHART/DIN3 Average Flow Rate";
                    }
                // AIN2 and AIN3 always map to the A2 device prefix, whichever card is fitted.
                case "AIN2":
                    return "DevA2/AIN2";
                case "AIN3":
                    return "DevA2/AIN3";
                case "RTD Temperature (°C)":
                    return "DevRTD/DegC";
                case "RTD Temperature (°F)":
                    return "DevRTD/DegF";
                case "RTD Fault":
                    return "DevRTD/Fault";
                default:
                    // Mirrors the default branch of TagPathToTriggerString. Bus strings come back
                    // unchanged only if they match a configured entry. For example, "Slave3/Flow"
                    // returns "Slave3/Flow" while that entry exists, and an empty string
                    // otherwise.
                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                    {
                        foreach (var entry in ranger.Modbus.MapEntries)
                        {
                            string tagPath = "Slave" + entry.SlaveID.ToString() + "/" + entry.Name; ;
                            if (tagPath == triggerString)
                            {
                                return tagPath;
                            }
                        }
                    }
                    else if (ranger.HWConfigHasHARTCard)
                    {
                        // All sixteen HART addresses are accepted here, as in the forward mapping,
                        // whether or not a device is active.
                        for (int i = 0; i < 16; i++)
                        {
                            string[] strings = new string[]
                            {
                                "HART" + i.ToString() + "/Loop Current",
                                "HART" + i.ToString() + "/Primary Variable",
                                "HART" + i.ToString() + "/Secondary Variable",
                                "HART" + i.ToString() + "/Tertiary Variable",
                                "HART" + i.ToString() + "/Quaternary Variable"
                            };
                            foreach(var tagPath in strings)
                            {
                                if (tagPath == triggerString)
                                {
                                    return tagPath;
                                }
                            }
                        }
                    }
                    else if (ranger.HWConfigHasSDI12Card)
                    {
                        foreach (var entry in ranger.SDI12.MapEntries)
                        {
                            string tagPath = "Sensor" + entry.SensorAddress.ToString() + "/" + entry.Name;
                            if (tagPath == triggerString)
                            {
                                return tagPath;
                            }
                        }
                    }
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the current reading as text for display. "None", unknown strings and missing bus
        /// metrics give an empty string.
        /// </summary>
        public string TriggerStringValue(string triggerString)
        {
            // Fixed inputs are read straight from ranger.Sensor or ranger.RTD using the indexes
            // below. Bus values are found through the configured map entries and their metrics.
            switch (triggerString)
            {
                case "None":
                    return "";
                case "Temperature":
                    return ranger.Sensor.ReportedTemperature_degC.ToString();
                case "Battery Voltage":
                    return ranger.Sensor.ReportedBatteryVoltage_V.ToString();
                case "Modem RSRP":
                    return ranger.Sensor.ReportedRSRP_dBm.ToString();
                case "DIN1 State":
                    // Boolean inputs are shown as "1" or "0", which suits the single "="
                    // comparator that TriggerStringComparatorList offers for them.
                    return ranger.Sensor.DIN[0].State ? "1" : "0";
                case "DIN1 Inst. Frequency":
                    return ranger.Sensor.DIN[0].InstantaneousFrequency.ToString();
                case "DIN1 Avg. Frequency":
                    return ranger.Sensor.DIN[0].AverageFrequency.ToString();
                case "DIN1 Inst. Flow Rate":
                    return ranger.Sensor.DIN[0].InstantaneousFlowRate.ToString();
                case "DIN1 Avg. Flow Rate":
                    return ranger.Sensor.DIN[0].AverageFlowRate.ToString();
                case "DIN2 State":
                    return ranger.Sensor.DIN[1].State ? "1" : "0";
                case "DIN2 Inst. Frequency":
                    return ranger.Sensor.DIN[1].InstantaneousFrequency.ToString();
                case "DIN2 Avg. Frequency":
                    return ranger.Sensor.DIN[1].AverageFrequency.ToString();
                case "DIN2 Inst. Flow Rate":
                    return ranger.Sensor.DIN[1].InstantaneousFlowRate.ToString();
                case "DIN2 Avg. Flow Rate":
                    return ranger.Sensor.DIN[1].AverageFlowRate.ToString();
                case "DOUT1 State":
                    return ranger.Sensor.DOUT[0].State ? "1" : "0";
                case "AIN1":
                // PRESS1 and AIN1 both read AIN[0]. They are alternative names for the same input,
                // depending on the hardware configuration.
                case "PRESS1":
                    return ranger.Sensor.AIN[0].Scaled.ToString();
                case "PRESS1 Minimum":
                    return ranger.Sensor.AIN[0].ScaledMinimum.ToString();
                case "PRESS1 Maximum":
                    return ranger.Sensor.AIN[0].ScaledMaximum.ToString();
                case "PRESS1 Average":
                    return ranger.Sensor.AIN[0].ScaledAverage.ToString();
                // DIN3 reads the third DIN slot, index 2, just as DIN1 and DIN2 read indexes 0 and
                // 1.
                case "DIN3 State":
                    return ranger.Sensor.DIN[2].State ? "1" : "0";
                case "DIN3 Inst. Frequency":
                    return ranger.Sensor.DIN[2].InstantaneousFrequency.ToString();
                case "DIN3 Avg. Frequency":
                    return ranger.Sensor.DIN[2].AverageFrequency.ToString();
                case "DIN3 Inst. Flow Rate":
                    return ranger.Sensor.DIN[2].InstantaneousFlowRate.ToString();
                case "DIN3 Avg. Flow Rate":
                    return ranger.Sensor.DIN[2].AverageFlowRate.ToString();
                // AIN2 and AIN3 read AIN slots 1 and 2 and show only the scaled value, without the
                // minimum, maximum or average that PRESS1 offers.
                case "AIN2":
                    return ranger.Sensor.AIN[1].Scaled.ToString();
                case "AIN3":
                    return ranger.Sensor.AIN[2].Scaled.ToString();
                case "RTD Temperature (°C)":
                    // Prints up to six decimals and drops trailing zeros. For example, 21.5 prints
                    // as "21.5".
                    return ranger.RTD.Temperature_degC.ToString("0.######");
                case "RTD Temperature (°F)":
                    // Uses the same six-decimal format as the Celsius reading.
                    return ranger.RTD.Temperature_degF.ToString("0.######");
                case "RTD Fault":
                    return ranger.RTD.Fault ? "1" : "0";
                default:
                    // The same card order as the other mappings decides which bus family is
                    // searched. Only one family is ever consulted for a given unit.
                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                    {
                        foreach (var entry in ranger.Modbus.MapEntries)
                        {
                            string tagString = "Slave" + entry.SlaveID.ToString() + "/" + entry.Name;
                            if (tagString == triggerString)
                            {
                                // The Modbus value is looked up by OPC item path, while the SDI-12
                                // value below is looked up by name only.
                                var metric = ranger.Modbus.Metrics.Find(i => 
                                    i.opcItemPath == entry.opcItemPath
                                );
                                // If an entry matches but has no metric yet, the loop goes on
                                // through the remaining entries. Unless another one matches, the
                                // method ends with the empty string below.
                                if (metric != null)
                                {
                                    return metric.value.ToString();
                                }
                            }
                        }
                    }
                    else if (ranger.HWConfigHasHARTCard)
                    {
                        // This branch tests whether the device object exists, not whether the
                        // device is active. The slot is returned without calling ToString.
                        for (int i = 0; i < 16; i++)
                        {
                            if (ranger.HART.Devices[i] != null)
                            {
                                if (triggerString == "HART" + i.ToString() + "/Loop Current")
                                {
                                    // HART variables are read from fixed metric slots: loop
                                    // current 5, then PV/SV/TV/QV at 6, 8, 10 and 12. A device
                                    // that is absent falls through to the empty result.
                                    return ranger.HART.Devices[i].Metrics[5].value;
                                }
                                else if (triggerString == "HART" + i.ToString() + "/Primary Variable")
                                {
                                    return ranger.HART.Devices[i].Metrics[6].value;
                                }
                                else if (triggerString == "HART" + i.ToString() + "/Secondary Variable")
                                {
                                    return ranger.HART.Devices[i].Metrics[8].value;
                                }
                                else if (triggerString == "HART" + i.ToString() + "/Tertiary Variable")
                                {
                                    return ranger.HART.Devices[i].Metrics[10].value;
                                }
                                else if (triggerString == "HART" + i.ToString() + "/Quaternary Variable")
                                {
                                    return ranger.HART.Devices[i].Metrics[12].value;
                                }
                            }
                        }
                    }
                    else if (ranger.HWConfigHasSDI12Card)
                    {
                        foreach (var entry in ranger.SDI12.MapEntries)
                        {
                            string tagString = "Sensor" + entry.SensorAddress.ToString() + "/" + entry.Name;
                            if (tagString == triggerString)
                            {
                                // Matching uses only the entry name, so when two sensor addresses
                                // share a name, Find yields the first metric with that name.
                                var metric = ranger.SDI12.Metrics.Find(i =>
                                    i.name == entry.Name
                                );
                                if (metric != null)
                                {
                                    return metric.value.ToString();
                                }
                            }
                        }
                    }
                    // Reached for "None", unknown strings, bus strings with no matching entry and
                    // entries whose metric is missing.
                    return "";
            }
        }

        /// <summary>
        /// State and fault inputs compare only with "=", while analog readings compare only with
        /// "&gt;" and "&lt;". HART and SDI-12 variables also get just "&gt;" and "&lt;". Modbus and
        /// other unlisted strings get all three.
        /// </summary>
        public string[] TriggerStringComparatorList(string triggerString)
        {
            // Worked examples: "DIN1 State" gives only "=", "AIN2" gives ">" and "<", and a Modbus
            // string such as "Slave3/Flow" falls to the default branch and gets all three.
            switch (triggerString)
            {
                case "Temperature":
                case "Battery Voltage":
                case "Modem RSRP":
                case "DIN1 Inst. Frequency":
                case "DIN1 Avg. Frequency":
                case "DIN1 Inst. Flow Rate":
                case "DIN1 Avg. Flow Rate":
                case "DIN2 Inst. Frequency":
                case "DIN2 Avg. Frequency":
                case "DIN2 Inst. Flow Rate":
                case "DIN2 Avg. Flow Rate":
                case "AIN1":
                case "PRESS1":
                case "PRESS1 Minimum":
                case "PRESS1 Maximum":
                case "PRESS1 Average":
                case "DIN3 Inst. Frequency":
                case "DIN3 Avg. Frequency":
                case "DIN3 Inst. Flow Rate":
                case "DIN3 Avg. Flow Rate":
                case "AIN2":
                case "AIN3":
                case "RTD Temperature (°C)":
                case "RTD Temperature (°F)":
                    return new string[]
                    {
                        ">",
                        "<",
                    };
                case "DIN1 State":
                case "DIN2 State":
                case "DOUT1 State":
                case "DIN3 State":
                case "RTD Fault":
                    return new string[]
                    {
                        "=",
                    };
                default:
                    // The prefix test depends on the card flag, so a string beginning "HART" on a
                    // unit with no HART card falls into the else branch and gets all three
                    // comparators.
                    if ((ranger.HWConfigHasHARTCard && (triggerString.StartsWith("HART")))
                        || (ranger.HWConfigHasSDI12Card && (triggerString.StartsWith("Sensor"))))
                    {
                        return new string[]
                        {
                            ">",
                            "<"
                        };
                    }
                    else
                    {
                        return new string[]
                        {
                            ">",
                            "<",
                            "="
                        };
                    }
            }
        }

        /// <summary>
        /// Maps the enum to the symbol shown in comparator lists and accepted by Trigger.Parse.
        /// </summary>
        public string TriggerComparatorToString(Trigger.TRIGGER_COMPARATOR comparator)
        {
            switch (comparator)
            {
                case Trigger.TRIGGER_COMPARATOR.GREATER_THAN:
                    return ">";
                case Trigger.TRIGGER_COMPARATOR.LESS_THAN:
                    return "<";
                case Trigger.TRIGGER_COMPARATOR.EQUAL_TO:
                    return "=";
            }

            // An unknown comparator falls back to ">". StringToTriggerComparator does the same in
            // reverse.
            return ">";
        }
        /// <summary>
        /// Unlike Trigger.Parse, which rejects an unknown symbol, this falls back to GREATER_THAN,
        /// so it never fails. For example, "?" gives GREATER_THAN.
        /// </summary>
        public Trigger.TRIGGER_COMPARATOR StringToTriggerComparator(string comparator)
        {
            switch (comparator)
            {
                case ">":
                    return Trigger.TRIGGER_COMPARATOR.GREATER_THAN;
                case "<":
                    return Trigger.TRIGGER_COMPARATOR.LESS_THAN;
                case "=":
                    return Trigger.TRIGGER_COMPARATOR.EQUAL_TO;
            }

            return Trigger.TRIGGER_COMPARATOR.GREATER_THAN;
        }

        /// <summary>
        /// True when the unit's firmware version compares equal to or above the version built here.
        /// It relies on Ranger.Version.CompareTo for the ordering.
        /// </summary>
        public bool Supported
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 9, 26)) >= 0;
            }
        }

        /// <summary>
        /// Raised by ReportTriggersParser on activation or clearing, and by InitState when asked
        /// to. A Refresh that changes State does not raise it.
        /// </summary>
        public event EventHandler<EventArgs> StatusChanged;
        #endregion // Public members

        #region Internal
        /// <summary>
        /// Resets to the inactive state with zero elapsed time. Events are raised only on request,
        /// so the constructor can call this before any handler is attached.
        /// </summary>
        protected internal void InitState(bool sendEvents)
        {
            // Clears only the activation state and its timer. Enabled, the settings and the
            // Triggers list are left as they are.
            State = false;
            StateElapsed = new TimeSpan(0);
            StateElapsedLastSynced = DateTime.Now;
            if (sendEvents)
            {
                StatusChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Watches unsolicited console lines. Activation and clearing both restart the elapsed
        /// timer from zero and raise StatusChanged.
        /// </summary>
        internal void ReportTriggersParser(object sender, CommandLineEventArgs args)
        {
            // Contains is used rather than StartsWith, so the message is recognised even with text
            // before it. A line matching neither message changes nothing.
            if (args.Line.Contains("tp_triggers: Report Trigger Activated!"))
            {
                State = true;
                StateElapsed = new TimeSpan(0);
                StateElapsedLastSynced = DateTime.Now;

                StatusChanged?.Invoke(this, new EventArgs());
            }
            else if (args.Line.Contains("tp_triggers: Report Triggers Cleared!"))
            {
                State = false;
                StateElapsed = new TimeSpan(0);
                StateElapsedLastSynced = DateTime.Now;

                StatusChanged?.Invoke(this, new EventArgs());
            }
        }
        #endregion // Internal

        #region API
        /// <summary>
        /// Sends one listing command with a five-second timeout. The result is whatever SendCommand
        /// reports for the exchange, while the properties are updated line by line by
        /// TriggerShowParser.
        /// </summary>
        public CommandStatus Refresh()
        {
            // The list is replaced before the command is sent, so entries from an earlier listing
            // never mix with the new ones. If the command fails, the list stays empty.
            Triggers = new List<Trigger>(MAX_NUM_REPORT_TRIGGERS);

            return this.ranger.SendCommand(
                new Command("trigger show", 5000, TriggerShowParser)
            );
        }
        /// <summary>
        /// Each reply line is routed by its label. The "Trigger " test with a trailing space is
        /// checked last and cannot match the "Triggers ..." labels, so only per-trigger entry lines
        /// reach it.
        /// </summary>
        private void TriggerShowParser(object sender, CommandLineEventArgs args)
        {
            // Most status lines are split on ':'. A line with no colon can only be the end marker,
            // which is the sole place the listing reports success.
            var split = args.Line.Split(':');
            if(split.Length >= 2)
            {
                if (args.Line.StartsWith("Triggers:"))
                {
                    // Any value other than exactly "Enabled" counts as disabled.
                    Enabled = (split[1].Trim() == "Enabled");
                }
                else if (args.Line.StartsWith("Triggers State:"))
                {
                    // Any state text other than exactly "Active" sets State to false. The
                    // elapsed-time line is handled separately, and no StatusChanged event is
                    // raised here.
                    State = (split[1].Trim() == "Active");
                }
                else if (args.Line.Contains("Triggers State Elapsed:"))
                {
                    try
                    {
                        // Takes everything after the label, not split[1]. An elapsed time such as
                        // "01:02:03" contains colons of its own and would be cut at the first one.
                        // A value that fails to parse keeps the previous elapsed time and its sync
                        // stamp.
                        StateElapsed = TimeSpan.Parse(args.Line.Replace("Triggers State Elapsed:", "").Trim());
                        // Stamped only after a successful parse, so elapsed time plus (now -
                        // stamp) stays consistent.
                        StateElapsedLastSynced = DateTime.Now;
                    }
                    catch { }
                }
                else if (args.Line.Contains("Triggers Report Interval:"))
                {
                    try
                    {
                        // For a line such as "Triggers Report Interval: 300 sec", split[1] is "
                        // 300 sec", which becomes 300. A value that fails to parse leaves the
                        // previous interval in place.
                        ReportInterval_sec = uint.Parse(split[1].Replace("sec", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("Triggers Sensor On Time:"))
                {
                    try
                    {
                        string timeStr = split[1].Trim();
                        if (timeStr == "Always On")
                        {
                            SensorAlwaysOn = true;
                            // -1 stands for "always on". This is the same value SetSensorAlwaysOn
                            // sends to the unit.
                            SensorOnTime_ms = -1;
                        }
                        else
                        {
                            SensorAlwaysOn = false;
                            // Reads a value like "2000 msec" as 2000. A value that fails to parse
                            // leaves both properties as they were.
                            SensorOnTime_ms = int.Parse(timeStr.Replace("msec", "").Trim());
                        }
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("Triggers Mode:"))
                {
                    switch (split[1].Trim())
                    {
                        case "Until Cleared":
                            Mode = TRIGGERS_MODE.UNTIL_CLEARED;
                            break;
                        case "Duration":
                            Mode = TRIGGERS_MODE.DURATION;
                            break;
                        default:
                            // An unrecognised mode is treated as Until Cleared, matching
                            // ModeToString's fallback.
                            Mode = TRIGGERS_MODE.UNTIL_CLEARED;
                            break;
                    }
                }
                else if (args.Line.StartsWith("Triggers Duration:"))
                {
                    try
                    {
                        // For example, " 3600 sec" reads as 3600. A failed parse keeps the
                        // previous duration.
                        Duration_sec = uint.Parse(split[1].Replace("sec", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("Triggers Condition:"))
                {
                    // The unit's long phrases are mapped here in the same way as in
                    // TriggerConditionParser, with Any as the fallback.
                    switch (split[1].Trim())
                    {
                        case "Any Triggers Active":
                            Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE;
                            break;
                        case "All Triggers Active":
                            Condition = TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE;
                            break;
                        default:
                            Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE;
                            break;
                    }
                }
                else if (args.Line.StartsWith("Trigger "))
                {
                    try
                    {
                        // For a line such as "Trigger 1: *Dev1/AIN1, >, 4.5", the text passed on
                        // is " *Dev1/AIN1, >, 4.5". That parses to an active trigger on Dev1/AIN1
                        // with GREATER_THAN and 4.5.
                        Trigger trigger = new Trigger();
                        // Only the text after the first ':' is passed on, so the leading "Trigger
                        // N" label is dropped. A line that fails to parse is skipped and never
                        // stops the listing.
                        if (trigger.Parse(args.Line.Substring(args.Line.IndexOf(':') + 1)))
                        {
                            Triggers.Add(trigger);
                        }
                    }
                    catch { }
                }
            }
            else if (args.Line.StartsWith("End of Report Triggers"))
            {
                // Without this line the handler never marks the listing successful, even when
                // every other line was parsed.
                args.Success = true;
            }
        }

        /// <summary>
        /// Enable and disable share one reply parser. Enabled then reflects what the unit reports,
        /// not what was requested.
        /// </summary>
        public CommandStatus SetEnabled(bool enabled)
        {
            return this.ranger.SendCommand(
                new Command("trigger " + (enabled ? "enable" : "disable"), 5000, TriggerEnableParser)
            );
        }
        /// <summary>
        /// Asks the unit to restore its default enable setting. The reply is read by the same
        /// parser as SetEnabled.
        /// </summary>
        public CommandStatus SetEnabledFactoryDefault()
        {
            return this.ranger.SendCommand(
                new Command("trigger enable factory_reset", 5000, TriggerEnableParser)
            );
        }
        /// <summary>
        /// Success is set on the first "Triggers:" line, whatever value it carries.
        /// </summary>
        private void TriggerEnableParser(object sender, CommandLineEventArgs args)
        {
            var split = args.Line.Split(':');
            if (split.Length >= 2)
            {
                if (args.Line.StartsWith("Triggers:"))
                {
                    Enabled = (split[1].Trim() == "Enabled");

                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Zero means restore the unit's default. Otherwise the value must lie between the
        /// EdgeNode's minimum report interval and MAX_REPORT_TRIGGERS_DURATION_SEC (43200 s, 12 h).
        /// </summary>
        public CommandStatus SetReportInterval(uint interval_sec)
        {
            if (interval_sec == 0)
            {
                return SetReportIntervalFactoryDefault();
            }

            // The lower bound comes from the EdgeNode, not from a constant here. With a minimum of
            // 60, for example, 30 is rejected, 600 is sent and 50000 exceeds 43200 and is
            // rejected.
            if (interval_sec >= ranger.EdgeNode.MinReportInterval_sec &&
                interval_sec <= MAX_REPORT_TRIGGERS_DURATION_SEC)
            {
                return this.ranger.SendCommand(
                    new Command("trigger report interval " + interval_sec.ToString(), 5000, TriggerReportIntervalParser)
                );
            }

            return CommandStatus.InvalidArgument;
        }
        public CommandStatus SetReportIntervalFactoryDefault()
        {
            return this.ranger.SendCommand(
                new Command("trigger report interval factory_reset", 5000, TriggerReportIntervalParser)
            );
        }
        /// <summary>
        /// Success is set only after the number parses. An unreadable reply leaves the command
        /// unmarked and ReportInterval_sec unchanged.
        /// </summary>
        private void TriggerReportIntervalParser(object sender, CommandLineEventArgs args)
        {
            var split = args.Line.Split(':');
            if (split.Length >= 2)
            {
                if (args.Line.Contains("Triggers Report Interval:"))
                {
                    try
                    {
                        ReportInterval_sec = uint.Parse(split[1].Replace("sec", "").Trim());

                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Accepts 0 to 120000 ms (two minutes). Always-on has its own method, which sends -1.
        /// </summary>
        public CommandStatus SetSensorOnTime(int on_time_msec)
        {
            // Negative values, including -1, are rejected here. Always-on has to go through
            // SetSensorAlwaysOn.
            if (on_time_msec >= 0 && on_time_msec <= 120000)
            {
                return this.ranger.SendCommand(
                    new Command("trigger sensor on_time " + on_time_msec.ToString(), 5000, TriggerSensorOnTimeParser)
                );
            }

            return CommandStatus.InvalidArgument;
        }
        /// <summary>
        /// Restores the unit's default on-time. The reply is read by the same parser as the other
        /// on-time commands, so SensorAlwaysOn is updated too.
        /// </summary>
        public CommandStatus SetSensorOnTimeFactoryDefault()
        {
            return this.ranger.SendCommand(
                new Command("trigger sensor on_time factory_reset", 5000, TriggerSensorOnTimeParser)
            );
        }
        /// <summary>
        /// Sends -1 directly, bypassing the range check in SetSensorOnTime. The unit is expected to
        /// answer "Always On", which the parser maps back to -1.
        /// </summary>
        public CommandStatus SetSensorAlwaysOn()
        {
            return this.ranger.SendCommand(
                new Command("trigger sensor on_time -1", 5000, TriggerSensorOnTimeParser)
            );
        }
        /// <summary>
        /// Success is set only after "Always On" is recognised or the millisecond value parses. A
        /// bad number leaves both properties and the success flag as they were.
        /// </summary>
        private void TriggerSensorOnTimeParser(object sender, CommandLineEventArgs args)
        {
            var split = args.Line.Split(':');
            if (split.Length >= 2)
            {
                if (args.Line.StartsWith("Triggers Sensor On Time:"))
                {
                    try
                    {
                        string timeStr = split[1].Trim();
                        if (timeStr == "Always On")
                        {
                            SensorAlwaysOn = true;
                            SensorOnTime_ms = -1;
                        }
                        else
                        {
                            SensorAlwaysOn = false;
                            SensorOnTime_ms = int.Parse(timeStr.Replace("msec", "").Trim());
                        }

                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Accepts both the short mode names and the longer sentence-style phrases. Any other text
        /// is rejected without contacting the unit.
        /// </summary>
        public CommandStatus SetMode(string mode_string)
        {
            switch (mode_string)
            {
                case "Until Cleared":
                case "while Fast Reporting is triggered.":
                    // The sentence-style phrases are routed to the same enum overload, which sends
                    // only the short name.
                    return SetMode(TRIGGERS_MODE.UNTIL_CLEARED);

                case "Duration":
                case "for Fast Reporting Duration.":
                    return SetMode(TRIGGERS_MODE.DURATION);

                default:
                    return CommandStatus.InvalidArgument;
            }
        }
        /// <summary>
        /// Sends the text from ModeToString, so the command carries "Until Cleared" or "Duration",
        /// and any other enum value is sent as "Until Cleared".
        /// </summary>
        public CommandStatus SetMode(TRIGGERS_MODE mode)
        {
            // The mode name is quoted because "Until Cleared" contains a space.
            return ranger.SendCommand(
                new Command("trigger mode \"" + ModeToString(mode) + "\"", 5000, TriggerModeParser)
            );
        }
        /// <summary>
        /// Restores the unit's default mode. Mode is then taken from the unit's reply.
        /// </summary>
        public CommandStatus SetModeFactoryDefault()
        {
            return this.ranger.SendCommand(
                new Command("trigger mode factory_reset", 5000, TriggerModeParser)
            );
        }
        /// <summary>
        /// Success is set once a "Triggers Mode:" line arrives, even if its text is unrecognised
        /// and Mode falls back to UNTIL_CLEARED.
        /// </summary>
        private void TriggerModeParser(object sender, CommandLineEventArgs args)
        {
            var split = args.Line.Split(':');
            if (split.Length >= 2)
            {
                if (args.Line.StartsWith("Triggers Mode:"))
                {
                    switch (split[1].Trim())
                    {
                        case "Until Cleared":
                            Mode = TRIGGERS_MODE.UNTIL_CLEARED;
                            break;
                        case "Duration":
                            Mode = TRIGGERS_MODE.DURATION;
                            break;
                        default:
                            Mode = TRIGGERS_MODE.UNTIL_CLEARED;
                            break;
                    }

                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Zero restores the default. Any other value must be 5 to 43200 s. For example, 4 is
        /// rejected, while 3600 (the default, one hour) is sent.
        /// </summary>
        public CommandStatus SetDuration(uint duration_sec)
        {
            if (duration_sec == 0)
            {
                return SetDurationFactoryDefault();
            }

            // Bounds are inclusive: 5 and 43200 are both sent.
            if (duration_sec >= MIN_REPORT_TRIGGERS_DURATION_SEC &&
                duration_sec <= MAX_REPORT_TRIGGERS_DURATION_SEC)
            {
                return this.ranger.SendCommand(
                    new Command("trigger duration " + duration_sec.ToString(), 5000, TriggerDurationParser)
                );
            }

            return CommandStatus.InvalidArgument;
        }
        /// <summary>
        /// Restores the unit's default duration. Duration_sec is updated only if the reply's number
        /// parses.
        /// </summary>
        public CommandStatus SetDurationFactoryDefault()
        {
            return this.ranger.SendCommand(
                new Command("trigger duration factory_reset", 5000, TriggerDurationParser)
            );
        }
        /// <summary>
        /// Duration_sec and the success flag change only when the number in a reply such as
        /// "Triggers Duration: 3600 sec" parses.
        /// </summary>
        private void TriggerDurationParser(object sender, CommandLineEventArgs args)
        {
            var split = args.Line.Split(':');
            if (split.Length >= 2)
            {
                if (args.Line.StartsWith("Triggers Duration:"))
                {
                    try
                    {
                        Duration_sec = uint.Parse(split[1].Replace("sec", "").Trim());

                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Only the exact spellings "Any"/"ANY" and "All"/"ALL" are accepted. Mixed case such as
        /// "any" is rejected.
        /// </summary>
        public CommandStatus SetCondition(string condition_string)
        {
            switch (condition_string)
            {
                case "Any":
                case "ANY":
                    return SetCondition(TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE);

                case "All":
                case "ALL":
                    return SetCondition(TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE);

                default:
                    return CommandStatus.InvalidArgument;
            }
        }
        /// <summary>
        /// The condition goes out as a quoted short name such as "Any". The unit's reply is read by
        /// TriggerConditionParser.
        /// </summary>
        public CommandStatus SetCondition(TRIGGERS_CONDITION condition)
        {
            return ranger.SendCommand(
                new Command("trigger condition \"" + ConditionToString(condition) + "\"", 5000, TriggerConditionParser)
            );
        }
        /// <summary>
        /// Restores the unit's default condition and reads the reply with the same parser.
        /// </summary>
        public CommandStatus SetConditionFactoryDefault()
        {
            return this.ranger.SendCommand(
                new Command("trigger condition factory_reset", 5000, TriggerConditionParser)
            );
        }
        private void TriggerConditionParser(object sender, CommandLineEventArgs args)
        {
            var split = args.Line.Split(':');
            if (split.Length >= 2)
            {
                if (args.Line.StartsWith("Triggers Condition:"))
                {
                    // The unit replies with "Any Triggers Active" or "All Triggers Active", not
                    // the short names that were sent. An unknown reply falls back to Any.
                    switch (split[1].Trim())
                    {
                        case "Any Triggers Active":
                            Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE;
                            break;
                        case "All Triggers Active":
                            Condition = TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE;
                            break;
                        default:
                            Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE;
                            break;
                    }

                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Sends the CSV as a two-step exchange: the command opens the import, and the CSV goes out
        /// only when the unit's prompt line arrives in TriggerImportParser.
        /// </summary>
        public CommandStatus ImportTriggers(string triggers_csv)
        {
            // Null or empty input is rejected before the command is sent, so the prompt normally
            // receives real CSV text.
            if (!string.IsNullOrEmpty(triggers_csv))
            {
                // Stored before the command is sent, because the prompt handler runs during
                // SendCommand and reads this field.
                triggersToImport = triggers_csv;
                
                return this.ranger.SendCommand(
                    new Command("trigger import", 5000, TriggerImportParser)
                );
            }

            return CommandStatus.InvalidArgument;
        }
        private void TriggerImportParser(object sender, CommandLineEventArgs args)
        {
            // Answers the unit's upload prompt with the stored CSV. If the CSV is empty, it sends
            // ^D (character 4) instead, which makes the unit abort.
            if (args.Line.StartsWith("Send Report Triggers CSV file (^D to abort)"))
            {
                if (!string.IsNullOrEmpty(triggersToImport))
                {
                    args.ContinueText = triggersToImport;
                }
                else
                {
                    // Character 4 is the ^D that the prompt names as its abort key.
                    args.ContinueText = ((char)4).ToString();
                }
                args.Continue = true;
            }
            else if (args.Line.StartsWith("Imported") && args.Line.Contains("Report Triggers from CSV") ||
                args.Line.StartsWith("Aborted loading Report Triggers CSV!") ||
                args.Line.StartsWith("Failed importing Report Triggers from CSV"))
            {
                // Success ends the exchange for any of the three outcomes. For example, "Aborted
                // loading Report Triggers CSV!" gives Success true and Exception true, while a
                // line starting "Imported" gives Exception false.
                args.Success = true;
                args.Exception = !args.Line.StartsWith("Imported");
            }
        }

        /// <summary>
        /// Only the unit is cleared. The local Triggers list keeps its entries until the next
        /// Refresh.
        /// </summary>
        public CommandStatus ClearTriggers()
        {
            return this.ranger.SendCommand(
                new Command("trigger clear", 5000, TriggerClearParser)
            );
        }
        /// <summary>
        /// Success is set only on a line starting "Cleared Report Triggers". Any other reply leaves
        /// the command unmarked.
        /// </summary>
        private void TriggerClearParser(object sender, CommandLineEventArgs args)
        {
            if(args.Line.StartsWith("Cleared Report Triggers"))
            {
                args.Success = true;
            }
        }
        #endregion // API

        #region Sub-classes
        /// <summary>
        /// One trigger entry from the unit's listing. Its fields are filled only by a successful
        /// Parse.
        /// </summary>
        public class Trigger
        {
            /// <summary>
            /// Declared in the order GREATER_THAN, LESS_THAN, EQUAL_TO, so a new Trigger's default
            /// Comparator is GREATER_THAN.
            /// </summary>
            public enum TRIGGER_COMPARATOR
            {
                GREATER_THAN,
                LESS_THAN,
                EQUAL_TO
            };

            /// <summary>
            /// The unit's tag path, such as "Dev1/AIN1". TagPathToTriggerString turns it into the
            /// display string.
            /// </summary>
            public string TagPath;
            public TRIGGER_COMPARATOR Comparator;
            /// <summary>
            /// Parsed with the invariant culture, so the unit's text "4.5" reads as four and a half
            /// on any host.
            /// </summary>
            public double Threshold;
            /// <summary>
            /// Set when the first field carried a '*'.
            /// </summary>
            public bool Active;

            /// <summary>
            /// Expects at least three comma-separated fields: tag path with an optional '*',
            /// comparator, threshold. Extra fields are ignored. The fields are assigned only once
            /// all three parse, so a false return leaves the trigger unchanged.
            /// </summary>
            public bool Parse(string entry)
            {
                // Only the first three comma-separated fields are read. For example, " *Dev1/AIN1,
                // >, 4.5" gives the fields " *Dev1/AIN1", " >" and " 4.5".
                var split = entry.Split(',');
                if (split.Length >= 3)
                {                    
                    // A '*' anywhere in the first field marks the trigger as currently active. It
                    // is stripped before the rest of the field is kept as the tag path.
                    bool active = split[0].Trim().Contains("*");
                    // Continuing the example, the first field becomes "Dev1/AIN1" and active is
                    // true.
                    split[0] = split[0].Trim().Replace("*", "");
                    string tagPath = split[0];
                    
                    TRIGGER_COMPARATOR comparator;
                    switch (split[1].Trim())
                    {
                        case ">":
                            comparator = TRIGGER_COMPARATOR.GREATER_THAN;
                            break;
                        case "<":
                            comparator = TRIGGER_COMPARATOR.LESS_THAN;
                            break;
                        case "=":
                            comparator = TRIGGER_COMPARATOR.EQUAL_TO;
                            break;
                        default:
                            // An unknown comparator rejects the whole entry instead of falling
                            // back to ">".
                            return false;
                    }

                    double threshold;
                    // The threshold is parsed with the invariant culture, so "1.5" reads as one
                    // and a half on every host. A machine whose locale uses a decimal comma would
                    // read it differently if the culture were dropped.
                    if (double.TryParse(split[2].Trim(),
                        System.Globalization.NumberStyles.Any,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out threshold))
                    {
                        this.TagPath = tagPath;
                        this.Comparator = comparator;
                        this.Threshold = threshold;
                        this.Active = active;

                        return true;
                    }
                }

                // Reached when fewer than three fields are present or the threshold does not parse
                // as a number.
                return false;
            }
        }

        /// <summary>
        /// UNTIL_CLEARED is the first member, so the Mode property reads UNTIL_CLEARED before any
        /// reply sets it.
        /// </summary>
        public enum TRIGGERS_MODE
        {
            UNTIL_CLEARED,
            DURATION
        };

        /// <summary>
        /// ANY_TRIGGERS_ACTIVE is the first member, so Condition defaults to it before the unit
        /// reports a value.
        /// </summary>
        public enum TRIGGERS_CONDITION
        {
            ANY_TRIGGERS_ACTIVE,
            ALL_TRIGGERS_ACTIVE
        }
        #endregion // Sub-classes
    }
}
