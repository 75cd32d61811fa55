/*
 * Wraps a device's relay-control feature: it sends "relay_control" text commands through the
 * owning Ranger and reads the reply lines back into the properties here. Refresh empties Triggers
 * and resets Latch before sending "show", so the parser rebuilds the list from scratch. Each
 * setter sends one command, and its parser copies the device's echoed value into the property, so
 * properties show what the device reports, not what was asked. The trigger helpers convert between
 * firmware tag paths, display strings, live readings and allowed comparators, based on which
 * hardware cards the Ranger reports. RelayControlParser watches other device output for state
 * changes and raises StateChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SFCore {
    public class RelayControl {

        /// <summary>
        /// Raised by RelayControlParser on every matching state line, even if the state has not
        /// changed, and by InitState(true).
        /// </summary>
        public event EventHandler<EventArgs> StateChanged;                // triggered when the Relay Control State changes.

        /// <summary>
        /// Used only as the initial capacity of the Triggers list; a List grows past its capacity,
        /// so nothing in this class caps the number of parsed triggers at eight.
        /// </summary>
        public const int MAX_NUM_RELAY_TRIGGERS = 8;
        public const uint MIN_RELAY_ENERGIZE_SEC = 1;                   // 1 second is the minimum min energize time
        /// <summary>
        /// 3600*12 = 43200 seconds; SetMinEnergizeSecs rejects larger values before sending
        /// anything.
        /// </summary>
        public const uint MAX_RELAY_ENERGIZE_SEC = 3600*12;             // 12 hours is the maximum min energize time

        public enum RELAY_CONTROL_STATE { 
            RELAY_CONTROL_UNKNOWN = 0,      // informational state communicated from device firmware over RPC or SPI
            RELAY_CONTROL_ACTIVE,           // informational state communicated from device firmware over RPC or SPI
            RELAY_CONTROL_INACTIVE          // informational state communicated from device firmware over RPC or SPI
        }

        public enum TRIGGERS_CONDITION {
            ANY_TRIGGERS_ACTIVE = 0,     // default :  If anytriggers are active, relay control is active
            ALL_TRIGGERS_ACTIVE          // If all triggers are active, then relay control is active
        };

        public bool Enabled { get; protected set; } 
        public bool Failsafe { get; protected set; }
        public bool Latch { get; protected set; }
        /// <summary>
        /// True when the firmware version is at or above the one in the comparison; SetLatch and
        /// SetLatchFactoryDefault return NotSupported below it.
        /// </summary>
        public bool SupportsLatching { get { return (Ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 22, 10)) >= 0); } }

        public RELAY_CONTROL_STATE State { get; protected set; }

        /// <summary>
        /// Starts at the one-second minimum until a "show" or "min_energize" reply gives a real
        /// value.
        /// </summary>
        public uint Min_Energize_Secs { get; protected set; } = MIN_RELAY_ENERGIZE_SEC;

        public TRIGGERS_CONDITION Condition { get; protected set; }

        /// <summary>
        /// Shortened form ("Any"/"All"), also the exact text SetCondition puts in quotes in the
        /// command.
        /// </summary>
        public string ConditionString { get { return ConditionToString(Condition); } }
        /// <summary>
        /// Any value outside the two enum members falls back to "Any", matching the device's
        /// default condition.
        /// </summary>
        public static string ConditionToString(TRIGGERS_CONDITION condition) {
            switch (condition) {
                case TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE: return("Any");
                case TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE: return ("All");
                default: return ("Any");
            }
        }

        /// <summary>
        /// Replaced with a new empty list on each Refresh, so code holding a reference to the old
        /// list keeps the old contents.
        /// </summary>
        public List<Trigger> Triggers { get; protected set; }

        /// <summary>
        /// Builds the display strings offered for choosing a trigger source, starting with "None".
        /// The converters below also accept Temperature, Battery Voltage and Modem RSRP, which this
        /// list does not offer.
        /// </summary>
        public string[] TriggerStringList () {
            List<string> list = new List<string>(new string[] { "None" });

            // A flow-enabled digital input offers only flow-rate entries; otherwise it offers
            // state and frequency entries. The same rule repeats for DIN2 and DIN3.
            if(Ranger.EdgeNode.DIN1FlowEnabled) {
                list.AddRange(new string[] { "DIN1 Inst. Flow Rate","DIN1 Avg. Flow Rate"});
            }
            else {
                list.AddRange(new string[] { "DIN1 State","DIN1 Inst. Frequency", "DIN1 Avg. Frequency"});
            }
            if(Ranger.EdgeNode.DIN2FlowEnabled) {
                list.AddRange(new string[] { "DIN2 Inst. Flow Rate","DIN2 Avg. Flow Rate"});
            }
            else {
                list.AddRange(new string[] { "DIN2 State", "DIN2 Inst. Frequency", "DIN2 Avg. Frequency" });
            }
            list.AddRange(new string[] { "AIN1" });

            // DIN3 appears with an A2, HART or DIN-mount card; AIN2 and AIN3 need an A2 or
            // DIN-mount card.
            if (Ranger.HWConfigHasA2Card || Ranger.HWConfigHasHARTCard || Ranger.HWConfigHasDINMount) {
                if (Ranger.EdgeNode.DIN3FlowEnabled) {
                    list.AddRange(new string[] { "DIN3 Inst. Flow Rate", "DIN3 Avg. Flow Rate" });
                }
                else {
                    list.AddRange(new string[] { "DIN3 State", "DIN3 Inst. Frequency", "DIN3 Avg. Frequency" });
                }
                if (Ranger.HWConfigHasA2Card || Ranger.HWConfigHasDINMount) {
                    list.Add("AIN2");
                    list.Add("AIN3");
                }
            }

            // Only one expansion branch adds entries: Modbus (RS485 or DIN mount) wins over HART,
            // then SDI-12, then RTD. A DIN-mount unit with a HART card therefore lists Modbus
            // entries only.
            if (Ranger.HWConfigHasRS485Card || Ranger.HWConfigHasDINMount) {
                foreach(Modbus.MapEntry entry in Ranger.Modbus.MapEntries) {
                    list.Add("Slave" + entry.SlaveID + "/" + entry.Name);
                }
            } else if (Ranger.HWConfigHasHARTCard) {
                // Scans HART addresses 0 to 15 and adds five variables for each device that
                // reports active; for example, an active device 2 adds "HART2/Loop Current"
                // through "HART2/Quaternary Variable".
                for (int n = 0; n < 16; n++) {
                    if (Ranger.HART.DeviceIsActive(n)) {
                        list.Add("HART" + n + "/Loop Current");
                        list.Add("HART" + n + "/Primary Variable");
                        list.Add("HART" + n + "/Secondary Variable");
                        list.Add("HART" + n + "/Tertiary Variable");
                        list.Add("HART" + n + "/Quaternary Variable");
                    }
                }
            } else if (Ranger.HWConfigHasSDI12Card) {
                foreach (SDI12.MapEntry entry in Ranger.SDI12.MapEntries) {
                    list.Add("Sensor" + entry.SensorAddress + "/" + entry.Name);
                }
            } else if (Ranger.HWConfigHasRTDCard) {
                list.Add("RTD Temperature (°C)");
                list.Add("RTD Temperature (°F)");
                list.Add("RTD Fault");
            }
            return (list.ToArray());
        }
    
        /// <summary>
        /// Turns a firmware tag path into the display string used in TriggerStringList;
        /// TriggerStringToTagPath goes the other way.
        /// </summary>
        public string TagPathToTriggerString (string tagPath) {
            switch (tagPath) {
                case "Temperature":                         return "Temperature";
                case "Battery":                             return "Battery Voltage";
                case "Modem/RSRP":                          return "Modem RSRP";
                case "Dev1/DIN1":                           return "DIN1 State";
                case "Dev1/DIN1 Instantaneous Frequency":   return "DIN1 Inst. Frequency";
                case "Dev1/DIN1 Average Frequency":         return "DIN1 Avg. Frequency";
                case "Dev1/DIN1 Instantaneous Flow Rate":   return "DIN1 Inst. Flow Rate";
                case "Dev1/DIN1 Average Flow Rate":         return "DIN1 Avg. Flow Rate";
                case "Dev1/DIN2":                           return "DIN2 State";
                case "Dev1/DIN2 Instantaneous Frequency":   return "DIN2 Inst. Frequency";
                case "Dev1/DIN2 Average Frequency":         return "DIN2 Avg. Frequency";
                case "Dev1/DIN2 Instantaneous Flow Rate":   return "DIN2 Inst. Flow Rate";
                case "Dev1/DIN2 Average Flow Rate":         return "DIN2 Avg. Flow Rate";
                case "Dev1/AIN1":                           return "AIN1";
                // DIN3 paths from the A2 card and the HART card both map to the same display
                // string, so the two cards share one set of labels.
                case "DevA2/DIN3":
                case "DevHART/DIN3":                        return "DIN3 State";
                case "DevA2/DIN3 Instantaneous Frequency":
                case "DevHART/DIN3 Instantaneous Frequency":return "DIN3 Inst. Frequency";
                case "DevA2/DIN3 Average Frequency":
                case "DevHART/DIN3 Average Frequency":      return "DIN3 Avg. Frequency";
                case "DevA2/DIN3 Instantaneous Flow Rate":  
                case "DevHART/DIN3 Instantaneous Flow Rate":return "DIN3 Inst. Flow Rate";
                case "DevA2/DIN3 Average Flow Rate":
                case "DevHART/DIN3 Average Flow Rate":      return "DIN3 Avg. Flow Rate";
                case "DevA2/AIN2":                          return "AIN2";
                case "DevA2/AIN3":                          return "AIN3";
                case "DevRTD/DegC":                         return "RTD Temperature (°C)";
                case "DevRTD/DegF":                         return "RTD Temperature (°F)";
                case "DevRTD/Fault":                        return "RTD Fault";
                // Modbus, HART and SDI-12 tags use the same text as tag path and display string,
                // so a match returns the input unchanged. For example, "Slave3/Flow" matches a
                // Modbus entry with SlaveID 3 and Name "Flow". The loop chosen depends on the same
                // card order as TriggerStringList.
                default:
                    if (Ranger.HWConfigHasRS485Card || Ranger.HWConfigHasDINMount) {
                        foreach (Modbus.MapEntry entry in Ranger.Modbus.MapEntries) {
                            string name = "Slave" + entry.SlaveID + "/" + entry.Name;
                            if (name == tagPath) {
                                return (name);
                            }
                        }
                    } else if (Ranger.HWConfigHasHARTCard) {
                        for (int n = 0; n < 16; n++) {
                            string[] nameList = new string[] { "HART" + n + "/Loop Current","HART" + n + "/Primary Variable","HART" + n + "/Secondary Variable",
                                                               "HART" + n + "/Tertiary Variable","HART" + n + "/Quaternary Variable" };
                            foreach (string name in nameList) {
                                if (name == tagPath) {
                                    return (name);
                                }
                            }
                        }
                    } else if (Ranger.HWConfigHasSDI12Card) {
                        foreach (SDI12.MapEntry entry in Ranger.SDI12.MapEntries) {
                            string name = "Sensor" + entry.SensorAddress + "/" + entry.Name;
                            if (name == tagPath) {
                                return (name);
                            }
                        }
                    }
                    // Unknown paths, or paths for hardware that is not fitted, show as "None".
                    return ("None");
            }
        }

        /// <summary>
        /// Turns a display string back into the firmware tag path. "None" and unknown strings both
        /// return an empty string.
        /// </summary>
        public string TriggerStringToTagPath(string triggerString) {
            switch (triggerString) {
                case "None":                    return("");
                case "Temperature":             return ("Temperature");
                case "Battery Voltage":         return ("Battery");
                case "Modem RSRP":              return ("Modem/RSRP");
                case "DIN1 State":              return ("Dev1/DIN1");
                case "DIN1 Inst. Frequency":    return ("Dev1/DIN1 Instantaneous Frequency");
                case "DIN1 Avg. Frequency":     return ("Dev1/DIN1 Average Frequency");
                case "DIN1 Inst. Flow Rate":    return ("Dev1/DIN1 Instantaneous Flow Rate");
                case "DIN1 Avg. Flow Rate":     return ("Dev1/DIN1 Average Flow Rate");
                case "DIN2 State":              return ("Dev1/DIN2");
                case "DIN2 Inst. Frequency":    return ("Dev1/DIN2 Instantaneous Frequency");
                case "DIN2 Avg. Frequency":     return ("Dev1/DIN2 Average Frequency");
                case "DIN2 Inst. Flow Rate":    return ("Dev1/DIN2 Instantaneous Flow Rate");
                case "DIN2 Avg. Flow Rate":    return ("Dev1/DIN2 Average Flow Rate");
                case "AIN1":                    return ("Dev1/AIN1");
                // The DIN3 path prefix is chosen by the current hardware: "DevHART" when a HART
                // card is present, otherwise "DevA2". A path read on one setup may therefore not
                // round-trip on another.
                case "DIN3 State":              return (Ranger.HWConfigHasHARTCard?"DevHART/DIN3":"DevA2/DIN3");
                case "DIN3 Inst. Frequency":    return (Ranger.HWConfigHasHARTCard?"DevHART/DIN3 Instantaneous Frequency":"DevA2/DIN3 Instantaneous Frequency");
                case "DIN3 Avg. Frequency":     return (Ranger.HWConfigHasHARTCard?"DevHART/DIN3 Average Frequency":"DevA2/DIN3 Average Frequency");
                case "DIN3 Inst. Flow Rate":    return (Ranger.HWConfigHasHARTCard?"DevHART/DIN3 Instantaneous Flow Rate":"DevA2/DIN3 Instantaneous Flow Rate");
                case "DIN3 Avg. Flow Rate":     return (Ranger.HWConfigHasHARTCard?"DevHART/DIN3 Average Flow Rate":"DevA2/DIN3 Average Flow Rate");
                case "AIN2":                    return ("DevA2/AIN2");
                case "AIN3":                    return ("DevA2/AIN3");
                case "RTD Temperature (°C)":    return ("DevRTD/DegC");
                case "RTD Temperature (°F)":    return ("DevRTD/DegF");
                case "RTD Fault":               return ("DevRTD/Fault");
                default:
                    if (Ranger.HWConfigHasRS485Card || Ranger.HWConfigHasDINMount) {
                        foreach (Modbus.MapEntry entry in Ranger.Modbus.MapEntries) {
                            string name = "Slave" + entry.SlaveID + "/" + entry.Name;
                            if (name == triggerString) {
                                return (name);
                            }
                        }
                    } else if (Ranger.HWConfigHasHARTCard) {
                        for (int n = 0; n < 16; n++) {
                            string[] nameList = new string[] { "HART" + n + "/Loop Current","HART" + n + "/Primary Variable","HART" + n + "/Secondary Variable",
                                                               "HART" + n + "/Tertiary Variable","HART" + n + "/Quaternary Variable" };
                            foreach (string name in nameList) {
                                if (name == triggerString) {
                                    return (name);
                                }
                            }
                        }
                    } else if (Ranger.HWConfigHasSDI12Card) {
                        foreach (SDI12.MapEntry entry in Ranger.SDI12.MapEntries) {
                            string name = "Sensor" + entry.SensorAddress + "/" + entry.Name;
                            if (name == triggerString) {
                                return (name);
                            }
                        }
                    }
                    return ("");
            }
        }

        /// <summary>
        /// Returns the current reading behind a display string as text, or an empty string when
        /// nothing matches. Digital states and the RTD fault flag come back as "1" or "0".
        /// </summary>
        public string TriggerStringValue(string triggerString) {
            switch (triggerString) {
                case "None":                    return "";  // shouldn't occur

                case "Temperature":             return Ranger.Sensor.ReportedTemperature_degC.ToString();
                case "Battery Voltage":         return Ranger.Sensor.ReportedBatteryVoltage_V.ToString();
                case "Modem RSRP":              return Ranger.Sensor.ReportedRSRP_dBm.ToString();
                case "DIN1 State":              return (Ranger.Sensor.DIN[0].State ? "1" : "0");
                case "DIN1 Inst. Frequency":    return Ranger.Sensor.DIN[0].InstantaneousFrequency.ToString();
                case "DIN1 Avg. Frequency":     return Ranger.Sensor.DIN[0].AverageFrequency.ToString();
                case "DIN1 Inst. Flow Rate":    return Ranger.Sensor.DIN[0].InstantaneousFlowRate.ToString();
                case "DIN1 Avg. Flow Rate":     return Ranger.Sensor.DIN[0].AverageFlowRate.ToString();
                case "DIN2 State":              return (Ranger.Sensor.DIN[1].State ? "1" : "0");
                case "DIN2 Inst. Frequency":    return Ranger.Sensor.DIN[1].InstantaneousFrequency.ToString();
                case "DIN2 Avg. Frequency":     return Ranger.Sensor.DIN[1].AverageFrequency.ToString();
                case "DIN2 Inst. Flow Rate":    return Ranger.Sensor.DIN[1].InstantaneousFlowRate.ToString();
                case "DIN2 Avg. Flow Rate":     return Ranger.Sensor.DIN[1].AverageFlowRate.ToString();
                case "AIN1":                    return Ranger.Sensor.AIN[0].Scaled.ToString();
                case "DIN3 State":              return (Ranger.Sensor.DIN[2].State ? "1" : "0");
                case "DIN3 Inst. Frequency":    return Ranger.Sensor.DIN[2].InstantaneousFrequency.ToString();
                case "DIN3 Avg. Frequency":     return Ranger.Sensor.DIN[2].AverageFrequency.ToString();
                case "DIN3 Inst. Flow Rate":    return Ranger.Sensor.DIN[2].InstantaneousFlowRate.ToString();
                case "DIN3 Avg. Flow Rate":     return Ranger.Sensor.DIN[2].AverageFlowRate.ToString();
                case "AIN2":                    return Ranger.Sensor.AIN[1].Scaled.ToString();
                case "AIN3":                    return Ranger.Sensor.AIN[2].Scaled.ToString();
                // The "0.######" format gives up to six decimals and drops trailing zeros, so
                // 21.50 prints as "21.5".
                case "RTD Temperature (°C)":    return Ranger.RTD.Temperature_degC.ToString("0.######");
                case "RTD Temperature (°F)":    return Ranger.RTD.Temperature_degF.ToString("0.######");
                case "RTD Fault":               return (Ranger.RTD.Fault?"1":"0");
                default:
                    // A matching Modbus entry is read through the Metric with the same
                    // opcItemPath. If no such metric exists the loop carries on and the method
                    // ends with an empty string.
                    if (Ranger.HWConfigHasRS485Card || Ranger.HWConfigHasDINMount) {
                        foreach (Modbus.MapEntry entry in Ranger.Modbus.MapEntries) {
                            string name = "Slave" + entry.SlaveID + "/" + entry.Name;
                            if (name == triggerString) {
                                Modbus.Metric metric = Ranger.Modbus.Metrics.Find(i => i.opcItemPath == entry.opcItemPath);
                                if (metric != null) {
                                    return (metric.value.ToString());
                                }
                            }
                        }
                    } else if (Ranger.HWConfigHasHARTCard) {
                        // Checks Devices[n] for null, not DeviceIsActive as TriggerStringList
                        // does, then picks a fixed metric index for each variable name and returns
                        // its value as stored.
                        for (int n = 0; n < 16; n++) {
                            if (Ranger.HART.Devices[n] != null) {
                                if (triggerString == "HART" + n + "/Loop Current") {
                                    return Ranger.HART.Devices[n].Metrics[5].value;
                                } else if (triggerString == "HART" + n + "/Primary Variable") {
                                    return Ranger.HART.Devices[n].Metrics[6].value;
                                } else if (triggerString == "HART" + n + "/Secondary Variable") {
                                    return Ranger.HART.Devices[n].Metrics[8].value;
                                } else if (triggerString == "HART" + n + "/Tertiary Variable") {
                                    return Ranger.HART.Devices[n].Metrics[10].value;
                                } else if (triggerString == "HART" + n + "/Quaternary Variable") {
                                    return Ranger.HART.Devices[n].Metrics[12].value;
                                }
                            }
                        }
                    } else if (Ranger.HWConfigHasSDI12Card) {
                        foreach (SDI12.MapEntry entry in Ranger.SDI12.MapEntries) {
                            string name = "Sensor" + entry.SensorAddress + "/" + entry.Name;
                            if (name == triggerString) {
                                // SDI-12 metrics are looked up by entry name only; the sensor
                                // address takes part only in matching the display string.
                                SDI12.Metric metric = Ranger.SDI12.Metrics.Find(i => i.name == entry.Name);
                                if (metric != null) {
                                    return (metric.value.ToString());
                                }
                            }
                        }
                    }
                    return ("");
            }
        }

        /// <summary>
        /// Gives the comparators a trigger source allows: "&gt;" and "&lt;" for numeric readings,
        /// "=" only for on/off states and the RTD fault.
        /// </summary>
        public string[] TriggerStringComparatorList(string triggerString) {
            switch (triggerString) {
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
                case "DIN3 Inst. Frequency":
                case "DIN3 Avg. Frequency":
                case "DIN3 Inst. Flow Rate":
                case "DIN3 Avg. Flow Rate":
                case "AIN2":
                case "AIN3":
                case "RTD Temperature (°C)":
                case "RTD Temperature (°F)":
                    return (new string[]{">","<"});
                case "DIN1 State":
                case "DIN2 State":
                case "DIN3 State":
                case "RTD Fault":
                    return (new string[] { "=" });
                default:
                    // HART and SDI-12 sources get only ">" and "<". Any other unknown string,
                    // including Modbus entries, gets all three comparators.
                    if((Ranger.HWConfigHasHARTCard && triggerString.StartsWith("HART")) || (Ranger.HWConfigHasSDI12Card && triggerString.StartsWith("Sensor"))) {
                        return (new string[] { ">", "<" });
                    }
                    return (new string[] { ">", "<", "=" });
            }
        }

        /// <summary>
        /// Unknown enum values print as "&gt;", the same default StringToTriggerComparator uses for
        /// unknown text.
        /// </summary>
        public string TriggerComparatorToString(Trigger.TRIGGER_COMPARATOR comparator) {
            switch (comparator) {
                case Trigger.TRIGGER_COMPARATOR.GREATER_THAN: return (">");
                case Trigger.TRIGGER_COMPARATOR.LESS_THAN: return ("<");
                case Trigger.TRIGGER_COMPARATOR.EQUAL_TO: return ("=");
                default: return (">");
            }
        }

        public Trigger.TRIGGER_COMPARATOR StringToTriggerComparator (string comparator) {
            switch (comparator) { 
                case ">": return Trigger.TRIGGER_COMPARATOR.GREATER_THAN;
                case "<": return Trigger.TRIGGER_COMPARATOR.LESS_THAN;
                case "=": return Trigger.TRIGGER_COMPARATOR.EQUAL_TO;
                default: return (Trigger.TRIGGER_COMPARATOR.GREATER_THAN);
            }
        }

        /// <summary>
        /// False on 3V hardware or firmware older than the version in the comparison.
        /// </summary>
        public bool Supported {
            get {
                return !(Ranger.HWConfigIs3V || Ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 13, 30)) < 0);
            }
        }

        private Ranger Ranger;

        /// <summary>
        /// Holds the CSV text from ImportTriggers until the device asks for it in
        /// TriggerImportParser; it is not cleared after use.
        /// </summary>
        private string triggersToImport;

        /// <summary>
        /// One trigger as reported by "relay_control show": source tag, comparator, energize and
        /// de-energize thresholds, and whether it is currently active.
        /// </summary>
        public class Trigger {
            public enum TRIGGER_COMPARATOR { GREATER_THAN = 0, LESS_THAN = 1, EQUAL_TO = 2 }

            public string TagPath;
            public TRIGGER_COMPARATOR Comparator;
            public double Threshold_energize;
            public double Threshold_deenergize;
            public bool Active;

            /// <summary>
            /// Expects at least four comma-separated fields: tag (with "*" marking active),
            /// comparator, energize threshold and de-energize threshold. Extra fields are ignored.
            /// The public fields are written only after every part has parsed, so a false return
            /// leaves the trigger unchanged.
            /// </summary>
            public bool Parse(string entry) {
                string tag;
                TRIGGER_COMPARATOR comparator;
                double threshold_a, threshold_d;
                bool active;

                string[] words = entry.Split(new char[] { ',' });

                if (words.Length >= 4) {
                    // For example " *Dev1/AIN1, >, 4.5, 3.0" gives Active true, TagPath
                    // "Dev1/AIN1", GREATER_THAN, 4.5 and 3.0.
                    active = words[0].Trim().Contains("*");
                    words[0] = words[0].Trim().Replace("*", "");
                    tag = words[0];

                    switch (words[1].Trim()) {
                        case ">": comparator = TRIGGER_COMPARATOR.GREATER_THAN; break;
                        case "<": comparator = TRIGGER_COMPARATOR.LESS_THAN; break;
                        case "=": comparator = TRIGGER_COMPARATOR.EQUAL_TO; break;
                        default: return false;
                    }

                    // InvariantCulture makes "." the decimal separator whatever the PC's locale; a
                    // decimal comma would already have been split off as a field.
                    if ((Double.TryParse(words[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out threshold_a)) &&
                        (Double.TryParse(words[3].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out threshold_d))) {
                        TagPath = tag;
                        Comparator = comparator;
                        Threshold_energize = threshold_a;
                        Threshold_deenergize = threshold_d;
                        Active = active;
                        return (true);
                    }
                }
                return (false);

            }
        }

        public RelayControl(Ranger ranger) {
            Ranger = ranger;
            Triggers = new List<Trigger> (MAX_NUM_RELAY_TRIGGERS);
            // No handlers can be attached yet, so no event is raised here.
            InitState(false);
        }

        /// <summary>
        /// Resets State to UNKNOWN, raising StateChanged only when asked to.
        /// </summary>
        protected internal void InitState(bool sendEvents) {
            State = RELAY_CONTROL_STATE.RELAY_CONTROL_UNKNOWN;
            if (sendEvents) StateChanged?.Invoke(this, new EventArgs());
        }

        public CommandStatus Refresh() {
            Triggers = new List<Trigger>(MAX_NUM_RELAY_TRIGGERS);        // initialize the trigger list to an (reusable) empty list
            // Enabled, Failsafe, Condition and Min_Energize_Secs keep their previous values until
            // the reply overwrites them.
            Latch = false; // initialize Latch to sensible default as it only gets set in firmware 0.1.22 or later
            return (Ranger.SendCommand(new Command("relay_control show", 5000, TriggerShowParser)));
        }

        /// <summary>
        /// Handles one reply line of "relay_control show". It splits on ':' and uses only the text
        /// after the first colon. The order of the StartsWith checks is safe because "Relay
        /// Control:" needs the colon right after "Control", so longer labels such as "Relay Control
        /// Failsafe:" never match it.
        /// </summary>
        private void TriggerShowParser(object sender, CommandLineEventArgs args) {
            string[] fields = args.Line.Split(new char[] { ':' });
            if (fields.Length >= 2) {
                if (args.Line.StartsWith("Relay Control:")) {
                    Enabled = (fields[1].Trim() == "Enabled");
                }
                else if(args.Line.StartsWith("Relay Control Failsafe:")) {
                    Failsafe = (fields[1].Trim() == "Enabled");
                }
                else if (args.Line.StartsWith("Relay Control Latch:")) {
                    Latch = (fields[1].Trim() == "Enabled");
                }
                else if (args.Line.StartsWith("Relay Control State:")) {
                    if ("Active" == fields[1].Trim()) { State = RELAY_CONTROL_STATE.RELAY_CONTROL_ACTIVE; }
                    else if ("Inactive" == fields[1].Trim()) { State = RELAY_CONTROL_STATE.RELAY_CONTROL_INACTIVE; }
                    else { State = RELAY_CONTROL_STATE.RELAY_CONTROL_UNKNOWN; }
                }
                else if (args.Line.StartsWith("Relay Control Min Energize:")) {
                    // For example "Relay Control Min Energize: 30 sec" becomes "30". A value that
                    // fails to parse is dropped and the previous value stays.
                    try { Min_Energize_Secs = uint.Parse(fields[1].Replace("sec", "").Trim()); }
                    catch { }
                }
                else if (args.Line.StartsWith("Relay Control Condition:")) {
                    switch (fields[1].Trim()) {
                        case "Any Triggers Active": Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE; break;
                        case "All Triggers Active": Condition = TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE; break;
                        default: Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE; break;
                    }
                }
                else if (args.Line.StartsWith("Trigger ")) {
                    try {
                        Trigger trigger = new Trigger();
                        // Only the text after the first colon is parsed, so the "Trigger N" label
                        // is discarded. Triggers that fail to parse are skipped without stopping
                        // the listing.
                        if (trigger.Parse(args.Line.Substring(args.Line.IndexOf(':') + 1))) {
                            Triggers.Add(trigger);
                        }
                    }
                    catch {
                    }
                }
            }
            else {
                // Only the colon-free end marker marks the command as successful. Without it, the
                // command does not succeed even if every field was read.
                if (args.Line.StartsWith("End of Relay Control Triggers")) {
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Success comes only from the echoed "Relay Control:" line, and Enabled takes the reported
        /// value.
        /// </summary>
        public CommandStatus SetEnabled(bool enabled) {
            return (Ranger.SendCommand(new Command("relay_control " + (enabled ? "enable" : "disable"), 5000, TriggerEnableParser)));
        }

        public CommandStatus SetEnabledFactoryDefault() {
            return (Ranger.SendCommand(new Command("relay_control enable factory_reset", 5000, TriggerEnableParser)));
        }

        /// <summary>
        /// Shared by SetEnabled and SetEnabledFactoryDefault; the same one-line echo pattern is
        /// repeated in the failsafe, latch, min-energize and condition parsers.
        /// </summary>
        private void TriggerEnableParser(object sender, CommandLineEventArgs args) {
            string[] fields = args.Line.Split(new char[] { ':' });
            if (fields.Length >= 2) {
                if (args.Line.StartsWith("Relay Control:")) {
                    Enabled = (fields[1].Trim() == "Enabled");
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetFailsafe(bool enabled) {
            return (Ranger.SendCommand(new Command("relay_control failsafe " + (enabled ? "enable" : "disable"), 5000, TriggerFailsafeParser)));
        }

        public CommandStatus SetFailsafeFactoryDefault() {
            return (Ranger.SendCommand(new Command("relay_control failsafe factory_reset", 5000, TriggerFailsafeParser)));
        }

        private void TriggerFailsafeParser(object sender, CommandLineEventArgs args) {
            string[] fields = args.Line.Split(new char[] { ':' });
            if (fields.Length >= 2) {
                if (args.Line.StartsWith("Relay Control Failsafe:")) {
                    Failsafe = (fields[1].Trim() == "Enabled");
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Nothing is sent on firmware without latching; the caller gets NotSupported instead.
        /// </summary>
        public CommandStatus SetLatch(bool enabled) {
            if(SupportsLatching) {
                return (Ranger.SendCommand(new Command("relay_control latch " + (enabled ? "enable" : "disable"), 5000, TriggerLatchParser)));
            }
            return CommandStatus.NotSupported;
        }

        public CommandStatus SetLatchFactoryDefault() {
            if (SupportsLatching) {
                return (Ranger.SendCommand(new Command("relay_control latch factory_reset", 5000, TriggerLatchParser)));
            }
            return CommandStatus.NotSupported;
        }

        private void TriggerLatchParser(object sender, CommandLineEventArgs args) {
            string[] fields = args.Line.Split(new char[] { ':' });
            if (fields.Length >= 2) {
                if (args.Line.StartsWith("Relay Control Latch:")) {
                    Latch = (fields[1].Trim() == "Enabled");
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Zero means "restore the factory default"; 1 to 43200 is sent as given; anything else,
        /// such as 50000, returns InvalidArgument without sending.
        /// </summary>
        public CommandStatus SetMinEnergizeSecs(uint seconds) {
            if (seconds == 0) {
                return (SetMinEnergizeSecsFactoryDefault());
            }
            else if (seconds >= MIN_RELAY_ENERGIZE_SEC && seconds <= MAX_RELAY_ENERGIZE_SEC) {
                return (Ranger.SendCommand(new Command("relay_control min_energize " + seconds, 5000, TriggerMinEnergizeParser)));
            }
            else {
                return CommandStatus.InvalidArgument;
            }
        }

        public CommandStatus SetMinEnergizeSecsFactoryDefault () {
            return (Ranger.SendCommand(new Command("relay_control min_energize factory_reset", 5000, TriggerMinEnergizeParser)));
        }

        /// <summary>
        /// Success is set only if the number parses. An unparsable echo leaves the command
        /// unsuccessful and the property unchanged.
        /// </summary>
        private void TriggerMinEnergizeParser(object sender, CommandLineEventArgs args) {
            string[] fields = args.Line.Split(new char[] { ':' });
            if ((fields.Length >= 2) && args.Line.StartsWith("Relay Control Min Energize:")) {
                try { 
                    Min_Energize_Secs = uint.Parse(fields[1].Replace("sec", "").Trim());
                    args.Success = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// Accepts only "Any"/"ANY" and "All"/"ALL"; other casings such as "any" return
        /// InvalidArgument.
        /// </summary>
        public CommandStatus SetCondition(string condition_string) {
            TRIGGERS_CONDITION condition;
            switch (condition_string) {
                case "Any":
                case "ANY": condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE; break;
                case "All":
                case "ALL": condition = TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE; break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetCondition(condition);
        }

        public CommandStatus SetCondition(TRIGGERS_CONDITION condition) {
            return (Ranger.SendCommand(new Command("relay_control condition \"" + ConditionToString(condition) + "\"", 5000, TriggerConditionParser)));
        }

        public CommandStatus SetConditionFactoryDefault() {
            return (Ranger.SendCommand(new Command("relay_control condition factory_reset", 5000, TriggerConditionParser)));
        }
        /// <summary>
        /// An unrecognised condition in the echo still counts as success and is stored as
        /// ANY_TRIGGERS_ACTIVE.
        /// </summary>
        private void TriggerConditionParser(object sender, CommandLineEventArgs args) {
            string[] fields = args.Line.Split(new char[] { ':' });
            if (fields.Length >= 2) {
                if (args.Line.StartsWith("Relay Control Condition:")) {
                    switch (fields[1].Trim()) {
                        case "Any Triggers Active": Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE; break;
                        case "All Triggers Active": Condition = TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE; break;
                        default: Condition = TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE; break;
                    }
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Import is a two-step exchange: the CSV is kept in triggersToImport, and
        /// TriggerImportParser sends it once the device prompts for the file. Empty or null input
        /// returns InvalidArgument without sending.
        /// </summary>
        public CommandStatus ImportTriggers(string triggers_csv) {
            if (!string.IsNullOrEmpty(triggers_csv)) {
                triggersToImport = triggers_csv;
                return (Ranger.SendCommand(new Command("relay_control import", 5000, TriggerImportParser)));
            }
            else {
                return CommandStatus.InvalidArgument;
            }
        }

        private void TriggerImportParser(object sender, CommandLineEventArgs args) {
            // On the prompt the stored CSV is sent as follow-up text. If none is stored, a single
            // 0x04 character (the ^D the prompt names) aborts the upload.
            if (args.Line.StartsWith("Send Relay Control Triggers CSV file (^D to abort)")) {
                if (!string.IsNullOrEmpty(triggersToImport)) {
                    args.ContinueText = triggersToImport;
                }
                else {
                    args.ContinueText = ((char)0x04).ToString();
                }
                args.Continue = true;
            }
            else if (
                (args.Line.StartsWith("Imported") && args.Line.Contains("Relay Control Triggers from CSV")) ||
                args.Line.StartsWith("Aborted loading Relay Control Triggers CSV!") ||
                args.Line.StartsWith("Failed importing Relay Control Triggers from CSV")) {
                // Success here means the exchange finished; Exception is set for the abort and
                // failure replies, so only an "Imported" line counts as a real import.
                args.Success = true;
                args.Exception = !args.Line.StartsWith("Imported");
            }
        }

        public CommandStatus ClearTriggers() {
            return (Ranger.SendCommand(new Command("relay_control clear", 5000, TriggerClearParser)));
        }

        /// <summary>
        /// Clears triggers on the device only; the local Triggers list stays as it was until the
        /// next Refresh.
        /// </summary>
        private void TriggerClearParser(object sender, CommandLineEventArgs args) {
            if (args.Line.StartsWith("Relay Control Triggers Cleared")) {
                args.Success = true;
            }
        }

        /// <summary>
        /// Watches general device output, not a command reply, and sets State from the firmware's
        /// active/inactive notices. Each match raises StateChanged.
        /// </summary>
        internal void RelayControlParser(object sender, CommandLineEventArgs args) {
            if (args.Line.Contains("tp_relay_control: Relay Control Triggers Active!")) {
                State = RELAY_CONTROL_STATE.RELAY_CONTROL_ACTIVE;
                StateChanged?.Invoke(this, new EventArgs());

            }
            else if (args.Line.Contains("tp_relay_control: Relay Control Triggers Inactive!")) {
                State = RELAY_CONTROL_STATE.RELAY_CONTROL_INACTIVE;
                StateChanged?.Invoke(this, new EventArgs());
            }
        }

    }

}
