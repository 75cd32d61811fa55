/*
 * Maps a fixed catalogue of device settings between a WinForms tree view and an XML file whose
 * root element is Settings. A static constructor builds a tree of SettingsGroup entries keyed by
 * XML element name. Each entry holds a display label and, for groups, a child dictionary. Writing
 * walks a TreeNodeCollection alongside that catalogue. It emits only checked nodes whose Name is a
 * known key at that level, and takes a leaf's value from the text after its first tab. Reading
 * walks the XML the same way and adds a TreeNode for each known element, whose text is the label
 * followed by the element's content, so a tree that was read can be written back with the same
 * values.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

namespace rucksack
{
    /// <summary>
    /// All state is the static catalogue, built once by the type initializer before first use; the
    /// read and write methods only look things up in it and never add to or remove from it.
    /// </summary>
    public static class XMLSettings
    {
        #region Properties
        /// <summary>
        /// Each dictionary key is the exact XML element name, so renaming a key changes the written
        /// file format and makes that element in existing files fall through to Skip on read.
        /// </summary>
        public static readonly Dictionary<string, SettingsGroup> Main;
        public static readonly Dictionary<string, SettingsGroup> Modem;
        public static readonly Dictionary<string, SettingsGroup> MQTT;
        public static readonly Dictionary<string, SettingsGroup> Sparkplug;
        public static readonly Dictionary<string, SettingsGroup> GPS;
        public static readonly Dictionary<string, SettingsGroup> Pressure;
        public static readonly Dictionary<string, SettingsGroup> IO;
        public static readonly Dictionary<string, SettingsGroup> A2;
        /// <summary>
        /// Assigned by reference to the HART group's HARTDevicePollingAddresses entry, so this
        /// field and that entry's Settings are the same dictionary object; the same holds for every
        /// child dictionary below.
        /// </summary>
        public static readonly Dictionary<string, SettingsGroup> HARTDevices;
        public static readonly Dictionary<string, SettingsGroup> HART;
        public static readonly Dictionary<string, SettingsGroup> ModbusMap;
        public static readonly Dictionary<string, SettingsGroup> Modbus;
        public static readonly Dictionary<string, SettingsGroup> SDI12Map;
        public static readonly Dictionary<string, SettingsGroup> SDI12;
        public static readonly Dictionary<string, SettingsGroup> Flow;
        public static readonly Dictionary<string, SettingsGroup> Daughtercard;
        public static readonly Dictionary<string, SettingsGroup> FastReportingTriggers;
        public static readonly Dictionary<string, SettingsGroup> FastReporting;
        public static readonly Dictionary<string, SettingsGroup> RelayControlTriggers;
        public static readonly Dictionary<string, SettingsGroup> RelayControl;
        /// <summary>
        /// Root of the catalogue: both public methods start their recursion here, matching tree
        /// nodes and XML elements directly under Settings against these 15 group keys.
        /// </summary>
        public static readonly Dictionary<string, SettingsGroup> SettingsGroups;
        #endregion

        #region Constructor
        // Builds the known settings hierarchy with display labels
        static XMLSettings()
        {
            // Leaf labels end with a tab. Reading builds node text as label plus value, e.g. "Node
            // Name: " and a tab followed by "Site7". Writing takes the text after the first tab
            // and trims it, giving back "Site7".
            Main = new Dictionary<string, SettingsGroup>()
            {
                { "NodeName", new SettingsGroup() { Text = "Node Name: \t" } },
                { "ReportInterval", new SettingsGroup() { Text = "Report Interval (hh:mm:ss): \t" } },
                { "SampleInterval", new SettingsGroup() { Text = "Sample Interval: \t" } },
                { "NTPServer", new SettingsGroup() { Text = "Network Time (NTP) Server: \t" } }
            };

            Modem = new Dictionary<string, SettingsGroup>()
            {
                { "APN", new SettingsGroup() { Text = "Access Point Name (APN): \t" } },
                { "RadioMode", new SettingsGroup() { Text = "Cellular Radio Mode: \t" } },
                { "LTEMNBIoTMode", new SettingsGroup() { Text = "LTE-M/NB-IoT Mode: \t" } },
                { "FallbackDNSServer", new SettingsGroup() { Text = "Fallback DNS Server: \t" } }
            };

            // The hostname and port for brokers 2 and 3 are separate flat leaves, not a nested
            // group, so each one is written or left out by its own checked state.
            MQTT = new Dictionary<string, SettingsGroup>()
            {
                { "CloudService", new SettingsGroup() { Text = "Cloud Service: \t" } },
                { "BrokerHostname", new SettingsGroup() { Text = "Broker 1 Hostname: \t" } },
                { "BrokerPort", new SettingsGroup() { Text = "Broker 1 Port: \t" } },
                { "BrokerHostname2", new SettingsGroup() { Text = "Broker 2 Hostname: \t" } },
                { "BrokerPort2", new SettingsGroup() { Text = "Broker 2 Port: \t" } },
                { "BrokerHostname3", new SettingsGroup() { Text = "Broker 3 Hostname: \t" } },
                { "BrokerPort3", new SettingsGroup() { Text = "Broker 3 Port: \t" } },
                { "Username", new SettingsGroup() { Text = "Username: \t" } },
                { "Password", new SettingsGroup() { Text = "Password: \t" } },
                { "ClientID", new SettingsGroup() { Text = "Client ID: \t" } },
                { "Keepalive", new SettingsGroup() { Text = "Keepalive (mm:ss): \t" } },
                { "TLSLevel", new SettingsGroup() { Text = "TLS Mode: \t" } },
                { "TLSCertificate", new SettingsGroup() { Text = "TLS Certificate: \t" } }
            };

            Sparkplug = new Dictionary<string, SettingsGroup>()
            {
                { "GroupID", new SettingsGroup() { Text = "Group ID: \t" } },
                { "EdgeNodeID", new SettingsGroup() { Text = "Edge Node ID: \t" } },
                { "RequireServerState", new SettingsGroup() { Text = "Require Primary Host ONLINE to Publish: \t" } },
                { "PrimaryHostIDList", new SettingsGroup() { Text = "Primary Host ID List: \t" } }
            };

            GPS = new Dictionary<string, SettingsGroup>()
            {
                { "UpdateInterval", new SettingsGroup() { Text = "Automatic Update Interval: \t" } }
            };

            // Each alarm's Enable and Threshold are independent leaf elements, so a file may
            // contain either one without the other.
            Pressure = new Dictionary<string, SettingsGroup>()
            {
                { "PressureScaleUnits", new SettingsGroup() { Text = "Pressure Scale Units: \t" } },
                { "ScaleLowValue", new SettingsGroup() { Text = "Scale Low Value: \t" } },
                { "ScaleHighValue", new SettingsGroup() { Text = "Scale High Value: \t" } },
                { "ScaleUnits", new SettingsGroup() { Text = "Scale Units: \t" } },
                { "ScaleAdjustment", new SettingsGroup() { Text = "Scale Adjustment +/-: \t" } },
                { "SpecificGravity", new SettingsGroup() { Text = "Specific Gravity (Liquids): \t" } },
                { "PressureSampleInterval", new SettingsGroup() { Text = "Pressure Sample Interval: \t" } },
                { "LowAlarmEnable", new SettingsGroup() { Text = "Low Alarm: \t" } },
                { "LowAlarmThreshold", new SettingsGroup() { Text = "Low Alarm Threshold: \t" } },
                { "HighAlarmEnable", new SettingsGroup() { Text = "High Alarm: \t" } },
                { "HighAlarmThreshold", new SettingsGroup() { Text = "High Alarm Threshold: \t" } }
            };

            IO = new Dictionary<string, SettingsGroup>()
            {
                { "AnalogSensorVoltage", new SettingsGroup() { Text = "Analog Sensor Voltage (VDC): \t" } },
                { "AnalogSensorOnTime", new SettingsGroup() { Text = "Analog Sensor On Time (sec): \t" } },
                { "AIN1AnalogMode", new SettingsGroup() { Text = "AIN1 Analog Mode: \t" } },
                { "AIN1ScaleUnits", new SettingsGroup() { Text = "AIN1 Scale Units: \t" } },
                { "AIN1ScaleLow", new SettingsGroup() { Text = "AIN1 Scale Low: \t" } },
                { "AIN1ScaleHigh", new SettingsGroup() { Text = "AIN1 Scale High: \t" } },
                { "AIN1LowAlarmThreshold", new SettingsGroup() { Text = "AIN1 Low Alarm Threshold: \t" } },
                { "AIN1HighAlarmThreshold", new SettingsGroup() { Text = "AIN1 High Alarm Threshold: \t" } },
                { "DIN1ReportOnChange", new SettingsGroup() { Text = "DIN1 Report On Change: \t" } },
                { "DIN1DebounceDelay", new SettingsGroup() { Text = "DIN1 Debounce Delay (ms): \t" } },
                { "DIN2ReportOnChange", new SettingsGroup() { Text = "DIN2 Report On Change: \t" } },
                { "DIN2DebounceDelay", new SettingsGroup() { Text = "DIN2 Debounce Delay (ms): \t" } },
                { "DOUT1FailsafeTimer", new SettingsGroup() { Text = "DOUT1 Failsafe Timer: \t" } }
            };

            // The AIN2, AIN3 and DIN3 settings live under the A2 group rather than IO, so in the
            // file they are children of an A2 element.
            A2 = new Dictionary<string, SettingsGroup>()
            {
                { "AIN2AnalogMode", new SettingsGroup() { Text = "AIN2 Analog Mode: \t" } },
                { "AIN2ScaleUnits", new SettingsGroup() { Text = "AIN2 Scale Units: \t" } },
                { "AIN2ScaleLow", new SettingsGroup() { Text = "AIN2 Scale Low: \t" } },
                { "AIN2ScaleHigh", new SettingsGroup() { Text = "AIN2 Scale High: \t" } },
                { "AIN2LowAlarmThreshold", new SettingsGroup() { Text = "AIN2 Low Alarm Threshold: \t" } },
                { "AIN2HighAlarmThreshold", new SettingsGroup() { Text = "AIN2 High Alarm Threshold: \t" } },
                { "AIN3AnalogMode", new SettingsGroup() { Text = "AIN3 Analog Mode: \t" } },
                { "AIN3ScaleUnits", new SettingsGroup() { Text = "AIN3 Scale Units: \t" } },
                { "AIN3ScaleLow", new SettingsGroup() { Text = "AIN3 Scale Low: \t" } },
                { "AIN3ScaleHigh", new SettingsGroup() { Text = "AIN3 Scale High: \t" } },
                { "AIN3LowAlarmThreshold", new SettingsGroup() { Text = "AIN3 Low Alarm Threshold: \t" } },
                { "AIN3HighAlarmThreshold", new SettingsGroup() { Text = "AIN3 High Alarm Threshold: \t" } },
                { "DIN3ReportOnChange", new SettingsGroup() { Text = "DIN3 Report On Change: \t" } },
                { "DIN3DebounceDelay", new SettingsGroup() { Text = "DIN3 Debounce Delay (ms): \t" } }
            };

            // HART device polling addresses 0 - 15
            HARTDevices = new Dictionary<string, SettingsGroup>();
            // Produces keys HART0 to HART15 (16 leaves) with labels like "3: " plus a tab, so a
            // HART3 element holding X reads back as node text "3: ", a tab, then X.
            for (int i = 0; i <= 15; i++)
                HARTDevices.Add("HART" + i, new SettingsGroup() { Text = i + ": \t" });

            // HART repeats the DIN3 keys used in A2. This works because each group has its own
            // dictionary and lookups are always made in the current parent's dictionary. The group
            // label has no tab because group text is never parsed for a value.
            HART = new Dictionary<string, SettingsGroup>()
            {
                { "DIN3ReportOnChange", new SettingsGroup() { Text = "DIN3 Report On Change: \t" } },
                { "DIN3DebounceDelay", new SettingsGroup() { Text = "DIN3 Debounce Delay (ms): \t" } },
                { "HARTDevicePollingAddresses", new SettingsGroup() { Text = "HART Device Polling Addresses", Settings = HARTDevices } },
                { "HARTMultimasterSupport", new SettingsGroup() { Text = "HART Multimaster Support: \t" } }
            };

            // Modbus map entries 1 - 96
            ModbusMap = new Dictionary<string, SettingsGroup>();
            // Map entries have empty labels, so a leaf's node text is just its value. On write,
            // IndexOf of the tab returns -1, plus one gives 0, and the whole trimmed text is
            // written.
            for (int i = 1; i <= 96; i++)
                ModbusMap.Add("MapEntry" + i, new SettingsGroup());

            // The map is nested one level down, so its entries appear in the file as
            // Settings/Modbus/ModbusMap/MapEntryN.
            Modbus = new Dictionary<string, SettingsGroup>()
            {
                { "RS485BaudRate", new SettingsGroup() { Text = "RS-485 Baud Rate: \t" } },
                { "RS485UARTMode", new SettingsGroup() { Text = "RS-485 UART Mode: \t" } },
                { "RequestDelay", new SettingsGroup() { Text = "Request Delay (ms): \t" } },
                { "ResponseTimeout", new SettingsGroup() { Text = "Respone Timeout (ms): \t" } },
                { "RegisterFormat", new SettingsGroup() { Text = "Register Format: \t" } },
                { "ForceWriteMultiple", new SettingsGroup() { Text = "Force Write Multiple: \t" } },
                { "ModbusMap", new SettingsGroup() { Text = "Modbus Map", Settings = ModbusMap } }
            };

            // SDI-12 map entries 1 - 16
            SDI12Map = new Dictionary<string, SettingsGroup>();
            // Keys MapEntry1 to MapEntry16 reuse the Modbus map names but sit in their own
            // dictionary, so they never clash.
            for (int i = 1; i <= 16; i++)
                SDI12Map.Add("MapEntry" + i, new SettingsGroup());

            // This group holds only its map, so an SDI12 element with no SDI12Map child reads back
            // as a group node with no children.
            SDI12 = new Dictionary<string, SettingsGroup>()
            {
                { "SDI12Map", new SettingsGroup() { Text = "SDI12 Map", Settings = SDI12Map } }
            };

            // Flow keys are flat leaves for each input. The AIN inputs have no K-factor key, so an
            // element with such a name would be skipped on read.
            Flow = new Dictionary<string, SettingsGroup>()
            {
                { "ContractMode", new SettingsGroup() { Text = "Contract Mode: \t" } },
                { "ContractHour", new SettingsGroup() { Text = "Contract Hour: \t" } },
                { "ContractMinute", new SettingsGroup() { Text = "Contract Minute: \t" } },
                { "DIN1FlowMeasurement", new SettingsGroup() { Text = "DIN1 Flow Measurement: \t" } },
                { "DIN1FlowKFactor", new SettingsGroup() { Text = "DIN1 Flow K-factor: \t" } },
                { "DIN1VolumeUnits", new SettingsGroup() { Text = "DIN1 Volume Units: \t" } },
                { "DIN1FlowRateUnits", new SettingsGroup() { Text = "DIN1 Flow Rate Units: \t" } },
                { "DIN1TimebaseUnits", new SettingsGroup() { Text = "DIN1 Timebase Units: \t" } },
                { "DIN2FlowMeasurement", new SettingsGroup() { Text = "DIN2 Flow Measurement: \t" } },
                { "DIN2FlowKFactor", new SettingsGroup() { Text = "DIN2 Flow K-factor: \t" } },
                { "DIN2VolumeUnits", new SettingsGroup() { Text = "DIN2 Volume Units: \t" } },
                { "DIN2FlowRateUnits", new SettingsGroup() { Text = "DIN2 Flow Rate Units: \t" } },
                { "DIN2TimebaseUnits", new SettingsGroup() { Text = "DIN2 Timebase Units: \t" } },
                { "DIN3FlowMeasurement", new SettingsGroup() { Text = "DIN3 Flow Measurement: \t" } },
                { "DIN3FlowKFactor", new SettingsGroup() { Text = "DIN3 Flow K-factor: \t" } },
                { "DIN3VolumeUnits", new SettingsGroup() { Text = "DIN3 Volume Units: \t" } },
                { "DIN3FlowRateUnits", new SettingsGroup() { Text = "DIN3 Flow Rate Units: \t" } },
                { "DIN3TimebaseUnits", new SettingsGroup() { Text = "DIN3 Timebase Units: \t" } },
                { "AIN1FlowMeasurement", new SettingsGroup() { Text = "AIN1 Flow Measurement: \t" } },
                { "AIN1VolumeUnits", new SettingsGroup() { Text = "AIN1 Volume Units: \t" } },
                { "AIN1TimebaseUnits", new SettingsGroup() { Text = "AIN1 Timebase Units: \t" } },
                { "AIN1FlowRateUnits", new SettingsGroup() { Text = "AIN1 Flow Rate Units: \t" } },
                { "AIN2FlowMeasurement", new SettingsGroup() { Text = "AIN2 Flow Measurement: \t" } },
                { "AIN2VolumeUnits", new SettingsGroup() { Text = "AIN2 Volume Units: \t" } },
                { "AIN2TimebaseUnits", new SettingsGroup() { Text = "AIN2 Timebase Units: \t" } },
                { "AIN2FlowRateUnits", new SettingsGroup() { Text = "AIN2 Flow Rate Units: \t" } },
                { "AIN3FlowMeasurement", new SettingsGroup() { Text = "AIN3 Flow Measurement: \t" } },
                { "AIN3VolumeUnits", new SettingsGroup() { Text = "AIN3 Volume Units: \t" } },
                { "AIN3TimebaseUnits", new SettingsGroup() { Text = "AIN3 Timebase Units: \t" } },
                { "AIN3FlowRateUnits", new SettingsGroup() { Text = "AIN3 Flow Rate Units: \t" } }
            };

            Daughtercard = new Dictionary<string, SettingsGroup>()
            {
                { "DaughtercardSelected", new SettingsGroup() { Text = "Daughtercard Selected: \t" } }
            };

            // Fast reporting triggers 1 - 4
            FastReportingTriggers = new Dictionary<string, SettingsGroup>();
            // Trigger1 to Trigger4 have empty labels, so like the map entries their node text is
            // the raw value.
            for (int i = 1; i <= 4; i++)
                FastReportingTriggers.Add("Trigger" + i, new SettingsGroup());

            // Besides its leaves, this group nests FastReportingTriggers, so its XML mixes value
            // elements with one child group element.
            FastReporting = new Dictionary<string, SettingsGroup>()
            {
                { "FastReportingEnabled", new SettingsGroup() { Text = "Fast Reporting: \t" } },
                { "FastReportingTriggers", new SettingsGroup() { Text = "Fast Reporting Triggers", Settings = FastReportingTriggers } },
                { "FastReportingCondition", new SettingsGroup() { Text = "Trigger Fast Reporting Condition: \t" } },
                { "FastReportingMode", new SettingsGroup() { Text = "Remain Fast Reporting Condition: \t" } },
                { "FastReportingDuration", new SettingsGroup() { Text = "Fast Reporting Duration: \t" } },
                { "FastReportingReportInterval", new SettingsGroup() { Text = "Fast Reporting Report Interval (hh:mm:ss): \t" } },
                { "FastReportingAnalogSensorOnTime", new SettingsGroup() { Text = "Fast Reporting Analog Sensor On Time (sec): \t" } }
            };

            // Relay control triggers 1 - 8
            RelayControlTriggers = new Dictionary<string, SettingsGroup>();
            // Trigger1 to Trigger8; these names overlap with fast reporting's triggers but live in
            // a separate dictionary.
            for (int i = 1; i <= 8; i++)
                RelayControlTriggers.Add("Trigger" + i, new SettingsGroup());

            // RelayControlMinEnergize and RelayControlMinEnergizeTime are distinct keys with
            // different labels, so both can appear in one file.
            RelayControl = new Dictionary<string, SettingsGroup>()
            {
                { "RelayControlEnabled", new SettingsGroup() { Text = "Relay Control: \t" } },
                { "RelayControlTriggers", new SettingsGroup() { Text = "Relay Control Triggers", Settings = RelayControlTriggers } },
                { "RelayControlCondition", new SettingsGroup() { Text = "Trigger Relay Control Condition: \t" } },
                { "RelayControlMinEnergize", new SettingsGroup() { Text = "Relay Control Min. Energize Time (hh:mm:ss): \t" } },
                { "RelayControlMinEnergizeTime", new SettingsGroup() { Text = "Relay Control Min. Energize Time (sec): \t" } },
                { "RelayControlFailsafe", new SettingsGroup() { Text = "Relay Control Failsafe: \t" } },
                { "RelayControlLatch", new SettingsGroup() { Text = "Relay Control Latch: \t" } }
            };

            // Top level groups
            SettingsGroups = new Dictionary<string, SettingsGroup>()
            {
                { "Main", new SettingsGroup() { Text = "Main", Settings = Main } },
                { "Modem", new SettingsGroup() { Text = "Modem", Settings = Modem } },
                { "MQTT", new SettingsGroup() { Text = "MQTT", Settings = MQTT } },
                { "Sparkplug", new SettingsGroup() { Text = "Sparkplug", Settings = Sparkplug } },
                { "GPS", new SettingsGroup() { Text = "GPS", Settings = GPS } },
                { "Pressure", new SettingsGroup() { Text = "Pressure", Settings = Pressure } },
                { "IO", new SettingsGroup() { Text = "I/O", Settings = IO } },
                { "A2", new SettingsGroup() { Text = "A2", Settings = A2 } },
                { "HART", new SettingsGroup() { Text = "HART", Settings = HART } },
                { "Modbus", new SettingsGroup() { Text = "Modbus", Settings = Modbus } },
                { "SDI12", new SettingsGroup() { Text = "SDI12", Settings = SDI12 } },
                { "Flow", new SettingsGroup() { Text = "Flow", Settings = Flow } },
                { "Daughtercard", new SettingsGroup() { Text = "Daughtercard", Settings = Daughtercard } },
                { "FastReporting", new SettingsGroup() { Text = "Fast Reporting", Settings = FastReporting } },
                { "RelayControl", new SettingsGroup() { Text = "Relay Control", Settings = RelayControl } }
            };
        }
        #endregion

        #region Methods
        // Writes each active (checked) node starting with nodes as element with value
        private static void WriteTreeNodeToXML(XmlWriter writer, Dictionary<string, SettingsGroup> settings, TreeNodeCollection nodes)
        {
            // Output order follows the tree's node order, not dictionary order. An unchecked node
            // drops its whole subtree. A node whose Name is not a key in the current dictionary is
            // ignored, so nodes added outside the catalogue never reach the file.
            foreach (TreeNode node in nodes)
                if (node.Checked && (settings != null) && settings.ContainsKey(node.Name))
                    if (settings[node.Name].Settings != null)
                    {
                        // Write element with subnodes as children
                        writer.WriteStartElement(node.Name);
                        // Recursion pairs the child dictionary with this node's own children; a
                        // checked group whose children are all unchecked still produces an empty
                        // element.
                        WriteTreeNodeToXML(writer, settings[node.Name].Settings, node.Nodes);
                        // Closes the group element opened above, so nesting in the XML mirrors
                        // nesting in the tree.
                        writer.WriteEndElement();
                    }
                    else
                        // Write element with value
                        writer.WriteElementString(node.Name, node.Text.Substring(node.Text.IndexOf('\t') + 1).Trim());
        }

        // Create XML file from checked nodes & preserve comment
        public static void WriteSettingTreeToXML(TreeNodeCollection nodes, string filePath, string comment)
        {
            // The catch only rethrows, so file-creation and write errors from XmlWriter reach the
            // caller unchanged.
            try
            {
                // The indentation whitespace added here is dropped again on read, because the
                // reader settings ignore whitespace.
                XmlWriterSettings settings = new XmlWriterSettings() { Encoding = Encoding.UTF8, Indent = true };
                // XmlWriter.Create with a path creates the file, or overwrites it if it already
                // exists.
                XmlWriter writer = XmlWriter.Create(filePath, settings);
                writer.WriteStartDocument();
                // The comment goes after the XML declaration and before the root element; it is
                // discarded on read because the reader ignores comments.
                if (!string.IsNullOrEmpty(comment))
                    writer.WriteComment(comment);
                // The root name must stay Settings, since ReadXMLToSettingsTree only loads a file
                // whose root element has this name.
                writer.WriteStartElement("Settings");

                // Write enabled nodes
                WriteTreeNodeToXML(writer, SettingsGroups, nodes);

                // Close out
                writer.WriteEndElement();
                // WriteEndDocument closes any still-open elements; Flush and Close then push
                // everything to the file.
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
            catch { throw; }
        }

        // Recurse and read nodes starting with the current element
        private static void ReadXMLToTreeNode(XmlReader reader, Dictionary<string, SettingsGroup> settings, TreeNodeCollection nodes)
        {
            // Step to next
            reader.ReadStartElement();

            // Subnode found, add to tree & read contents
            while (reader.IsStartElement())
                if((settings != null) && settings.ContainsKey(reader.Name) && !nodes.ContainsKey(reader.Name))
                    if (settings[reader.Name].Settings != null)
                    {
                        // Create & route to children
                        TreeNode node = nodes.Add(reader.Name, settings[reader.Name].Text);
                        // Cursor contract for reading: ReadStartElement consumes a start tag, and
                        // each loop pass leaves the reader on the next sibling or on the parent's
                        // end tag, which ReadEndElement then consumes. For an empty group such as
                        // <HART/> there is no recursion and the reader stays on that element. The
                        // next pass finds HART already in nodes, and Skip moves past it. The same
                        // ContainsKey check keeps only the first copy of a repeated element.
                        // ReadElementContentAsString reads a leaf's text and also steps past its
                        // end tag.
                        if(!reader.IsEmptyElement)
                            ReadXMLToTreeNode(reader, settings[reader.Name].Settings, node.Nodes);
                    }
                    else
                        // Read & append data
                        nodes.Add(reader.Name, settings[reader.Name].Text + reader.ReadElementContentAsString());
                else
                    // Pass through unrecognized element
                    reader.Skip();

            // Step out
            reader.ReadEndElement();
        }

        // Read XML file to node collection
        public static void ReadXMLToSettingsTree(string filePath, TreeNodeCollection nodes)
        {
            // The empty catch swallows every failure, such as a missing file or malformed XML, so
            // the caller gets no signal and the tree keeps whatever nodes were added before the
            // error. The collection is not cleared first, so a top-level node that already has a
            // group's Name blocks that group from loading. Added nodes keep TreeNode's default
            // Checked of false, so none of them is written back until it is checked.
            try
            {
                // Ignoring comments, processing instructions and whitespace means IsStartElement
                // and ReadElementContentAsString see only elements and text, so indentation and
                // the writer's comment never become nodes.
                XmlReaderSettings settings = new XmlReaderSettings() { IgnoreComments = true, IgnoreProcessingInstructions = true, IgnoreWhitespace = true };
                // The scan stops at the first Settings start tag at any depth. Loading then
                // requires that tag to be the root, so a file shaped like
                // <Config><Settings>…</Settings></Config> stops at depth 1 and loads nothing. With
                // no Settings element at all, the reader ends at end of file and the tree is left
                // as it was.
                using (XmlReader reader = XmlReader.Create(filePath, settings))
                {
                    // Skip until 'Settings' or end
                    while (reader.Read())
                        if (reader.IsStartElement() && (reader.Name == "Settings"))
                            break;

                    // Settings found, or at end. Verify reader is on 'Settings' element at depth 0 & start filling tree
                    if (reader.IsStartElement() && (reader.Name == "Settings") && (reader.Depth == 0))
                        // Start recursive call
                        ReadXMLToTreeNode(reader, SettingsGroups, nodes);
                }
            }
            catch { }
        }
        #endregion

        #region XMLSettingsGroup
        // Lists child elements and text description of enclosing elements
        public class SettingsGroup
        {
            /// <summary>
            /// Null marks a leaf, whose value is the element's text; non-null marks a group, whose
            /// child elements are looked up in this dictionary. Both directions decide leaf or
            /// group only from this field.
            /// </summary>
            public Dictionary<string, SettingsGroup> Settings = null;
            /// <summary>
            /// Display label used as node text on read. For a leaf it is the prefix before the
            /// value and ends with a tab; it is empty for map entries and triggers.
            /// </summary>
            public string Text = string.Empty;
        }
        #endregion
    }
}
