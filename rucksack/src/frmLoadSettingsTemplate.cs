/*
 * Lets the user pick a settings XML file, shows it as a checkable tree of categories, marks in
 * yellow the settings that differ from the connected device, and writes the checked ones either to
 * the device or, in offline mode, to the main form. When the form is shown, the file is read into
 * the tree; each category with children is checked, expanded and compared, and anything the device
 * or offline variant cannot take is unchecked and grayed so BeforeCheck refuses it. The button
 * runs ApplySettingsTask, a status refresh and RebootTask in turn, each on a background task
 * behind a busy-wait dialog. Each Apply method stops at its first failed command and returns that
 * status.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace rucksack
{
    public partial class frmLoadSettingsTemplate : Form
    {
        /// <summary>
        /// Main form. It supplies the settings directory, offline mode and variant, the Modbus,
        /// SDI12, report-trigger and relay-control editors, and the offline apply methods that
        /// ApplySettingsOfflineTask hands checked categories to.
        /// </summary>
        private frmMain parent;
        /// <summary>
        /// Busy-wait dialog for the background step now running. The button handler makes a new one
        /// before each task starts. The tasks reach it only through Invoke, for progress messages
        /// and for the Done decision that ends or repeats their loops.
        /// </summary>
        private frmBusyWait busyWait;
        /// <summary>
        /// Device whose current state the Highlight methods compare against and whose setters the
        /// Apply methods call. In offline mode it is still read for IMEI and sensor raw values when
        /// default-marked nodes are rewritten.
        /// </summary>
        private SFCore.Ranger ranger;

        /// <summary>
        /// Needs the device and the main form before the tree is filled, because the Shown handler
        /// reads parent.SettingsDirectory and the offline flags.
        /// </summary>
        public frmLoadSettingsTemplate(SFCore.Ranger ranger, frmMain parent)
        {
            InitializeComponent();
            Skin.ApplySkin(this);
            this.ranger = ranger;
            this.parent = parent;

            settingsTree.DoubleBuffered(true);

            // Offline mode stores settings on the main form instead of sending them to a device,
            // so the button is relabelled to match.
            if (this.parent.getOfflineMode())
            {
                btnLoadSettingsTemplateAs.Text = "Load Selected Settings";
            }
        }

        /// <summary>
        /// Runs once when the form first appears. It opens the file dialog at once, and a cancelled
        /// dialog closes the form without showing the tree. Every category block below sets the
        /// check state first, so that the AfterCheck cascade checks all of its settings. Only after
        /// that do the Highlight methods and settingsTree_DisableNode uncheck and gray the entries
        /// that cannot be applied.
        /// </summary>
        private void frmLoadSettingsTemplate_Shown(object sender, EventArgs e)
        {
            // Creates the settings folder if it is missing, so the dialog has an existing folder
            // to open in.
            if (!System.IO.Directory.Exists(parent.SettingsDirectory))
            {
                System.IO.Directory.CreateDirectory(parent.SettingsDirectory);
            }

            // load all available settings
            loadDialog.InitialDirectory = parent.SettingsDirectory;
            // Any result other than OK ends in the else branch, which closes the form with nothing
            // loaded.
            if (DialogResult.OK == loadDialog.ShowDialog())
            {
                // rebuild node tree
                settingsTree.Nodes.Clear();
                // Rebuilds the whole tree from the chosen file. Each top-level node is keyed by a
                // category name such as "Main" or "MQTT", and each child is keyed by a setting
                // name. The blocks below look them up with ContainsKey before using them.
                XMLSettings.ReadXMLToSettingsTree(loadDialog.FileName, settingsTree.Nodes);

                if (settingsTree.Nodes.ContainsKey("Main"))
                {
                    // A category with no children stays unchecked. Setting Checked raises
                    // AfterCheck, which bolds the node and checks all of its children through
                    // CheckUncheckAllTreeNodes.
                    settingsTree.Nodes["Main"].Checked = settingsTree.Nodes["Main"].Nodes.Count > 0;

                    // A child whose text carries " (Default)" stands for the device's factory
                    // value. Its text is rebuilt from the XMLSettings.Main entry for the key, plus
                    // this device's modem IMEI, plus the marker again. The user then sees the
                    // value the factory default would give this unit, and ApplyMainSettings still
                    // sees the marker.
                    if (settingsTree.Nodes["Main"].Nodes.ContainsKey("NodeName")
                        && settingsTree.Nodes["Main"].Nodes["NodeName"].Text.Contains(" (Default)"))
                    {
                        settingsTree.Nodes["Main"].Nodes["NodeName"].Text = XMLSettings.Main["NodeName"].Text + ranger.Modem.IMEI + " (Default)";
                    }

                    // The comparison is skipped in offline mode, because there is no connected
                    // device state to compare against. A true result means at least one child
                    // differs, so the category turns yellow as well as the child.
                    settingsTree.Nodes["Main"].Expand();
                    if (!parent.getOfflineMode() && HighlightMainSettings(settingsTree.Nodes["Main"].Nodes))
                    {
                        settingsTree.Nodes["Main"].BackColor = System.Drawing.Color.Yellow;
                    }
                }

                //Modem Node
                if (settingsTree.Nodes.ContainsKey("Modem"))
                {
                    // Modem settings have no default-marker rewrite. Unsupported children are
                    // grayed inside HighlightModemSettings, and only while online.
                    settingsTree.Nodes["Modem"].Checked = settingsTree.Nodes["Modem"].Nodes.Count > 0;
                    settingsTree.Nodes["Modem"].Expand();
                    if (!parent.getOfflineMode() && HighlightModemSettings(settingsTree.Nodes["Modem"].Nodes))
                    {
                        settingsTree.Nodes["Modem"].BackColor = System.Drawing.Color.Yellow;
                    }
                }

                //MQTT nodes
                if (settingsTree.Nodes.ContainsKey("MQTT"))
                {
                    // Same pattern as Main. A " (Default)" ClientID is shown as the
                    // XMLSettings.MQTT text for the key followed by the modem IMEI.
                    settingsTree.Nodes["MQTT"].Checked = settingsTree.Nodes["MQTT"].Nodes.Count > 0;

                    if (settingsTree.Nodes["MQTT"].Nodes.ContainsKey("ClientID")
                        && settingsTree.Nodes["MQTT"].Nodes["ClientID"].Text.Contains(" (Default)"))
                    {
                        settingsTree.Nodes["MQTT"].Nodes["ClientID"].Text = XMLSettings.MQTT["ClientID"].Text + ranger.Modem.IMEI + " (Default)";
                    }

                    settingsTree.Nodes["MQTT"].Expand();
                    if (!parent.getOfflineMode() && HighlightMQTTSettings(settingsTree.Nodes["MQTT"].Nodes))
                    {
                        settingsTree.Nodes["MQTT"].BackColor = System.Drawing.Color.Yellow;
                    }
                }

                //Sparkplug nodes
                if (settingsTree.Nodes.ContainsKey("Sparkplug"))
                {
                    // Same pattern. A " (Default)" EdgeNodeID is shown as the
                    // XMLSettings.Sparkplug text followed by the modem IMEI.
                    settingsTree.Nodes["Sparkplug"].Checked = settingsTree.Nodes["Sparkplug"].Nodes.Count > 0;

                    if (settingsTree.Nodes["Sparkplug"].Nodes.ContainsKey("EdgeNodeID")
                        && settingsTree.Nodes["Sparkplug"].Nodes["EdgeNodeID"].Text.Contains(" (Default)"))
                    {
                        settingsTree.Nodes["Sparkplug"].Nodes["EdgeNodeID"].Text = XMLSettings.Sparkplug["EdgeNodeID"].Text + ranger.Modem.IMEI + " (Default)";
                    }

                    settingsTree.Nodes["Sparkplug"].Expand();
                    if (!parent.getOfflineMode() && HighlightSparkplugSettings(settingsTree.Nodes["Sparkplug"].Nodes))
                    {
                        settingsTree.Nodes["Sparkplug"].BackColor = System.Drawing.Color.Yellow;
                    }
                }

                //GPS nodes
                if (settingsTree.Nodes.ContainsKey("GPS"))
                {
                    // GPS always takes part when present and only its UpdateInterval is compared.
                    settingsTree.Nodes["GPS"].Checked = settingsTree.Nodes["GPS"].Nodes.Count > 0;
                    settingsTree.Nodes["GPS"].Expand();
                    if (!parent.getOfflineMode() && HighlightGPSSettings(settingsTree.Nodes["GPS"].Nodes))
                    {
                        settingsTree.Nodes["GPS"].BackColor = System.Drawing.Color.Yellow;
                    }
                }

                //Pressure nodes
                if (settingsTree.Nodes.ContainsKey("Pressure"))
                {
                    // The Pressure category is taken when offline with the Pressure variant, or
                    // when a connected device reports 3V hardware. Because && binds tighter than
                    // ||, the two halves are separate alternatives. If the file has a Pressure
                    // node, the else branch below is skipped entirely, so IO, A2, HART, Modbus,
                    // SDI12, Flow and Daughtercard nodes are neither checked, highlighted nor
                    // grayed here.
                    if (parent.getOfflineMode() && parent.getOfflineVariant() == SFCore.Ranger.Variant.Pressure
                        || ranger.IsConnected && ranger.HWConfigIs3V)
                    {
                        settingsTree.Nodes["Pressure"].Checked = settingsTree.Nodes["Pressure"].Nodes.Count > 0;
                        settingsTree.Nodes["Pressure"].Expand();
                        if (!parent.getOfflineMode() && HighlightPressureSettings(settingsTree.Nodes["Pressure"].Nodes))
                        {
                            settingsTree.Nodes["Pressure"].BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    else
                    {
                        // Unchecks and grays the whole category and its children. BeforeCheck then
                        // refuses any later attempt to tick them.
                        settingsTree_DisableNode(settingsTree.Nodes, "Pressure");
                    }
                }
                else
                {
                    //IO nodes
                    if (settingsTree.Nodes.ContainsKey("IO"))
                    {
                        // IO is the complement of the Pressure rule. It applies offline with any
                        // variant other than Pressure, or online on hardware that is not 3V.
                        if (parent.getOfflineMode() && parent.getOfflineVariant() != SFCore.Ranger.Variant.Pressure
                            || ranger.IsConnected && !ranger.HWConfigIs3V)
                        {
                            settingsTree.Nodes["IO"].Checked = settingsTree.Nodes["IO"].Nodes.Count > 0;
                            
                            // The three AIN1 default-marked entries are rebuilt from the device's
                            // first analog input, taking raw units, raw low and raw high from
                            // ranger.Sensor.AIN[0]. This shows what a factory reset of that
                            // channel would leave.
                            if (settingsTree.Nodes["IO"].Nodes.ContainsKey("AIN1ScaleUnits")
                                && settingsTree.Nodes["IO"].Nodes["AIN1ScaleUnits"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["IO"].Nodes["AIN1ScaleUnits"].Text = XMLSettings.IO["AIN1ScaleUnits"].Text + ranger.Sensor.AIN[0].ScaleUnitsRaw + " (Default)";
                            }
                            if (settingsTree.Nodes["IO"].Nodes.ContainsKey("AIN1ScaleLow")
                                && settingsTree.Nodes["IO"].Nodes["AIN1ScaleLow"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["IO"].Nodes["AIN1ScaleLow"].Text = XMLSettings.IO["AIN1ScaleLow"].Text + ranger.Sensor.AIN[0].RawLow + " (Default)";
                            }
                            if (settingsTree.Nodes["IO"].Nodes.ContainsKey("AIN1ScaleHigh")
                                && settingsTree.Nodes["IO"].Nodes["AIN1ScaleHigh"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["IO"].Nodes["AIN1ScaleHigh"].Text = XMLSettings.IO["AIN1ScaleHigh"].Text + ranger.Sensor.AIN[0].RawHigh + " (Default)";
                            }

                            settingsTree.Nodes["IO"].Expand();
                            if (!parent.getOfflineMode() && HighlightIOSettings(settingsTree.Nodes["IO"].Nodes))
                            {
                                settingsTree.Nodes["IO"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "IO");
                        }
                    }

                    //A2 nodes
                    if (settingsTree.Nodes.ContainsKey("A2"))
                    {
                        // A2 applies offline for the Standard or DIN variants. Online it applies
                        // when the firmware is Standard and the sensor supports the A2D1 card, or
                        // when the hardware has the DIN mount.
                        if (parent.getOfflineMode() && (parent.getOfflineVariant() == SFCore.Ranger.Variant.Standard || parent.getOfflineVariant() == SFCore.Ranger.Variant.DIN)
                            || (ranger.IsConnected && (ranger.FirmwareVariantIsStandard && ranger.Sensor.SupportsA2D1Card || ranger.HWConfigHasDINMount)))
                        {
                            settingsTree.Nodes["A2"].Checked = settingsTree.Nodes["A2"].Nodes.Count > 0;

                            if (settingsTree.Nodes["A2"].Nodes.ContainsKey("AIN2ScaleUnits")
                                && settingsTree.Nodes["A2"].Nodes["AIN2ScaleUnits"].Text.Contains(" (Default)"))
                            {
                                // AIN2 default entries take their raw values from AIN[1] and AIN3
                                // entries from AIN[2]. The tree key number is one higher than the
                                // array index.
                                settingsTree.Nodes["A2"].Nodes["AIN2ScaleUnits"].Text = XMLSettings.A2["AIN2ScaleUnits"].Text + ranger.Sensor.AIN[1].ScaleUnitsRaw + " (Default)";
                            }
                            if (settingsTree.Nodes["A2"].Nodes.ContainsKey("AIN2ScaleLow")
                                && settingsTree.Nodes["A2"].Nodes["AIN2ScaleLow"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["A2"].Nodes["AIN2ScaleLow"].Text = XMLSettings.A2["AIN2ScaleLow"].Text + ranger.Sensor.AIN[1].RawLow + " (Default)";
                            }
                            if (settingsTree.Nodes["A2"].Nodes.ContainsKey("AIN2ScaleHigh")
                                && settingsTree.Nodes["A2"].Nodes["AIN2ScaleHigh"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["A2"].Nodes["AIN2ScaleHigh"].Text = XMLSettings.A2["AIN2ScaleHigh"].Text + ranger.Sensor.AIN[1].RawHigh + " (Default)";
                            }


                            if (settingsTree.Nodes["A2"].Nodes.ContainsKey("AIN3ScaleUnits")
                                && settingsTree.Nodes["A2"].Nodes["AIN3ScaleUnits"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["A2"].Nodes["AIN3ScaleUnits"].Text = XMLSettings.A2["AIN3ScaleUnits"].Text + ranger.Sensor.AIN[2].ScaleUnitsRaw + " (Default)";
                            }
                            if (settingsTree.Nodes["A2"].Nodes.ContainsKey("AIN3ScaleLow") 
                                && settingsTree.Nodes["A2"].Nodes["AIN3ScaleLow"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["A2"].Nodes["AIN3ScaleLow"].Text = XMLSettings.A2["AIN3ScaleLow"].Text + ranger.Sensor.AIN[2].RawLow + " (Default)";
                            }
                            if (settingsTree.Nodes["A2"].Nodes.ContainsKey("AIN3ScaleHigh")
                                && settingsTree.Nodes["A2"].Nodes["AIN3ScaleHigh"].Text.Contains(" (Default)"))
                            {
                                settingsTree.Nodes["A2"].Nodes["AIN3ScaleHigh"].Text = XMLSettings.A2["AIN3ScaleHigh"].Text + ranger.Sensor.AIN[2].RawHigh + " (Default)";
                            }

                            settingsTree.Nodes["A2"].Expand();
                            if (!parent.getOfflineMode() && HighlightA2Settings(settingsTree.Nodes["A2"].Nodes))
                            {
                                settingsTree.Nodes["A2"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "A2");
                        }
                    }

                    // HART nodes
                    if (settingsTree.Nodes.ContainsKey("HART"))
                    {
                        // HART applies offline for the HART variant, or online when a HART card is
                        // fitted.
                        if (parent.getOfflineMode() && parent.getOfflineVariant() == SFCore.Ranger.Variant.HART
                            || ranger.IsConnected && ranger.HWConfigHasHARTCard)
                        {
                            settingsTree.Nodes["HART"].Checked = settingsTree.Nodes["HART"].Nodes.Count > 0;
                            settingsTree.Nodes["HART"].Expand();
                            if (!parent.getOfflineMode() && HighlightHARTSettings(settingsTree.Nodes["HART"].Nodes))
                            {
                                settingsTree.Nodes["HART"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "HART");
                        }
                    }

                    //Modbus nodes
                    if (settingsTree.Nodes.ContainsKey("Modbus"))
                    {
                        // Modbus applies offline for the Modbus or DIN variants, or online when an
                        // RS485 card or the DIN mount is fitted.
                        if (parent.getOfflineMode() && (parent.getOfflineVariant() == SFCore.Ranger.Variant.Modbus || parent.getOfflineVariant() == SFCore.Ranger.Variant.DIN)
                            || ranger.IsConnected && (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount))
                        {
                            settingsTree.Nodes["Modbus"].Checked = settingsTree.Nodes["Modbus"].Nodes.Count > 0;
                            settingsTree.Nodes["Modbus"].Expand();
                            if (!parent.getOfflineMode() && HighlightModbusSettings(settingsTree.Nodes["Modbus"].Nodes))
                            {
                                settingsTree.Nodes["Modbus"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "Modbus");
                        }
                    }

                    //SDI12 nodes
                    if (settingsTree.Nodes.ContainsKey("SDI12"))
                    {
                        // SDI12 applies offline for the SDI12 variant, or online when an SDI12
                        // card is fitted.
                        if (parent.getOfflineMode() && parent.getOfflineVariant() == SFCore.Ranger.Variant.SDI12
                            || ranger.IsConnected && ranger.HWConfigHasSDI12Card)
                        {
                            settingsTree.Nodes["SDI12"].Checked = settingsTree.Nodes["SDI12"].Nodes.Count > 0;
                            settingsTree.Nodes["SDI12"].Expand();
                            if (!parent.getOfflineMode() && HighlightSDI12Settings(settingsTree.Nodes["SDI12"].Nodes))
                            {
                                settingsTree.Nodes["SDI12"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "SDI12");
                        }
                    }

                    // Flow nodes
                    if (settingsTree.Nodes.ContainsKey("Flow"))
                    {
                        // Flow applies offline for any variant except Pressure. Online it needs
                        // hardware that is not 3V and sensor support for DIN flow.
                        if (parent.getOfflineMode() && parent.getOfflineVariant() != SFCore.Ranger.Variant.Pressure
                            || ranger.IsConnected && !ranger.HWConfigIs3V && ranger.Sensor.SupportsDINFlow)
                        {
                            settingsTree.Nodes["Flow"].Checked = settingsTree.Nodes["Flow"].Nodes.Count > 0;
                            // A flow-rate entry whose text contains the per-second cubic-feet unit
                            // is split in two. The rate entry becomes the plain volume unit "cubic
                            // feet (ft³)", and a timebase entry of "seconds" is added if none is
                            // there. The Contains test matches only that one unit text; all other
                            // unit texts are left as read.
                            if (settingsTree.Nodes["Flow"].Nodes.ContainsKey("AIN1FlowRateUnits") 
                                && settingsTree.Nodes["Flow"].Nodes["AIN1FlowRateUnits"].Text.Contains("cubic feet per second (ft³/sec)"))
                            {
                                settingsTree.Nodes["Flow"].Nodes["AIN1FlowRateUnits"].Text = XMLSettings.Flow["AIN1FlowRateUnits"].Text + "cubic feet (ft³)";
                                if (!settingsTree.Nodes["Flow"].Nodes.ContainsKey("AIN1TimebaseUnits"))
                                {
                                    // The added node is keyed by the timebase setting name so the
                                    // Apply and Highlight lookups find it. It is checked directly
                                    // because it is created after its category was checked.
                                    settingsTree.Nodes["Flow"].Nodes.Add("AIN1TimebaseUnits", XMLSettings.Flow["AIN1TimebaseUnits"].Text + "seconds").Checked = true;
                                }
                            }
                            if (settingsTree.Nodes["Flow"].Nodes.ContainsKey("AIN2FlowRateUnits") 
                                && settingsTree.Nodes["Flow"].Nodes["AIN2FlowRateUnits"].Text.Contains("cubic feet per second (ft³/sec)"))
                            {
                                settingsTree.Nodes["Flow"].Nodes["AIN2FlowRateUnits"].Text = XMLSettings.Flow["AIN2FlowRateUnits"].Text + "cubic feet (ft³)";
                                if (!settingsTree.Nodes["Flow"].Nodes.ContainsKey("AIN2TimebaseUnits"))
                                {
                                    settingsTree.Nodes["Flow"].Nodes.Add("AIN2TimebaseUnits", XMLSettings.Flow["AIN2TimebaseUnits"].Text + "seconds").Checked = true;
                                }
                            }
                            if (settingsTree.Nodes["Flow"].Nodes.ContainsKey("AIN3FlowRateUnits") 
                                && settingsTree.Nodes["Flow"].Nodes["AIN3FlowRateUnits"].Text.Contains("cubic feet per second (ft³/sec)"))
                            {
                                settingsTree.Nodes["Flow"].Nodes["AIN3FlowRateUnits"].Text = XMLSettings.Flow["AIN3FlowRateUnits"].Text + "cubic feet (ft³)";
                                if (!settingsTree.Nodes["Flow"].Nodes.ContainsKey("AIN3TimebaseUnits"))
                                {
                                    settingsTree.Nodes["Flow"].Nodes.Add("AIN3TimebaseUnits", XMLSettings.Flow["AIN3TimebaseUnits"].Text + "seconds").Checked = true;
                                }
                            }

                            settingsTree.Nodes["Flow"].Expand();
                            if (!parent.getOfflineMode() && HighlightFlowSettings(settingsTree.Nodes["Flow"].Nodes))
                            {
                                settingsTree.Nodes["Flow"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "Flow");
                        }
                    }

                    // Daughtercard Selection nodes
                    if (settingsTree.Nodes.ContainsKey("Daughtercard"))
                    {
                        // Daughtercard is allowed in offline mode for any variant. Online it needs
                        // the device to support daughtercard selection.
                        if (parent.getOfflineMode() || ranger.SupportsDaughtercardSelection)
                        {
                            settingsTree.Nodes["Daughtercard"].Checked = settingsTree.Nodes["Daughtercard"].Nodes.Count > 0;
                            settingsTree.Nodes["Daughtercard"].Expand();
                            if (!parent.getOfflineMode() && HighlightDaughtercardSettings(settingsTree.Nodes["Daughtercard"].Nodes))
                            {
                                settingsTree.Nodes["Daughtercard"].BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            settingsTree_DisableNode(settingsTree.Nodes, "Daughtercard");
                        }
                    }
                }

                // FastReporting and RelayControl sit outside the Pressure/else split, so they are
                // processed whichever of those branches ran. They are shown when offline or when
                // the device reports the feature as supported.
                if (settingsTree.Nodes.ContainsKey("FastReporting"))
                {
                    if (parent.getOfflineMode() || ranger.ReportTriggers.Supported)
                    {
                        settingsTree.Nodes["FastReporting"].Checked = settingsTree.Nodes["FastReporting"].Nodes.Count > 0;
                        settingsTree.Nodes["FastReporting"].Expand();
                        if (!parent.getOfflineMode() && HighlightFastReporting(settingsTree.Nodes["FastReporting"].Nodes))
                        {
                            settingsTree.Nodes["FastReporting"].BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    else
                    {
                        settingsTree_DisableNode(settingsTree.Nodes, "FastReporting");
                    }
                }

                if (settingsTree.Nodes.ContainsKey("RelayControl"))
                {
                    if (parent.getOfflineMode() || ranger.RelayControl.Supported)
                    {
                        // Same check, expand and compare pattern as the other categories.
                        // HighlightRelayControl returns false at once when the device does not
                        // support relay control.
                        settingsTree.Nodes["RelayControl"].Checked = settingsTree.Nodes["RelayControl"].Nodes.Count > 0;
                        settingsTree.Nodes["RelayControl"].Expand();
                        if (HighlightRelayControl(settingsTree.Nodes["RelayControl"].Nodes))
                        {
                            settingsTree.Nodes["RelayControl"].BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    else
                    {
                        settingsTree_DisableNode(settingsTree.Nodes, "RelayControl");
                    }
                }

                // Selects and scrolls to the first category, so expandAll later has a node to keep
                // in view. An empty tree leaves nothing selected.
                if (settingsTree.Nodes.Count > 0)
                {
                    settingsTree.SelectedNode = settingsTree.Nodes[0];
                    settingsTree.SelectedNode.EnsureVisible();
                }

                // Locks the current size as the smallest the user can resize to.
                MinimumSize = Size;
            }
            else
            {
                // Cancelling the file dialog leaves nothing to show, so the form closes itself.
                Close();
            }
        }

    #region Helper Functions

    // helper function used to get the settings out of tree nodes
    private bool GetTreeNodeSetting(TreeNodeCollection nodes, string key, out string value)
    {
        // Returns the part of a node's text after the first tab with any " (Default)" marker
        // removed. For example "Report Interval\t15 min (Default)" gives "15 min". A missing key
        // or a text without a tab returns false and an empty value, so the caller makes no
        // comparison.
        if (nodes.ContainsKey(key) && nodes[key].Text.Contains("\t"))
        {
            // IndexOf finds the first tab only, so any later tabs stay inside the value.
            value = nodes[key].Text.Substring(nodes[key].Text.IndexOf('\t') + 1);
            // The marker is dropped here so the Highlight methods compare only the value itself.
            // GetSelectedTreeNodeSetting keeps the marker because the Apply methods branch on it.
            value = value.Replace(" (Default)", "").Trim();
            return true;
        }
        value = string.Empty;
        return false;
    }

    // returns true if settings are not different from device
    private bool HighlightMainSettings(TreeNodeCollection nodes)
    {
        // Each differing child is colored yellow and sets the result to true. The caller colors
        // the category when the result is true, so a true result means at least one Main setting
        // differs from the device.
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "NodeName", out value)
            && ranger.EdgeNode.Name != value)
        {
            nodes["NodeName"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // The interval is parsed by SFCore.Ranger.TryParseTimeSpan into whole seconds and compared
        // with ReportInterval_sec. A value that does not parse is not highlighted.
        if (GetTreeNodeSetting(nodes, "ReportInterval", out value)
            && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedInterval)
            && ranger.EdgeNode.ReportInterval_sec != parsedInterval)
        {
            nodes["ReportInterval"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // Sample interval is compared only when the sensor supports the new AIN flow units.
        // Otherwise the entry is grayed and left out of the apply step.
        if (GetTreeNodeSetting(nodes, "SampleInterval", out value))
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (ranger.Sensor.SampleIntervalString != value)
                {
                    nodes["SampleInterval"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else
            {
                settingsTree_DisableNode(nodes, "SampleInterval");
            }
        }
        // NTP server is compared only on devices with NTP support. Otherwise the entry is grayed
        // so it cannot be applied.
        if (GetTreeNodeSetting(nodes, "NTPServer", out value))
        {
            if (ranger.NTP.Supported)
            {
                if (ranger.NTP.Server != value)
                {
                    nodes["NTPServer"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else
            {
                settingsTree_DisableNode(nodes, "NTPServer");
            }
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares APN, radio mode, LTE-M/NB-IoT mode and fallback DNS. Each optional feature the
    /// device lacks has its entry grayed. The result is true when any entry differs.
    /// </summary>
    private bool HighlightModemSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "APN", out value))
        {
            // The APN differs in three cases. The device uses a custom APN and the file asks for
            // the SIM default, or the device uses the SIM default and the file gives a custom one,
            // or both are custom with different text.
            if (ranger.Modem.CustomAPNSet && value.Contains("SIM Card Default"))
            {
                nodes["APN"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            else if (!ranger.Modem.CustomAPNSet && !value.Contains("SIM Card Default"))
            {
                nodes["APN"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            else if (ranger.Modem.CustomAPNSet && !value.Contains("SIM Card Default") && ranger.Modem.CustomAPN != value)
            {
                nodes["APN"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        // Radio mode is compared as display strings. The entry is grayed when the modem has no
        // radio-mode support.
        if (ranger.Modem.SupportsRadioMode)
        {
            if (GetTreeNodeSetting(nodes, "RadioMode", out value)
                && ranger.Modem.RadioModeString != value)
            {
                nodes["RadioMode"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "RadioMode");
        }

        if (ranger.EdgeNode.SupportsDisablingPowerSaving)
        {
            // The file value "Low Latency" means power saving disabled. For example, a device with
            // power saving disabled and a file value of "Power Saving" gives true != false, so the
            // entry is highlighted.
            if (GetTreeNodeSetting(nodes, "LTEMNBIoTMode", out value)
                && ranger.EdgeNode.PowerSavingDisabled != (value == "Low Latency"))
            {
                nodes["LTEMNBIoTMode"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "LTEMNBIoTMode");
        }

        // Fallback DNS is compared with the modem's secondary DNS and is grayed when the modem has
        // no DNS support.
        if (ranger.Modem.SupportsDNS)
        {
            if (GetTreeNodeSetting(nodes, "FallbackDNSServer", out value)
                && ranger.Modem.SecondaryDNS != value)
            {
                nodes["FallbackDNSServer"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "FallbackDNSServer");
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares broker, credential, TLS and keepalive settings with ranger.MQTT. The extra brokers
    /// are grayed when the device supports only one.
    /// </summary>
    private bool HighlightMQTTSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "CloudService", out value))
        {
            // Only a switch between the cloud service and a custom broker is flagged. A file
            // naming the same kind of service as the device is not highlighted here; the hostname
            // checks below cover the broker details.
            if (ranger.MQTT.Credentials.HostnameIsCustom && value.Contains(Skin.cloud_name + " Cloud"))
            {
                nodes["CloudService"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            else if (ranger.MQTT.Credentials.HostnameIsSFCloud && value.Contains("Custom"))
            {
                nodes["CloudService"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        // Broker 1 uses index 0 of the hostname and port arrays. Brokers 2 and 3 use indexes 1 and
        // 2.
        if (GetTreeNodeSetting(nodes, "BrokerHostname", out value)
            && ranger.MQTT.Credentials.Hostname[0] != value)
        {
            nodes["BrokerHostname"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // The port must parse as a ushort (0 to 65535) to be compared. A port such as "70000"
        // fails the parse and is not highlighted.
        if (GetTreeNodeSetting(nodes, "BrokerPort", out value)
            && ushort.TryParse(value, out ushort parsedPort)
            && ranger.MQTT.Credentials.Port[0] != parsedPort)
        {
            nodes["BrokerPort"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // When the device takes only one broker, all four broker-2 and broker-3 entries are grayed
        // so they cannot be applied.
        if (ranger.MQTT.SupportsMultipleBrokers)
        {
            if (GetTreeNodeSetting(nodes, "BrokerHostname2", out value)
                && ranger.MQTT.Credentials.Hostname[1] != value)
            {
                nodes["BrokerHostname2"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "BrokerPort2", out value)
                && ushort.TryParse(value, out ushort parsedPort2)
                && ranger.MQTT.Credentials.Port[1] != parsedPort2)
            {
                nodes["BrokerPort2"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "BrokerHostname3", out value)
                && ranger.MQTT.Credentials.Hostname[2] != value)
            {
                nodes["BrokerHostname3"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "BrokerPort3", out value)
                && ushort.TryParse(value, out ushort parsedPort3)
                && ranger.MQTT.Credentials.Port[2] != parsedPort3)
            {
                nodes["BrokerPort3"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "BrokerHostname2");
            settingsTree_DisableNode(nodes, "BrokerPort2");
            settingsTree_DisableNode(nodes, "BrokerHostname3");
            settingsTree_DisableNode(nodes, "BrokerPort3");
        }
        if (GetTreeNodeSetting(nodes, "Username", out value) 
            && ranger.MQTT.Credentials.Username != value)
        {
            nodes["Username"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        // A value made only of '*' characters is treated as a masked password and not flagged. An
        // empty value is flagged when the device has a password set. Any other text, for example
        // "secret", is not all asterisks and is flagged.
        if (GetTreeNodeSetting(nodes, "Password", out value)
            && ((string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(ranger.MQTT.Credentials.Password)) || value != new string('*', value.Length)))
        {
            nodes["Password"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "ClientID", out value)
            && ranger.MQTT.Credentials.ClientID != value)
        {
            nodes["ClientID"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "TLSLevel", out value)
            && ranger.MQTT.TLSLevelString != value)
        {
            nodes["TLSLevel"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "TLSCertificate", out value)
            && ranger.MQTT.TLSSecurityTagString != value)
        {
            nodes["TLSCertificate"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        // "Auto" against a manual keepalive, or a number against an automatic one, is flagged at
        // once. When both are manual, the time span is parsed to seconds and compared.
        if (GetTreeNodeSetting(nodes, "Keepalive", out value))
        {
            if (value == "Auto" && ranger.MQTT.Credentials.ManualKeepalive)
            {
                nodes["Keepalive"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            else if (value != "Auto" && !ranger.MQTT.Credentials.ManualKeepalive)
            {
                nodes["Keepalive"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            else if (SFCore.Ranger.TryParseTimeSpan(value, out uint parsedKeepalive)
                && ranger.MQTT.Keepalive != parsedKeepalive)
            {
                nodes["Keepalive"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Sparkplug group ID, primary host list and require-server-state are compared only when the
    /// device supports each one and are grayed otherwise. The edge node ID is always compared.
    /// </summary>
    private bool HighlightSparkplugSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (ranger.SparkPlug.SupportsCustomGroupID)
        {
            if (GetTreeNodeSetting(nodes, "GroupID", out value)
                && ranger.SparkPlug.Settings.Custom_GroupID != value)
            {
                nodes["GroupID"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "GroupID");
        }
        if (GetTreeNodeSetting(nodes, "EdgeNodeID", out value)
            && ranger.SparkPlug.Settings.EdgeNodeID != value)
        {
            nodes["EdgeNodeID"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        if (ranger.SparkPlug.SupportsRequireServerState)
        {
            if (GetTreeNodeSetting(nodes, "RequireServerState", out value)
                && ranger.SparkPlug.Settings.RequireServerState != (value == "Enabled"))
            {
                nodes["RequireServerState"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "RequireServerState");
        }

        if (ranger.SparkPlug.SupportsHostIDList)
        {
            if (GetTreeNodeSetting(nodes, "PrimaryHostIDList", out value)
                && ranger.SparkPlug.Settings.HostIDList != value)
            {
                nodes["PrimaryHostIDList"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "PrimaryHostIDList");
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// GPS has one setting, the update interval, compared as the device's interval display string.
    /// </summary>
    private bool HighlightGPSSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "UpdateInterval", out value)
            && ranger.GNSS.IntervalString != value)
        {
            nodes["UpdateInterval"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares the pressure channel, which is analog input 0, with the file. Numeric fields are
    /// compared only when they parse as float.
    /// </summary>
    private bool HighlightPressureSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "PressureScaleUnits", out value)
            && ranger.Sensor.AIN[0].PressureUnitsString != value)
        {
            nodes["PressureScaleUnits"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // The float comparison is exact, so the file text must parse to the same float the device
        // holds. For example, "10" and a stored 10.0 match.
        if (GetTreeNodeSetting(nodes, "ScaleLowValue", out value)
            && float.TryParse(value, out float parsedScaleLowValue)
            && ranger.Sensor.AIN[0].ScaleLow != parsedScaleLowValue)
        {
            nodes["ScaleLowValue"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "ScaleHighValue", out value)
            && float.TryParse(value, out float parsedScaleHighValue)
            && ranger.Sensor.AIN[0].ScaleHigh != parsedScaleHighValue)
        {
            nodes["ScaleHighValue"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "ScaleUnits", out value)
            && ranger.Sensor.AIN[0].ScaledUnits != value)
        {
            nodes["ScaleUnits"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "ScaleAdjustment", out value)
            && float.TryParse(value, out float parsedScaleAdjustment)
            && ranger.Sensor.AIN[0].ScaleAdjust != parsedScaleAdjustment)
        {
            nodes["ScaleAdjustment"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "SpecificGravity", out value)
            && float.TryParse(value, out float parsedSpecificGravity)
            && ranger.Sensor.AIN[0].SpecificGravity != parsedSpecificGravity)
        {
            nodes["SpecificGravity"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "PressureSampleInterval", out value)
            && ranger.Sensor.SampleIntervalString != value)
        {
            nodes["PressureSampleInterval"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // Alarm enables store "Enabled" or some other text. Anything other than "Enabled" counts
        // as disabled.
        if (GetTreeNodeSetting(nodes, "LowAlarmEnable", out value)
            && ranger.Sensor.AIN[0].AlarmLowEnabled != (value == "Enabled"))
        {
            nodes["LowAlarmEnable"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedLowAlarmThreshold)
            && ranger.Sensor.AIN[0].AlarmLowThreshold != parsedLowAlarmThreshold)
        {
            nodes["LowAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "HighAlarmEnable", out value)
            && ranger.Sensor.AIN[0].AlarmHighEnabled != (value == "Enabled"))
        {
            nodes["HighAlarmEnable"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedHighAlarmThreshold)
            && ranger.Sensor.AIN[0].AlarmHighThreshold != parsedHighAlarmThreshold)
        {
            nodes["HighAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares sensor power, AIN1 mode, scaling and alarms, the first two digital inputs and the
    /// first digital output. Values are read from index 0 or 1 of the device's AIN, DIN and DOUT
    /// arrays.
    /// </summary>
    private bool HighlightIOSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "AnalogSensorVoltage", out value)
            && ranger.Sensor.SensorVoltage.ToString() != value)
        {
            nodes["AnalogSensorVoltage"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // On-time is stored in the file in seconds and on the device in milliseconds. "2.5" parses
        // to 2.5, which is multiplied by 1000 to 2500 and compared with SensorOnTime_ms. "Always
        // On" is compared with the SensorAlwaysOn flag instead.
        if (GetTreeNodeSetting(nodes, "AnalogSensorOnTime", out value))
        {
            if (ranger.Sensor.SensorAlwaysOn)
            {
                if (value != "Always On")
                {
                    nodes["AnalogSensorOnTime"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else if (value == "Always On"
                || (decimal.TryParse(value, out decimal parsedValue) && (decimal)ranger.Sensor.SensorOnTime_ms != parsedValue * 1000))
            {
                nodes["AnalogSensorOnTime"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        // The analog mode is compared only when the device supports AIN ranges and channel 1 is in
        // voltage mode. In every other case the entry is grayed.
        if (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[0].Mode == SFCore.Sensor.AIN_MODE.VOLTAGE_MODE)
        {
            if (GetTreeNodeSetting(nodes, "AIN1AnalogMode", out value)
                && ranger.Sensor.AIN[0].ModeString != value)
            {
                nodes["AIN1AnalogMode"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "AIN1AnalogMode");
        }
        // The device value chosen for comparison depends on state. When scaling or AIN1 flow is
        // on, the scaled units are used; otherwise the raw units are used. This matches how the
        // default-marked text was built in the Shown handler.
        if (GetTreeNodeSetting(nodes, "AIN1ScaleUnits", out value)
            && value != (ranger.Sensor.AIN[0].ScalingEnabled || ranger.EdgeNode.AIN1FlowEnabled
                ? ranger.Sensor.AIN[0].ScaleUnits
                : ranger.Sensor.AIN[0].ScaleUnitsRaw))
        {
            nodes["AIN1ScaleUnits"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // For example, with scaling off and RawLow 4, a file value of "4" matches, while "0" is
        // flagged.
        if (GetTreeNodeSetting(nodes, "AIN1ScaleLow", out value)
            && float.TryParse(value, out float parsedAIN1ScaleLow)
            && parsedAIN1ScaleLow != (ranger.Sensor.AIN[0].ScalingEnabled || ranger.EdgeNode.AIN1FlowEnabled
                ? ranger.Sensor.AIN[0].ScaleLow
                : ranger.Sensor.AIN[0].RawLow))
        {
            nodes["AIN1ScaleLow"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN1ScaleHigh", out value)
            && float.TryParse(value, out float parsedAIN1ScaleHigh)
            && parsedAIN1ScaleHigh != (ranger.Sensor.AIN[0].ScalingEnabled || ranger.EdgeNode.AIN1FlowEnabled
                ? ranger.Sensor.AIN[0].ScaleHigh
                : ranger.Sensor.AIN[0].RawHigh))
        {
            nodes["AIN1ScaleHigh"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN1LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN1AlarmLowThreshold)
            && ranger.Sensor.AIN[0].AlarmLowThreshold != parsedAIN1AlarmLowThreshold)
        {
            nodes["AIN1LowAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN1HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN1AlarmHighThreshold)
            && ranger.Sensor.AIN[0].AlarmHighThreshold != parsedAIN1AlarmHighThreshold)
        {
            nodes["AIN1HighAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        // Digital-input report-on-change is "Enabled" or not. The debounce delay must parse as a
        // uint count of milliseconds.
        if (GetTreeNodeSetting(nodes, "DIN1ReportOnChange", out value)
            && ranger.Sensor.DIN[0].ReportOnChange != (value == "Enabled"))
        {
            nodes["DIN1ReportOnChange"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "DIN1DebounceDelay", out value)
            && uint.TryParse(value, out uint parsedDIN1DebounceDelay)
            && ranger.Sensor.DIN[0].DebounceDelay_msec != parsedDIN1DebounceDelay)
        {
            nodes["DIN1DebounceDelay"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "DIN2ReportOnChange", out value)
            && ranger.Sensor.DIN[1].ReportOnChange != (value == "Enabled"))
        {
            nodes["DIN2ReportOnChange"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "DIN2DebounceDelay", out value)
            && uint.TryParse(value, out uint parsedDIN2DebounceDelay)
            && ranger.Sensor.DIN[1].DebounceDelay_msec != parsedDIN2DebounceDelay)
        {
            nodes["DIN2DebounceDelay"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        // The failsafe timer is compared as the device's display string for DOUT index 0.
        if (GetTreeNodeSetting(nodes, "DOUT1FailsafeTimer", out value)
            && ranger.Sensor.DOUT[0].FailsafeTimerString != value)
        {
            nodes["DOUT1FailsafeTimer"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        return changeNodeCheck;
    }

    /// <summary>
    /// Same checks as the AIN1 part of HighlightIOSettings, applied to AIN2 and AIN3 (indexes 1 and
    /// 2), with each channel's own flow flag. DIN3 (index 2) is checked as well.
    /// </summary>
    private bool HighlightA2Settings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[1].Mode == SFCore.Sensor.AIN_MODE.VOLTAGE_MODE)
        {
            if (GetTreeNodeSetting(nodes, "AIN2AnalogMode", out value)
                && ranger.Sensor.AIN[1].ModeString != value)
            {
                nodes["AIN2AnalogMode"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "AIN2AnalogMode");
        }
        if (GetTreeNodeSetting(nodes, "AIN2ScaleUnits", out value)
            && value != (ranger.Sensor.AIN[1].ScalingEnabled || ranger.EdgeNode.AIN2FlowEnabled
                ? ranger.Sensor.AIN[1].ScaleUnits
                : ranger.Sensor.AIN[1].ScaleUnitsRaw))
        {
            nodes["AIN2ScaleUnits"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN2ScaleLow", out value)
            && float.TryParse(value, out float parsedAIN2ScaleLow)
            && parsedAIN2ScaleLow != (ranger.Sensor.AIN[1].ScalingEnabled || ranger.EdgeNode.AIN2FlowEnabled
                ? ranger.Sensor.AIN[1].ScaleLow
                : ranger.Sensor.AIN[1].RawLow))
        {
            nodes["AIN2ScaleLow"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN2ScaleHigh", out value)
            && float.TryParse(value, out float parsedAIN2ScaleHigh)
            && parsedAIN2ScaleHigh != (ranger.Sensor.AIN[1].ScalingEnabled || ranger.EdgeNode.AIN2FlowEnabled
                ? ranger.Sensor.AIN[1].ScaleHigh
                : ranger.Sensor.AIN[1].RawHigh))
        {
            nodes["AIN2ScaleHigh"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN2LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN2AlarmLowThreshold)
            && ranger.Sensor.AIN[1].AlarmLowThreshold != parsedAIN2AlarmLowThreshold)
        {
            nodes["AIN2LowAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN2HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN2AlarmHighThreshold)
            && ranger.Sensor.AIN[1].AlarmHighThreshold != parsedAIN2AlarmHighThreshold)
        {
            nodes["AIN2HighAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        // The AIN3 analog mode is grayed unless AIN ranges are supported and channel index 2 is in
        // voltage mode.
        if (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[2].Mode == SFCore.Sensor.AIN_MODE.VOLTAGE_MODE)
        {
            if (GetTreeNodeSetting(nodes, "AIN3AnalogMode", out value)
                && ranger.Sensor.AIN[2].ModeString != value)
            {
                nodes["AIN3AnalogMode"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "AIN3AnalogMode");
        }
        if (GetTreeNodeSetting(nodes, "AIN3ScaleUnits", out value) 
            && value != (ranger.Sensor.AIN[2].ScalingEnabled || ranger.EdgeNode.AIN3FlowEnabled
                ? ranger.Sensor.AIN[2].ScaleUnits
                : ranger.Sensor.AIN[2].ScaleUnitsRaw))
        {
            nodes["AIN3ScaleUnits"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN3ScaleLow", out value)
            && float.TryParse(value, out float parsedAIN3ScaleLow))
        {
            if (parsedAIN3ScaleLow != (ranger.Sensor.AIN[2].ScalingEnabled || ranger.EdgeNode.AIN3FlowEnabled
                ? ranger.Sensor.AIN[2].ScaleLow
                : ranger.Sensor.AIN[2].RawLow))
            {
                nodes["AIN3ScaleLow"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        if (GetTreeNodeSetting(nodes, "AIN3ScaleHigh", out value)
            && float.TryParse(value, out float parsedAIN3ScaleHigh)
            && parsedAIN3ScaleHigh != (ranger.Sensor.AIN[2].ScalingEnabled || ranger.EdgeNode.AIN3FlowEnabled
                ? ranger.Sensor.AIN[2].ScaleHigh
                : ranger.Sensor.AIN[2].RawHigh))
        {
            nodes["AIN3ScaleHigh"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN3LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN3AlarmLowThreshold)
            && ranger.Sensor.AIN[2].AlarmLowThreshold != parsedAIN3AlarmLowThreshold)
        {
            nodes["AIN3LowAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "AIN3HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN3AlarmHighThreshold)
            && ranger.Sensor.AIN[2].AlarmHighThreshold != parsedAIN3AlarmHighThreshold)
        {
            nodes["AIN3HighAlarmThreshold"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        // DIN3 settings are compared here and also in HighlightHARTSettings, because either
        // category may carry them.
        if (GetTreeNodeSetting(nodes, "DIN3ReportOnChange", out value)
            && ranger.Sensor.DIN[2].ReportOnChange != (value == "Enabled"))
        {
            nodes["DIN3ReportOnChange"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "DIN3DebounceDelay", out value)
            && uint.TryParse(value, out uint parsedDIN3DebounceDelay)
            && ranger.Sensor.DIN[2].DebounceDelay_msec != parsedDIN3DebounceDelay)
        {
            nodes["DIN3DebounceDelay"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        return changeNodeCheck;
    }

    /// <summary>
    /// Compares DIN3, the 16 HART polling-address switches and multimaster support.
    /// </summary>
    private bool HighlightHARTSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "DIN3ReportOnChange", out value)
            && ranger.Sensor.DIN[2].ReportOnChange != (value == "Enabled"))
        {
            nodes["DIN3ReportOnChange"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "DIN3DebounceDelay", out value)
            && uint.TryParse(value, out uint parsedDIN3DebounceDelay)
            && ranger.Sensor.DIN[2].DebounceDelay_msec != parsedDIN3DebounceDelay)
        {
            nodes["DIN3DebounceDelay"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (nodes.ContainsKey("HARTDevicePollingAddresses"))
        {
            // Children "HART0" to "HART15" under the polling-address group each map to one
            // address. A mismatch on any of them colors that child and the group, and expands the
            // group so the change is visible.
            for (int i = 0; i < 16; i++)
            {
                if (GetTreeNodeSetting(nodes["HARTDevicePollingAddresses"].Nodes, "HART" + i, out value)
                    && ranger.HART.DeviceIsActive(i) != (value == "Enabled"))
                {
                    nodes["HARTDevicePollingAddresses"].Nodes["HART" + i].BackColor = System.Drawing.Color.Yellow;
                    nodes["HARTDevicePollingAddresses"].BackColor = System.Drawing.Color.Yellow;
                    nodes["HARTDevicePollingAddresses"].Expand();
                    changeNodeCheck = true;
                }
            }
        }

        // Multimaster is grayed on devices without support for it.
        if (ranger.HART.SupportsMultimaster)
        {
            if (GetTreeNodeSetting(nodes, "HARTMultimasterSupport", out value)
                && ranger.HART.MultimasterSupport != (value == "Enabled"))
            {
                nodes["HARTMultimasterSupport"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
        }
        else
        {
            settingsTree_DisableNode(nodes, "HARTMultimasterSupport");
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares RS485 line and timing settings and the register format. The register map itself is
    /// compared by the main form's Modbus editor.
    /// </summary>
    private bool HighlightModbusSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (GetTreeNodeSetting(nodes, "RS485BaudRate", out value) 
            && ranger.Modbus.BaudRate.ToString() != value)
        {
            nodes["RS485BaudRate"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "RS485UARTMode", out value)
            && ranger.Modbus.ModeString != value)
        {
            nodes["RS485UARTMode"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "RequestDelay", out value)
            && uint.TryParse(value, out uint parsedRequestDelay)
            && ranger.Modbus.RequestDelay_ms != parsedRequestDelay)
        {
            nodes["RequestDelay"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "ResponseTimeout", out value)
            && uint.TryParse(value, out uint parsedResponseTimeout)
            && ranger.Modbus.ResponseTimeout_ms != parsedResponseTimeout)
        {
            nodes["ResponseTimeout"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (GetTreeNodeSetting(nodes, "RegisterFormat", out value)
            && ranger.Modbus.RegisterFormatString != value)
        {
            nodes["RegisterFormat"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }
        if (ranger.Modbus.SupportsForceWriteMultiple
            && GetTreeNodeSetting(nodes, "ForceWriteMultiple", out value)
            && ranger.Modbus.ForceWriteMultiple != (value == "Enabled"))
        {
            nodes["ForceWriteMultiple"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        // parent.modbusMap.HighlightModbusMap colors the map entries. A true result colors and
        // expands the map group and marks the category as changed.
        if (nodes.ContainsKey("ModbusMap"))
        {
            if (parent.modbusMap.HighlightModbusMap(nodes["ModbusMap"].Nodes))
            {
                nodes["ModbusMap"].BackColor = System.Drawing.Color.Yellow;
                nodes["ModbusMap"].Expand();
                changeNodeCheck = true;
            }
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Only the SDI12 map is compared, through the main form's SDI12 editor. A true result colors
    /// and expands the map group.
    /// </summary>
    private bool HighlightSDI12Settings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed

        if (nodes.ContainsKey("SDI12Map"))
        {
            if (parent.sdi12Map.HighlightSDI12Map(nodes["SDI12Map"].Nodes))
            {
                nodes["SDI12Map"].BackColor = System.Drawing.Color.Yellow;
                nodes["SDI12Map"].Expand();
                changeNodeCheck = true;
            }
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares flow settings per input: DIN1 and DIN2 always, AIN1 when AIN flow is supported,
    /// DIN3 with an A2, HART or DIN card, and AIN2/AIN3 with AIN flow plus an A2 card or DIN mount.
    /// Entries for inputs the hardware lacks are grayed.
    /// </summary>
    private bool HighlightFlowSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        // On 3V hardware or without DIN flow support, nothing is compared and the method returns
        // false.
        if (!ranger.HWConfigIs3V && ranger.Sensor.SupportsDINFlow)
        {
            // DIN1 nodes
            if (GetTreeNodeSetting(nodes, "DIN1FlowMeasurement", out value)
                && ranger.EdgeNode.DIN1FlowEnabled != (value == "Enabled"))
            {
                nodes["DIN1FlowMeasurement"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            // The file text is compared with the device K-factor formatted to at most six
            // decimals, followed by a space and its units. For example, 10.5 with units "gal"
            // gives "10.5 gal".
            if (GetTreeNodeSetting(nodes, "DIN1FlowKFactor", out value)
                && value != ranger.Sensor.DIN[0].KFactor.ToString("0.######") + " " + ranger.Sensor.DIN[0].KFactorUnitsString)
            {
                nodes["DIN1FlowKFactor"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "DIN1VolumeUnits", out value)
                && ranger.Sensor.DIN[0].VolumeUnitsString != value)
            {
                nodes["DIN1VolumeUnits"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "DIN1TimebaseUnits", out value)
                && ranger.Sensor.DIN[0].TimebaseUnitsString != value)
            {
                nodes["DIN1TimeBaseUnits"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }

            // DIN2 nodes
            if (GetTreeNodeSetting(nodes, "DIN2FlowMeasurement", out value)
                && ranger.EdgeNode.DIN2FlowEnabled != (value == "Enabled"))
            {
                nodes["DIN2FlowMeasurement"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "DIN2FlowKFactor", out value)
                && value != ranger.Sensor.DIN[1].KFactor.ToString("0.######") + " " + ranger.Sensor.DIN[1].KFactorUnitsString)
            {
                nodes["DIN2FlowKFactor"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "DIN2VolumeUnits", out value)
                && ranger.Sensor.DIN[1].VolumeUnitsString != value)
            {
                nodes["DIN2VolumeUnits"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "DIN2TimebaseUnits", out value)
                && ranger.Sensor.DIN[1].TimebaseUnitsString != value)
            {
                nodes["DIN2TimeBaseUnits"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }

            // AIN1 flow needs sensor support. Without it, the four AIN1 flow entries are grayed.
            if (ranger.Sensor.SupportsAINFlow)
            {
                // AIN1 nodes
                if (GetTreeNodeSetting(nodes, "AIN1FlowMeasurement", out value)
                    && ranger.EdgeNode.AIN1FlowEnabled != (value == "Enabled"))
                {
                    nodes["AIN1FlowMeasurement"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                // Hyphens in the file value are turned into spaces before the comparison, so
                // "cubic-feet" matches a device string "cubic feet".
                if (GetTreeNodeSetting(nodes, "AIN1VolumeUnits", out value)
                    && ranger.Sensor.AIN[0].VolumeUnitsString != value.Replace("-", " "))
                {
                    nodes["AIN1VolumeUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN1TimebaseUnits", out value)
                    && ranger.Sensor.AIN[0].TimebaseUnitsString != value)
                {
                    nodes["AIN1TimebaseUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN1FlowRateUnits", out value)
                    && ranger.Sensor.AIN[0].FlowRateVolumeUnitsString != value)
                {
                    nodes["AIN1FlowRateUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else
            {
                settingsTree_DisableNode(nodes, "AIN1FlowMeasurement");
                settingsTree_DisableNode(nodes, "AIN1VolumeUnits");
                settingsTree_DisableNode(nodes, "AIN1TimebaseUnits");
                settingsTree_DisableNode(nodes, "AIN1FlowRateUnits");
            }

            // DIN3 flow needs an A2 card, a HART card or the DIN mount. Otherwise its four entries
            // are grayed.
            if (ranger.HWConfigHasA2Card || ranger.HWConfigHasHARTCard || ranger.HWConfigHasDINMount)
            {
                // DIN3 nodes
                if (GetTreeNodeSetting(nodes, "DIN3FlowMeasurement", out value)
                    && ranger.EdgeNode.DIN3FlowEnabled != (value == "Enabled"))
                {
                    nodes["DIN3FlowMeasurement"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "DIN3FlowKFactor", out value)
                    && value != ranger.Sensor.DIN[2].KFactor.ToString("0.######") + " " + ranger.Sensor.DIN[2].KFactorUnitsString)
                {
                    nodes["DIN3FlowKFactor"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "DIN3VolumeUnits", out value)
                    && ranger.Sensor.DIN[2].VolumeUnitsString != value)
                {
                    nodes["DIN3VolumeUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "DIN3TimebaseUnits", out value)
                    && ranger.Sensor.DIN[2].TimebaseUnitsString != value)
                {
                    nodes["DIN3TimeBaseUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else
            {
                settingsTree_DisableNode(nodes, "DIN3FlowMeasurement");
                settingsTree_DisableNode(nodes, "DIN3FlowKFactor");
                settingsTree_DisableNode(nodes, "DIN3VolumeUnits");
                settingsTree_DisableNode(nodes, "DIN3TimebaseUnits");
            }

            // AIN2 and AIN3 flow need AIN flow support plus an A2 card or DIN mount. Otherwise all
            // eight of their entries are grayed.
            if (ranger.Sensor.SupportsAINFlow && (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount))
            {
                // AIN2 nodes
                if (GetTreeNodeSetting(nodes, "AIN2FlowMeasurement", out value)
                    && ranger.EdgeNode.AIN2FlowEnabled != (value == "Enabled"))
                {
                    nodes["AIN2FlowMeasurement"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN2VolumeUnits", out value)
                    && ranger.Sensor.AIN[1].VolumeUnitsString != value.Replace("-", " "))
                {
                    nodes["AIN2VolumeUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN2TimebaseUnits", out value)
                    && ranger.Sensor.AIN[1].TimebaseUnitsString != value)
                {
                    nodes["AIN2TimebaseUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN2FlowRateUnits", out value)
                    && ranger.Sensor.AIN[1].FlowRateVolumeUnitsString != value)
                {
                    nodes["AIN2FlowRateUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }

                // AIN3 nodes
                if (GetTreeNodeSetting(nodes, "AIN3FlowMeasurement", out value)
                    && ranger.EdgeNode.AIN3FlowEnabled != (value == "Enabled"))
                {
                    nodes["AIN3FlowMeasurement"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN3VolumeUnits", out value)
                    && ranger.Sensor.AIN[2].VolumeUnitsString != value.Replace("-", " "))
                {
                    nodes["AIN3VolumeUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN3TimebaseUnits", out value)
                    && ranger.Sensor.AIN[2].TimebaseUnitsString != value)
                {
                    nodes["AIN3TimebaseUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
                if (GetTreeNodeSetting(nodes, "AIN3FlowRateUnits", out value)
                    && ranger.Sensor.AIN[2].FlowRateVolumeUnitsString != value)
                {
                    nodes["AIN3FlowRateUnits"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else
            {
                settingsTree_DisableNode(nodes, "AIN2FlowMeasurement");
                settingsTree_DisableNode(nodes, "AIN2VolumeUnits");
                settingsTree_DisableNode(nodes, "AIN2TimebaseUnits");
                settingsTree_DisableNode(nodes, "AIN2FlowRateUnits");

                settingsTree_DisableNode(nodes, "AIN3FlowMeasurement");
                settingsTree_DisableNode(nodes, "AIN3VolumeUnits");
                settingsTree_DisableNode(nodes, "AIN3TimebaseUnits");
                settingsTree_DisableNode(nodes, "AIN3FlowRateUnits");
            }
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// The device's daughtercard string has its " (Default)" marker stripped so it compares like
    /// the marker-free file value.
    /// </summary>
    private bool HighlightDaughtercardSettings(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (ranger.SupportsDaughtercardSelection 
            && GetTreeNodeSetting(nodes, "DaughtercardSelected", out value) 
            && ranger.DaughtercardString.Replace(" (Default)", "") != value)
        {
            nodes["DaughtercardSelected"].BackColor = System.Drawing.Color.Yellow;
            changeNodeCheck = true;
        }

        return changeNodeCheck;
    }
    /// <summary>
    /// Compares fast-reporting settings only when the device supports report triggers; otherwise
    /// the result is false. Triggers are compared by the main form's report-trigger editor.
    /// </summary>
    private bool HighlightFastReporting(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;

        if (ranger.ReportTriggers.Supported)
        {
            if (GetTreeNodeSetting(nodes, "FastReportingEnabled", out value)
                && ranger.ReportTriggers.Enabled != (value == "Enabled"))
            {
                nodes["FastReportingEnabled"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (nodes.ContainsKey("FastReportingTriggers"))
            {
                if (parent.reportTriggers.HighlightFastReportingTriggers(nodes["FastReportingTriggers"].Nodes))
                {
                    nodes["FastReportingTriggers"].BackColor = System.Drawing.Color.Yellow;
                    nodes["FastReportingTriggers"].Expand();
                    changeNodeCheck = true;
                }
            }
            if (GetTreeNodeSetting(nodes, "FastReportingCondition", out value)
                && ranger.ReportTriggers.ConditionString != value)
            {
                nodes["FastReportingCondition"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "FastReportingMode", out value)
                && ranger.ReportTriggers.ModeString != value)
            {
                nodes["FastReportingMode"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            // Duration and interval are parsed to seconds with TryParseTimeSpan. A value that does
            // not parse is not flagged.
            if (GetTreeNodeSetting(nodes, "FastReportingDuration", out value)
                && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedValue)
                && ranger.ReportTriggers.Duration_sec != parsedValue)
            {
                nodes["FastReportingDuration"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (GetTreeNodeSetting(nodes, "FastReportingReportInterval", out value)
                && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedReportInterval)
                && ranger.ReportTriggers.ReportInterval_sec != parsedReportInterval)
            {
                nodes["FastReportingReportInterval"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            // Analog sensor on-time in fast reporting does not apply to 3V hardware and is grayed
            // there. Elsewhere the same seconds-to-milliseconds comparison as in
            // HighlightIOSettings is used.
            if (!ranger.HWConfigIs3V)
            {
                if (GetTreeNodeSetting(nodes, "FastReportingAnalogSensorOnTime", out value))
                {
                    if (ranger.ReportTriggers.SensorAlwaysOn)
                    {
                        if (value != "Always On")
                        {
                            nodes["FastReportingAnalogSensorOnTime"].BackColor = System.Drawing.Color.Yellow;
                            changeNodeCheck = true;
                        }
                    }
                    else if (value == "Always On"
                        || (decimal.TryParse(value, out decimal parsedValue2) && (decimal)ranger.ReportTriggers.SensorOnTime_ms != parsedValue2 * 1000))
                    {
                        nodes["FastReportingAnalogSensorOnTime"].BackColor = System.Drawing.Color.Yellow;
                        changeNodeCheck = true;
                    }
                }
            }
            else
            {
                settingsTree_DisableNode(nodes, "FastReportingAnalogSensorOnTime");
            }
        }

        return changeNodeCheck;
    }

    /// <summary>
    /// Compares relay-control settings when the device supports them. Triggers are checked by the
    /// main form's relay-control editor.
    /// </summary>
    private bool HighlightRelayControl(TreeNodeCollection nodes)
    {
        bool changeNodeCheck = false; // check does not need to be changed if at least one of the node settings are being changed
        string value;


        if (ranger.RelayControl.Supported)
        {
            if (GetTreeNodeSetting(nodes, "RelayControlEnabled", out value)
                && ranger.RelayControl.Enabled != (value == "Enabled"))
            {
                nodes["RelayControlEnabled"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            if (nodes.ContainsKey("RelayControlTriggers"))
            {
                if (parent.relayControl.HighlightRelayControlTriggers(nodes["RelayControlTriggers"].Nodes))
                {
                    nodes["RelayControlTriggers"].BackColor = System.Drawing.Color.Yellow;
                    nodes["RelayControlTriggers"].Expand();
                    changeNodeCheck = true;
                }
            }
            if (GetTreeNodeSetting(nodes, "RelayControlCondition", out value)
                && ranger.RelayControl.ConditionString != value)
            {
                nodes["RelayControlCondition"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            // A file may name the minimum energize time under either key. The second key is read
            // only when the first is missing or has no tab.
            if (GetTreeNodeSetting(nodes, "RelayControlMinEnergize", out value))
            {
                if (SFCore.Ranger.TryParseTimeSpan(value, out uint parsedValue2) && ranger.RelayControl.Min_Energize_Secs != parsedValue2)
                {
                    nodes["RelayControlMinEnergize"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
            else if (GetTreeNodeSetting(nodes, "RelayControlMinEnergizeTime", out value)
                && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedValue3) && ranger.RelayControl.Min_Energize_Secs != parsedValue3)
            {
                nodes["RelayControlMinEnergizeTime"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            // Booleans are stored in the file as lower-case "true" or "false", so the device value
            // is converted with ToString().ToLower() before comparing.
            if (GetTreeNodeSetting(nodes, "RelayControlFailsafe", out value)
                && ranger.RelayControl.Failsafe.ToString().ToLower() != value)
            {
                nodes["RelayControlFailsafe"].BackColor = System.Drawing.Color.Yellow;
                changeNodeCheck = true;
            }
            // Latch is compared only on devices that support latching.
            if (ranger.RelayControl.SupportsLatching)
            {
                if (GetTreeNodeSetting(nodes, "RelayControlLatch", out value)
                    && ranger.RelayControl.Latch.ToString().ToLower() != value)
                {
                    nodes["RelayControlLatch"].BackColor = System.Drawing.Color.Yellow;
                    changeNodeCheck = true;
                }
            }
        }
        return changeNodeCheck;
    }

    private void CheckTreeNode(TreeNodeCollection nodes, string key)
    {
        CheckUncheckTreeNode(nodes, key, true);
    }

    private void UncheckTreeNode(TreeNodeCollection nodes, string key)
    {
        CheckUncheckTreeNode(nodes, key, false);
    }

    /// <summary>
    /// Sets one child by key and does nothing if the key is absent. The assignment raises
    /// AfterCheck, which cascades to the node's descendants.
    /// </summary>
    private void CheckUncheckTreeNode(TreeNodeCollection nodes, string key, bool Checked)
    {
        if (nodes.ContainsKey(key))
        {
            nodes[key].Checked = Checked;
        }
    }

    private void CheckAllTreeNodes(TreeNodeCollection nodes)
    {
        CheckUncheckAllTreeNodes(nodes, true);
    }

    private void UncheckAllTreeNodes(TreeNodeCollection nodes)
    {
        CheckUncheckAllTreeNodes(nodes, false);
    }

    /// <summary>
    /// Sets each node in the collection and then recurses into the grandchildren. Each assignment
    /// also raises AfterCheck, whose own call on e.Node.Nodes sets the direct children.
    /// </summary>
    private void CheckUncheckAllTreeNodes(TreeNodeCollection nodes, bool Checked)
    {
        foreach (TreeNode node in nodes)
        {
            node.Checked = Checked;
            foreach (TreeNode subnode in node.Nodes)
            {
                CheckUncheckAllTreeNodes(subnode.Nodes, Checked);
            }
        }
    }

    /// <summary>
    /// Counts only the direct members of the collection, not their descendants. AfterCheck uses it
    /// to decide whether a parent still has any checked child, and to enable the button when any
    /// category is checked.
    /// </summary>
    private int countCheckedTreeNodes(TreeNodeCollection nodes)
    {
        int count = 0;
        foreach (TreeNode node in nodes)
        {
            if (node.Checked) count++;
        }
        return count;
    }

    /// <summary>
    /// Unchecks, grays and collapses a node and all of its descendants. A missing key is ignored,
    /// so callers can name settings a file may not contain.
    /// </summary>
    private void settingsTree_DisableNode(TreeNodeCollection nodes, string key)
    {
        if (nodes.ContainsKey(key))
        {
            // Checked is cleared before the gray color is set. BeforeCheck cancels changes only
            // for gray nodes, so doing it in the other order would block the uncheck.
            nodes[key].Checked = false;
            nodes[key].ForeColor = SystemColors.GrayText;
            // Each child is found again by its Name in the same collection, so the recursion
            // reaches every level.
            foreach (TreeNode node in nodes[key].Nodes) settingsTree_DisableNode(nodes[key].Nodes, node.Name);
            nodes[key].Collapse();
        }
    }

    #endregion

    /// <summary>
    /// Gray marks a node disabled by settingsTree_DisableNode. Cancelling here stops the user, and
    /// the select/deselect-all links, from changing its check state.
    /// </summary>
    private void settingsTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
    {
        if (e.Node.ForeColor == SystemColors.GrayText)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Keeps the tree consistent after any check change. The node is bolded when checked, the
    /// parent is checked when a child is checked, and the parent is unchecked when its last checked
    /// child is cleared. The change is then pushed down to all descendants, and the apply button is
    /// enabled while any category is checked.
    /// </summary>
    private void settingsTree_AfterCheck(object sender, TreeViewEventArgs e)
    {
        if (e.Node.Checked)
        {
            e.Node.NodeFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            if (e.Node.Parent != null && !e.Node.Parent.Checked)
            {
                // The handler is detached while the parent changes. Otherwise the parent's own
                // AfterCheck would push its new state down to all of its children, checking every
                // sibling of the one the user ticked.
                settingsTree.AfterCheck -= settingsTree_AfterCheck;
                e.Node.Parent.Checked = true;
                e.Node.Parent.NodeFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
                settingsTree.AfterCheck += settingsTree_AfterCheck;
            }
        }
        else
        {
            e.Node.NodeFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            // A parent is cleared only when none of its direct children remain checked. For
            // example, unticking the last of three checked children unchecks the category.
            if (e.Node.Parent != null && countCheckedTreeNodes(e.Node.Parent.Nodes) == 0 && e.Node.Parent.Checked)
            {
                settingsTree.AfterCheck -= settingsTree_AfterCheck;
                e.Node.Parent.Checked = false;
                e.Node.Parent.NodeFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
                settingsTree.AfterCheck += settingsTree_AfterCheck;
            }
        }
        // Unchecking a node unchecks its whole subtree, and checking it checks the whole subtree.
        CheckUncheckAllTreeNodes(e.Node.Nodes, e.Node.Checked);
        // Only top-level categories are counted. Checking any setting also checks its category, so
        // one checked setting is enough to enable the button.
        btnLoadSettingsTemplateAs.Enabled = (countCheckedTreeNodes(settingsTree.Nodes) > 0);
    }

    private void expandAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Expanding can scroll the view, so the selected node is brought back into sight if there
        // is one.
        settingsTree.ExpandAll();
        if (settingsTree.SelectedNode != null)
        {
            settingsTree.SelectedNode.EnsureVisible();
        }
    }
    private void collapseAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        settingsTree.CollapseAll();
    }

    private void selectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Gray nodes are skipped because BeforeCheck cancels them, so disabled settings stay
        // unchecked.
        CheckUncheckAllTreeNodes(settingsTree.Nodes, true);
    }
    private void deselectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        CheckUncheckAllTreeNodes(settingsTree.Nodes, false);
    }

    #region Load Settings Task

    /// <summary>
    /// With a connected device and a confirmed prompt, it applies the checked settings, refreshes
    /// device status, closes the form and reboots. Each step runs only if the previous one
    /// succeeded with the device still connected. In offline mode with checked categories, it
    /// stores the settings on the main form and closes. With neither, nothing happens.
    /// </summary>
    private void btnLoadSettingsTemplateAs_Click(object sender, EventArgs e)
    {
        // Connection is tested first, so a connected device is written to even if offline mode is
        // also set.
        if (ranger.IsConnected && countCheckedTreeNodes(settingsTree.Nodes) > 0)
        {
            frmDialog promptToConfigure = new frmDialog("The " + Skin.device_name + " will need to go offline and reboot to apply the selected settings.\n\nAre you sure you want continue?",
                "Load Selected Settings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (promptToConfigure.ShowDialog(this) == DialogResult.Yes)
            {
                // Each step follows the same pattern: a new busy-wait dialog, a background task
                // that reports to it, then a modal ShowDialog. Result is read only after the
                // dialog returns.
                busyWait = new frmBusyWait(ranger);
                Task<SFCore.CommandStatus> busyTask = ApplySettingsTask(settingsTree.Nodes);
                busyWait.ShowDialog(this);

                if (ranger.IsConnected && busyTask.Result == SFCore.CommandStatus.Succeeded)
                {
                    busyWait = new frmBusyWait(ranger);
                    // Rereads the device's status through the main form after applying, before the
                    // reboot step.
                    busyTask = parent.RefreshStatusTask(busyWait);
                    busyWait.ShowDialog(this);
                    if (ranger.IsConnected && busyTask.Result == SFCore.CommandStatus.Succeeded)
                    {
                        // The form is closed before the reboot step runs, and the reboot still
                        // uses this form as the owner of its wait dialog.
                        Close();
                        busyWait = new frmBusyWait(ranger);
                        busyTask = RebootTask();
                        busyWait.ShowDialog(this);
                        if (ranger.IsConnected && busyTask.Result == SFCore.CommandStatus.Succeeded)
                        {
                            // OK is reported only when the reboot also succeeded with the device
                            // still connected. Any earlier failure leaves the default result.
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
                return;
                
            }
        }
        else if (parent.getOfflineMode() && countCheckedTreeNodes(settingsTree.Nodes) > 0)
        {
            // Offline application runs directly on the UI thread, with no wait dialog.
            ApplySettingsOfflineTask(settingsTree.Nodes);
            Close();
        }
    }
    /// <summary>
    /// Applies every checked category to the device on a background task, powering the modem down
    /// first. A failure skips the remaining categories and goes straight to the Done check. The
    /// task ends when busyWait.Done returns true, with the last status as its result.
    /// </summary>
    public Task<SFCore.CommandStatus> ApplySettingsTask(TreeNodeCollection nodes)
    {
        // The lambda runs away from the UI thread, so every busyWait call below goes through
        // Invoke.
        return Task.Factory.StartNew<SFCore.CommandStatus>(() =>
        {
            SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;
            // A continue inside do-while jumps to the while condition, so any failed step is
            // handed to busyWait.Done. If Done returns false, the whole sequence starts again from
            // waking the device, including categories already applied.
            do
            {
                Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Detecting " + Skin.device_name_capitalize });
                // Wakes the device and resets its console before any command is sent, on every
                // pass of the loop.
                ranger.WakeAndResetConsole();

                // Disable the modem?
                if (ranger.Modem.State != SFCore.Modem.STATE.POWERED_DOWN)
                {
                    // The modem is powered down unless it already reports POWERED_DOWN. If the
                    // power-down fails, no settings are written on this pass.
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Powering Down Modem" });
                    status = ranger.Modem.Powerdown();
                    if (status != SFCore.CommandStatus.Succeeded) continue;
                }

                if (nodes.ContainsKey("Main") && nodes["Main"].Checked)
                {
                    status = ApplyMainSettings(nodes["Main"].Nodes);
                    if (status != SFCore.CommandStatus.Succeeded) continue;
                }
                if (nodes.ContainsKey("Modem") && nodes["Modem"].Checked)
                {
                    status = ApplyModemSettings(nodes["Modem"].Nodes);
                    if (status != SFCore.CommandStatus.Succeeded) continue;
                }
                if (nodes.ContainsKey("MQTT") && nodes["MQTT"].Checked)
                {
                    status = ApplyMQTTSettings(nodes["MQTT"].Nodes);
                    if (status != SFCore.CommandStatus.Succeeded) continue;
                }
                if (nodes.ContainsKey("Sparkplug") && nodes["Sparkplug"].Checked)
                {
                    status = ApplySparkplugSettings(nodes["Sparkplug"].Nodes);
                    if (status != SFCore.CommandStatus.Succeeded) continue;
                }
                if (nodes.ContainsKey("GPS") && nodes["GPS"].Checked)
                {
                    status = ApplyGPSSettings(nodes["GPS"].Nodes);
                    if (status != SFCore.CommandStatus.Succeeded) continue;
                }
                // The hardware flags are checked again here, so categories that do not fit the
                // connected hardware are never sent, even if checked.
                if (ranger.HWConfigIs3V)
                {
                    if (nodes.ContainsKey("Pressure") && nodes["Pressure"].Checked)
                    {
                        status = ApplyPressureSettings(nodes["Pressure"].Nodes);
                        if (status != SFCore.CommandStatus.Succeeded) continue;
                    }
                }
                else
                {
                    if (nodes.ContainsKey("IO") && nodes["IO"].Checked)
                    {
                        status = ApplyIOSettings(nodes["IO"].Nodes);
                        if (status != SFCore.CommandStatus.Succeeded) continue;
                    }
                    if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                    {
                        if (nodes.ContainsKey("A2") && nodes["A2"].Checked)
                        {
                            status = ApplyA2Settings(nodes["A2"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    if (ranger.HWConfigHasHARTCard)
                    {
                        if (nodes.ContainsKey("HART") && nodes["HART"].Checked)
                        {
                            status = ApplyHARTSettings(nodes["HART"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                    {
                        if (nodes.ContainsKey("Modbus") && nodes["Modbus"].Checked)
                        {
                            status = ApplyModbusSettings(nodes["Modbus"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    if (ranger.HWConfigHasSDI12Card)
                    {
                        if (nodes.ContainsKey("SDI12") && nodes["SDI12"].Checked)
                        {
                            status = ApplySDI12Settings(nodes["SDI12"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    if (ranger.Sensor.SupportsDINFlow)
                    {
                        if (nodes.ContainsKey("Flow") && nodes["Flow"].Checked)
                        {
                            status = ApplyFlowSettings(nodes["Flow"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    if (ranger.SupportsDaughtercardSelection)
                    {
                        if (nodes.ContainsKey("Daughtercard") && nodes["Daughtercard"].Checked)
                        {
                            status = ApplyDaughtercardSettings(nodes["Daughtercard"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    // Fast reporting and relay control are applied only inside the non-3V branch.
                    // On 3V hardware they are not sent from here.
                    if (ranger.ReportTriggers.Supported)
                    {
                        if (nodes.ContainsKey("FastReporting") && nodes["FastReporting"].Checked)
                        {
                            status = ApplyFastReportingSettings(nodes["FastReporting"].Nodes);
                            if (status != SFCore.CommandStatus.Succeeded) continue;
                        }
                    }
                    if (ranger.RelayControl.Supported)
                    {
                        if (nodes.ContainsKey("RelayControl") && nodes["RelayControl"].Checked)
                        {
                            // Relay control is the last step, so its status is passed to Done
                            // directly with no continue.
                            status = ApplyRelayControlSettings(nodes["RelayControl"].Nodes);
                        }
                    }
                }

            } while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { status }));
            // The status returned is the one from the pass that Done accepted.
            return status;
        });
    }
    /// <summary>
    /// Hands each checked category's settings to the matching offline apply method on the main
    /// form. The offline variant decides which hardware categories are passed on. This runs on the
    /// UI thread, so Invoke calls the delegate inline.
    /// </summary>
    public void ApplySettingsOfflineTask(TreeNodeCollection nodes)
    {
        if (nodes.ContainsKey("Main") && nodes["Main"].Checked)
        {
            // The category's child collection is passed, not the category node, so each offline
            // method reads the settings directly.
            Invoke(new TreeNodeCollectionDelegate(parent.ApplyMainSettingsOffline), new object[] { nodes["Main"].Nodes });
        }
        if (nodes.ContainsKey("Modem") && nodes["Modem"].Checked)
        {
            Invoke(new TreeNodeCollectionDelegate(parent.ApplyModemSettingsOffline), new object[] { nodes["Modem"].Nodes });
        }
        if (nodes.ContainsKey("MQTT") && nodes["MQTT"].Checked)
        {
            Invoke(new TreeNodeCollectionDelegate(parent.ApplyMQTTSettingsOffline), new object[] { nodes["MQTT"].Nodes });
        }
        if (nodes.ContainsKey("Sparkplug") && nodes["Sparkplug"].Checked)
        {
            Invoke(new TreeNodeCollectionDelegate(parent.ApplySparkplugSettingsOffline), new object[] { nodes["Sparkplug"].Nodes });
        }
        if (nodes.ContainsKey("GPS") && nodes["GPS"].Checked)
        {
            Invoke(new TreeNodeCollectionDelegate(parent.ApplyGPSSettingsOffline), new object[] { nodes["GPS"].Nodes });
        }
        // Pressure replaces the IO, Flow, A2, HART, Modbus, SDI12, Daughtercard and RelayControl
        // group, mirroring the Pressure/else split in the Shown handler.
        if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Pressure)
        {
            if (nodes.ContainsKey("Pressure") && nodes["Pressure"].Checked)
            {
                Invoke(new TreeNodeCollectionDelegate(parent.ApplyPressureSettingsOffline), new object[] { nodes["Pressure"].Nodes });
            }
        }
        else
        { 
            if (nodes.ContainsKey("IO") && nodes["IO"].Checked)
            {
                Invoke(new TreeNodeCollectionDelegate(parent.ApplyIOSettingsOffline), new object[] { nodes["IO"].Nodes });
            }
            if (nodes.ContainsKey("Flow") && nodes["Flow"].Checked)
            {
                Invoke(new TreeNodeCollectionDelegate(parent.ApplyFlowSettingsOffline), new object[] { nodes["Flow"].Nodes });
            }
            if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Standard
                || parent.getOfflineVariant() == SFCore.Ranger.Variant.DIN)
            {
                if (nodes.ContainsKey("A2") && nodes["A2"].Checked)
                {
                    Invoke(new TreeNodeCollectionDelegate(parent.ApplyA2SettingsOffline), new object[] { nodes["A2"].Nodes });
                }
            }
            if (parent.getOfflineVariant() == SFCore.Ranger.Variant.HART)
            {
                if (nodes.ContainsKey("HART") && nodes["HART"].Checked)
                {
                    Invoke(new TreeNodeCollectionDelegate(parent.ApplyHARTSettingsOffline), new object[] { nodes["HART"].Nodes });
                }
            }
            if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Modbus
                || parent.getOfflineVariant() == SFCore.Ranger.Variant.DIN)
            {
                if (nodes.ContainsKey("Modbus") && nodes["Modbus"].Checked)
                {
                    Invoke(new TreeNodeCollectionDelegate(parent.ApplyModbusSettingsOffline), new object[] { nodes["Modbus"].Nodes });
                }
            }
            if (parent.getOfflineVariant() == SFCore.Ranger.Variant.SDI12)
            {
                if (nodes.ContainsKey("SDI12") && nodes["SDI12"].Checked)
                {
                    Invoke(new TreeNodeCollectionDelegate(parent.ApplySDI12SettingsOffline), new object[] { nodes["SDI12"].Nodes });
                }
            }
            // Daughtercard selection is passed on only for the Standard variant. The Shown handler
            // allows the node for any offline variant.
            if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Standard)
            {
                if (nodes.ContainsKey("Daughtercard") && nodes["Daughtercard"].Checked)
                {
                    Invoke(new TreeNodeCollectionDelegate(parent.ApplyDaughtercardSelectionOffline), new object[] { nodes["Daughtercard"].Nodes });
                }
            }
            if (nodes.ContainsKey("RelayControl") && nodes["RelayControl"].Checked)
            {
                Invoke(new TreeNodeCollectionDelegate(parent.ApplyRelayControlSettingsOffline), new object[] { nodes["RelayControl"].Nodes });
            }
        }
        // Fast reporting is passed on for every variant.
        if (nodes.ContainsKey("FastReporting") && nodes["FastReporting"].Checked)
        {
            Invoke(new TreeNodeCollectionDelegate(parent.ApplyFastReportingSettingsOffline), new object[] { nodes["FastReporting"].Nodes });
        }
    }

    #endregion Load Settings Task

    #region Reboot Task

    /// <summary>
    /// Wakes the device and asks it to reboot, repeating until busyWait.Done accepts the status.
    /// The button handler sets the form's OK result only when this task's status is Succeeded.
    /// </summary>
    public Task<SFCore.CommandStatus> RebootTask()
    {
        return Task.Factory.StartNew<SFCore.CommandStatus>(() =>
        {
            SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;
            do
            {
                Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Detecting " + Skin.device_name_capitalize });
                ranger.WakeAndResetConsole();

                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Rebooting " + Skin.device_name_capitalize });
                // The reboot status is handled by the existing locked-console check below and then
                // by the Done check.
                status = ranger.Reboot();

                // A reboot that reports Ok while the console is locked is first offered to
                // busyWait.Done as AuthenticationRequired. If Done accepts it, the task ends with that and skips
                // the second Done call. Otherwise the normal Done check below runs with the Ok
                // status.
                if (status == SFCore.CommandStatus.Succeeded && ranger.ConsoleIsLocked)
                {
                    if ((bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { SFCore.CommandStatus.AuthenticationRequired }))
                    {
                        status = SFCore.CommandStatus.AuthenticationRequired;
                        break;
                    }
                }
            } while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { status }));
            return status;
        });
    }

    #endregion Reboot Task

    #region Apply Template Settings Tasks

    /// <summary>
    /// Like GetTreeNodeSetting, but it requires the node to be checked and keeps any " (Default)"
    /// marker. The Apply methods use the marker to choose a factory-default command. Unchecked or
    /// missing entries return false, so they are skipped.
    /// </summary>
    private bool GetSelectedTreeNodeSetting(TreeNodeCollection nodes, string key, out string value)
    {
        if (nodes.ContainsKey(key) && nodes[key].Checked && nodes[key].Text.Contains("\t"))
        {
            // Only surrounding spaces are trimmed. For example "Node Name\tTank (Default)" gives
            // "Tank (Default)", which still contains the marker.
            value = nodes[key].Text.Substring(nodes[key].Text.IndexOf('\t') + 1).Trim();
            return true;
        }

        value = string.Empty;
        return false;
    }

    /// <summary>
    /// Writes node name, report interval, sample interval and NTP server in that order. It returns
    /// the first failed status, or the last status when all succeed.
    /// </summary>
    private SFCore.CommandStatus ApplyMainSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "NodeName", out string value))
        {
            // A marked name resets the node name to the factory default. The IMEI-based text shown
            // in the tree is not sent as-is.
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Node Name to Factory Default" });
                status = ranger.EdgeNode.SetNameFactoryDefault();
            }
            else
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Node Name" });
                status = ranger.EdgeNode.SetName(value);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "ReportInterval", out value)
            && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedInterval))
        {
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Node Report Interval" });
                // The interval is parsed to seconds and sent as a ushort. An entry that does not
                // parse is skipped.
                status = ranger.EdgeNode.SetReportInterval((ushort)parsedInterval);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        // Sample interval and NTP are written only when the device supports them, matching the
        // gray state set by HighlightMainSettings.
        if (ranger.Sensor.SupportsNewAINFlowUnits && GetSelectedTreeNodeSetting(nodes, "SampleInterval", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sample Interval" });
            status = ranger.Sensor.SetSampleInterval(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (ranger.NTP.Supported && GetSelectedTreeNodeSetting(nodes, "NTPServer", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Network Time (NTP) Server" });
            status = ranger.NTP.SetServer(value);
        }

        return status;
    }

    /// <summary>
    /// Writes APN, radio mode, LTE-M/NB-IoT mode and fallback DNS, each only where the device
    /// supports it. It returns the first failure.
    /// </summary>
    private SFCore.CommandStatus ApplyModemSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "APN", out string value))
        {
            // Any value containing "SIM Card Default" clears the custom APN. Any other value is
            // sent as the custom APN.
            if (value.Contains("SIM Card Default"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Access Point Name to Factory Default" });
                status = ranger.Modem.SetCustomAPNFactoryDefault();
            }
            else
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Access Point Name" });
                status = ranger.Modem.SetCustomAPN(value);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (ranger.Modem.SupportsRadioMode && GetSelectedTreeNodeSetting(nodes, "RadioMode", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Cellular Radio Mode" });
            status = ranger.Modem.SetRadioMode(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (ranger.EdgeNode.SupportsDisablingPowerSaving && GetSelectedTreeNodeSetting(nodes, "LTEMNBIoTMode", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting LTE-M/NB-IoT Mode" });
            // The current feature flags are read first so that only one bit changes. "Low Latency"
            // sets the bit with value 8 and any other value clears it. For example, flags 0b0011
            // become 0b1011 for "Low Latency".
            uint flags = ranger.EdgeNode.NodeFeatureFlags;
            if (value == "Low Latency")
            {
                flags |= 8u;
            }
            else
            {
                flags &= ~8u;
            }
            status = ranger.EdgeNode.SetNodeFeaturesFlags(flags);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (ranger.Modem.SupportsDNS && GetSelectedTreeNodeSetting(nodes, "FallbackDNSServer", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fallback DNS Server" });
            status = ranger.Modem.SetSecondaryDNS(value);
        }

        return status;
    }

    /// <summary>
    /// Every MQTT write is nested under the CloudService entry, so if that entry is not checked, no
    /// MQTT setting is applied. Choosing the cloud service resets credentials to factory defaults.
    /// A custom service, or a device whose hostname is already custom, has each checked broker and
    /// credential setting written.
    /// </summary>
    private SFCore.CommandStatus ApplyMQTTSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "CloudService", out string value))
        {
            // After the credential reset on devices without custom group ID support, the Sparkplug
            // edge node ID and require-server-state setting are also reset. The method then
            // returns, so no other MQTT entry is written.
            if (value.Contains(Skin.cloud_name + " Cloud"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Credentials to Factory Defaults" });
                status = ranger.MQTT.SetFactoryDefaultCredentials();
                if (status != SFCore.CommandStatus.Succeeded) return status;
                if (!ranger.SparkPlug.SupportsCustomGroupID)
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Edge Node ID to Factory Default" });
                    status = ranger.SparkPlug.SetEdgeNodeIDFactoryDefault();
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Require Primary Host ONLINE to Publish to Factory Default" });
                    status = ranger.SparkPlug.SetRequireServerStateDefault();
                    return status;
                }
            }
            else if (value.Contains("Custom") || ranger.MQTT.Credentials.HostnameIsCustom)
            {
                // Broker 1 is index 0. The hostname and port for each broker are sent separately,
                // and a port that does not parse as a ushort is skipped.
                if (GetSelectedTreeNodeSetting(nodes, "BrokerHostname", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Broker 1 Hostname" });
                    status = ranger.MQTT.SetHostname(0, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "BrokerPort", out value)
                    && ushort.TryParse(value, out ushort parsedPort))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Broker 1 Port" });
                    status = ranger.MQTT.SetPort(0, parsedPort);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                // Brokers 2 and 3 use indexes 1 and 2 and are written only when the device
                // supports multiple brokers.
                if (ranger.MQTT.SupportsMultipleBrokers)
                {
                    if (GetSelectedTreeNodeSetting(nodes, "BrokerHostname2", out value))
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Broker 2 Hostname" });
                        status = ranger.MQTT.SetHostname(1, value);
                        if (status != SFCore.CommandStatus.Succeeded) return status;
                    }
                    if (GetSelectedTreeNodeSetting(nodes, "BrokerPort2", out value)
                        && ushort.TryParse(value, out ushort parsedPort2))
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Broker 2 Port" });
                        status = ranger.MQTT.SetPort(1, parsedPort2);
                        if (status != SFCore.CommandStatus.Succeeded) return status;
                    }

                    if (GetSelectedTreeNodeSetting(nodes, "BrokerHostname3", out value))
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Broker 3 Hostname" });
                        status = ranger.MQTT.SetHostname(2, value);
                        if (status != SFCore.CommandStatus.Succeeded) return status;
                    }
                    if (GetSelectedTreeNodeSetting(nodes, "BrokerPort3", out value)
                        && ushort.TryParse(value, out ushort parsedPort3))
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Broker 3 Port" });
                        status = ranger.MQTT.SetPort(2, parsedPort3);
                        if (status != SFCore.CommandStatus.Succeeded) return status;
                    }
                }

                if (GetSelectedTreeNodeSetting(nodes, "Username", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Username" });
                    status = ranger.MQTT.SetUsername(value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "Password", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Password" });
                    status = ranger.MQTT.SetPassword(value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "ClientID", out value))
                {
                    // A marked client ID resets to the factory default instead of sending the
                    // IMEI-based text from the tree.
                    if (value.Contains(" (Default)"))
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Client ID to Factory Default" });
                        status = ranger.MQTT.SetClientIDFactoryDefault();
                    }
                    else
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Client ID" });
                        status = ranger.MQTT.SetClientID(value);
                    }
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "Keepalive", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT Keepalive" });
                    // The parsed keepalive seconds are sent as a ushort.
                    SFCore.Ranger.TryParseTimeSpan(value, out uint parsedIntervalSec);
                    status = ranger.MQTT.SetKeepalive((ushort)parsedIntervalSec);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "TLSLevel", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT TLS Mode" });
                    status = ranger.MQTT.SetTLSLevel(value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "TLSCertificate", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting MQTT TLS Certificate" });
                    status = ranger.MQTT.SetTLSSecurityTag(value);
                    // TLS certificate is the last MQTT entry, so its status is returned whether or
                    // not it succeeded.
                    return status;
                }
            }
        }

        return status;
    }

    /// <summary>
    /// Writes Sparkplug settings only when the device's MQTT hostname is custom. Otherwise it
    /// returns Succeeded without writing anything.
    /// </summary>
    private SFCore.CommandStatus ApplySparkplugSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (ranger.MQTT.Credentials.HostnameIsCustom)
        {
            string value;
            if (ranger.SparkPlug.SupportsCustomGroupID && GetSelectedTreeNodeSetting(nodes, "GroupID", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Group ID" });
                status = ranger.SparkPlug.SetGroupID(value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            // A marked edge node ID resets to the factory default. Any other value is sent as
            // written.
            if (GetSelectedTreeNodeSetting(nodes, "EdgeNodeID", out value))
            {
                if (value.Contains(" (Default)"))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Edge Node ID to Factory Default" });
                    status = ranger.SparkPlug.SetEdgeNodeIDFactoryDefault();
                }
                else
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Edge Node ID" });
                    status = ranger.SparkPlug.SetEdgeNodeID(value);
                }
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (ranger.SparkPlug.SupportsRequireServerState && GetSelectedTreeNodeSetting(nodes, "RequireServerState", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Require Primary Host ONLINE to Publish" });
                status = ranger.SparkPlug.SetRequireServerState(value == "Enabled");
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (ranger.SparkPlug.SupportsHostIDList && GetSelectedTreeNodeSetting(nodes, "PrimaryHostIDList", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sparkplug Primary Host ID List" });
                status = ranger.SparkPlug.SetHostIDList(value);
            }
        }
        
        return status;
    }

    /// <summary>
    /// Sends the update interval string and returns its status.
    /// </summary>
    private SFCore.CommandStatus ApplyGPSSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "UpdateInterval", out string value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Automatic Update Interval" });
            status = ranger.GNSS.SetInterval(value);
        }

        return status;
    }

    /// <summary>
    /// Writes the pressure channel, analog input 0, in a fixed order. Units come first so that the
    /// Custom check below sees the units as they are at that point.
    /// </summary>
    private SFCore.CommandStatus ApplyPressureSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "PressureScaleUnits", out string value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Pressure Scale Units" });
            status = ranger.Sensor.SetPressureUnits(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        // Scale low, scale high and scale units are written only while the node's pressure units
        // read as Custom at this point. For named pressure units they are not sent.
        if (ranger.Sensor.AIN[0].PressureUnits == SFCore.Sensor.PRESSURE_UNITS.Custom)
        {
            if (GetSelectedTreeNodeSetting(nodes, "ScaleLowValue", out value)
                && float.TryParse(value, out float parsedScaleLowValue))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Scale Low Value" });
                status = ranger.Sensor.SetAINScaleLow(0, parsedScaleLowValue);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "ScaleHighValue", out value)
                && float.TryParse(value, out float parsedScaleHighValue))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Scale High Value" });
                status = ranger.Sensor.SetAINScaleHigh(0, parsedScaleHighValue);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "ScaleUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Scale Units" });
                status = ranger.Sensor.SetAINScaleUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
        }
        if (GetSelectedTreeNodeSetting(nodes, "ScaleAdjustment", out value)
            && float.TryParse(value, out float parsedScaleAdjustment))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Scale Adjustment +/-" });
            status = ranger.Sensor.SetAINScaleAdjust(0, parsedScaleAdjustment);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "SpecificGravity", out value)
            && float.TryParse(value, out float parsedSpecificGravity))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Specific Gravity" });
            status = ranger.Sensor.SetAINSpecificGravity(0, parsedSpecificGravity);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "PressureSampleInterval", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Sample Interval" });
            status = ranger.Sensor.SetSampleInterval(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "LowAlarmEnable", out value))
        {
            // Any value other than "Enabled" disables the alarm. The progress message shows which
            // was chosen.
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Low Alarm " + (flag ? "Enabled" : "Disabled") });
            status = ranger.Sensor.SetAINAlarmLowEnable(0, flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedLowAlarmThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Low Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmLowThreshold(0, parsedLowAlarmThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "HighAlarmEnable", out value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting High Alarm " + (flag ? "Enabled" : "Disabled") });
            status = ranger.Sensor.SetAINAlarmHighEnable(0, flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedHighAlarmThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting High Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmHighThreshold(0, parsedHighAlarmThreshold);
        }

        return status;
    }

    /// <summary>
    /// Writes sensor power, AIN1 mode and scaling, AIN1 alarms, DIN1/DIN2 and DOUT1 in order, and
    /// returns on the first failure.
    /// </summary>
    private SFCore.CommandStatus ApplyIOSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "AnalogSensorVoltage", out string value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Analog Sensor Voltage" });
            status = ranger.Sensor.SetSensorVoltage(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AnalogSensorOnTime", out value))
        {
            // "Always On" turns on continuous power. Otherwise the value is read as seconds; "2.5"
            // is sent as 2500 milliseconds. A value that is neither leaves status unchanged.
            if (value == "Always On")
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Analog Sensor Always On" });
                status = ranger.Sensor.SetSensorAlwaysOn();
            }
            else if (decimal.TryParse(value, out decimal parsedValue))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Analog Sensor On Time" });
                status = ranger.Sensor.SetSensorOnTime((int)(parsedValue * 1000));
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        // The analog range is written only when AIN ranges are supported and channel 1 is in
        // voltage mode.
        if (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[0].Mode == SFCore.Sensor.AIN_MODE.VOLTAGE_MODE
            && GetSelectedTreeNodeSetting(nodes, "AIN1AnalogMode", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Analog Mode" });
            status = ranger.Sensor.SetAINVoltageRange(0, value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN1ScaleUnits", out value))
        {
            // A marked value resets the channel's units, scale low or scale high to the factory
            // default. Otherwise the value is sent, and the scale numbers are sent only if they
            // parse as float.
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Units to Factory Default" });
                status = ranger.Sensor.SetAINScaleUnitsFactoryDefault(0);
            }
            else
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Units" });
                status = ranger.Sensor.SetAINScaleUnits(0, value);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN1ScaleLow", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Scale Low to Factory Default" });
                status = ranger.Sensor.SetAINScaleLowFactoryDefault(0);
            }
            else if (float.TryParse(value, out float parsedAIN1ScaleLow))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Scale Low" });
                status = ranger.Sensor.SetAINScaleLow(0, parsedAIN1ScaleLow);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN1ScaleHigh", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Scale High to Factory Default" });
                status = ranger.Sensor.SetAINScaleHighFactoryDefault(0);
            }
            else if (float.TryParse(value, out float parsedAIN1ScaleHigh))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Scale High" });
                status = ranger.Sensor.SetAINScaleHigh(0, parsedAIN1ScaleHigh);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN1LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN1AlarmLowThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Low Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmLowThreshold(0, parsedAIN1AlarmLowThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN1HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN1AlarmHighThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 High Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmHighThreshold(0, parsedAIN1AlarmHighThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "DIN1ReportOnChange", out value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 Report On Change" });
            status = ranger.Sensor.SetDINReportOnChange(0, flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        // The progress message appears even if the delay does not parse. Only a value that parses
        // as a uint is sent.
        if (GetSelectedTreeNodeSetting(nodes, "DIN1DebounceDelay", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 Debounce Delay" });
            if (uint.TryParse(value, out uint parsedDIN1DebounceDelay))
            {
                status = ranger.Sensor.SetDINDebounceDelay(0, parsedDIN1DebounceDelay);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
        }
        if (GetSelectedTreeNodeSetting(nodes, "DIN2ReportOnChange", out value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 Report On Change" });
            status = ranger.Sensor.SetDINReportOnChange(1, flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "DIN2DebounceDelay", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 Debounce Delay" });
            if (uint.TryParse(value, out uint parsedDIN2DebounceDelay))
            {
                status = ranger.Sensor.SetDINDebounceDelay(1, parsedDIN2DebounceDelay);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
        }
        if (GetSelectedTreeNodeSetting(nodes, "DOUT1FailsafeTimer", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DOUT1 Failsafe Timer" });
            // DOUT1 failsafe is the last IO entry, so its status is returned directly.
            status = ranger.Sensor.SetDOUTFailsafeTimer(0, value);
        }
        return status;
    }

    /// <summary>
    /// Same order and default handling as ApplyIOSettings, for AIN2 (index 1), AIN3 (index 2) and
    /// DIN3 (index 2).
    /// </summary>
    private SFCore.CommandStatus ApplyA2Settings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[1].Mode == SFCore.Sensor.AIN_MODE.VOLTAGE_MODE
            && GetSelectedTreeNodeSetting(nodes, "AIN2AnalogMode", out string value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Analog Mode" });
            status = ranger.Sensor.SetAINVoltageRange(1, value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN2ScaleUnits", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Units to Factory Default" });
                status = ranger.Sensor.SetAINScaleUnitsFactoryDefault(1);
            }
            else
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Units" });
                status = ranger.Sensor.SetAINScaleUnits(1, value);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN2ScaleLow", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Scale Low to Factory Default" });
                status = ranger.Sensor.SetAINScaleLowFactoryDefault(1);
            }
            else if (float.TryParse(value, out float parsedAIN2ScaleLow))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Scale Low" });
                status = ranger.Sensor.SetAINScaleLow(1, parsedAIN2ScaleLow);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN2ScaleHigh", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Scale High to Factory Default" });
                status = ranger.Sensor.SetAINScaleHighFactoryDefault(1);
            }
            else if (float.TryParse(value, out float parsedAIN2ScaleHigh))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Scale High" });
                status = ranger.Sensor.SetAINScaleHigh(1, parsedAIN2ScaleHigh);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN2LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN2AlarmLowThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Low Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmLowThreshold(1, parsedAIN2AlarmLowThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN2HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN2AlarmHighThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 High Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmHighThreshold(1, parsedAIN2AlarmHighThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[2].Mode == SFCore.Sensor.AIN_MODE.VOLTAGE_MODE
            && GetSelectedTreeNodeSetting(nodes, "AIN3AnalogMode", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Analog Mode" });
            status = ranger.Sensor.SetAINVoltageRange(2, value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN3ScaleUnits", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Units to Factory Default" });
                status = ranger.Sensor.SetAINScaleUnitsFactoryDefault(2);
            }
            else
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Units" });
                status = ranger.Sensor.SetAINScaleUnits(2, value);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN3ScaleLow", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Scale Low to Factory Default" });
                status = ranger.Sensor.SetAINScaleLowFactoryDefault(2);
            }
            else if (float.TryParse(value, out float parsedAIN3ScaleLow))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Scale Low" });
                status = ranger.Sensor.SetAINScaleLow(2, parsedAIN3ScaleLow);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN3ScaleHigh", out value))
        {
            if (value.Contains(" (Default)"))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Scale High to Factory Default" });
                status = ranger.Sensor.SetAINScaleHighFactoryDefault(2);
            }
            else if (float.TryParse(value, out float parsedAIN3ScaleHigh))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Scale High" });
                status = ranger.Sensor.SetAINScaleHigh(2, parsedAIN3ScaleHigh);
            }
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN3LowAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN3AlarmLowThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Low Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmLowThreshold(2, parsedAIN3AlarmLowThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "AIN3HighAlarmThreshold", out value)
            && float.TryParse(value, out float parsedAIN3AlarmHighThreshold))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 High Alarm Threshold" });
            status = ranger.Sensor.SetAINAlarmHighThreshold(2, parsedAIN3AlarmHighThreshold);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }

        if (GetSelectedTreeNodeSetting(nodes, "DIN3ReportOnChange", out value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Report On Change" });
            status = ranger.Sensor.SetDINReportOnChange(2, flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "DIN3DebounceDelay", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Debounce Delay" });
            if (uint.TryParse(value, out uint parsedDIN3DebounceDelay))
            {
                status = ranger.Sensor.SetDINDebounceDelay(2, parsedDIN3DebounceDelay);
            }
        }

        return status;
    }

    /// <summary>
    /// Writes DIN3, the HART polling bitmap and multimaster support, and returns on the first
    /// failure.
    /// </summary>
    private SFCore.CommandStatus ApplyHARTSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "DIN3ReportOnChange", out string value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Report On Change" });
            status = ranger.Sensor.SetDINReportOnChange(2, flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "DIN3DebounceDelay", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Debounce Delay" });
            if (uint.TryParse(value, out uint parsedDIN3DebounceDelay))
            {
                status = ranger.Sensor.SetDINDebounceDelay(2, parsedDIN3DebounceDelay);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
        }

        if (nodes.ContainsKey("HARTDevicePollingAddresses") && nodes["HARTDevicePollingAddresses"].Checked)
        {
            // Starts from the device's current bitmap, so addresses whose entries are missing or
            // unchecked keep their current bits.
            ushort hartMap = ranger.HART.DeviceBitmap;

            for (int i = 0; i < 16; i++)
            {
                if (GetSelectedTreeNodeSetting(nodes["HARTDevicePollingAddresses"].Nodes, "HART" + i, out value))
                {
                    // Address i is bit i. For example, "HART3" Enabled sets 0x0008, and Disabled
                    // clears it. The map is sent once after all 16 entries are read.
                    if (value == "Enabled")
                        hartMap |= (ushort)(1 << i);
                    else
                        hartMap &= (ushort)~(1 << i);
                }
            }
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting HART Device Polling Addresses" });
            status = ranger.HART.SetDeviceBitmap(hartMap);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }

        if (ranger.HART.SupportsMultimaster && GetSelectedTreeNodeSetting(nodes, "HARTMultimasterSupport", out value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting HART Multimaster Support" });
            status = ranger.HART.SetMultimasterSupport(flag);
        }

        return status;
    }

    /// <summary>
    /// Writes RS485 line settings, timings and register format. The register map is then imported
    /// through the main form's Modbus editor.
    /// </summary>
    private SFCore.CommandStatus ApplyModbusSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (GetSelectedTreeNodeSetting(nodes, "RS485BaudRate", out string value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Baud Rate" });
            uint.TryParse(value, out uint parsed);
            status = ranger.Modbus.SetBaudRate(parsed);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "RS485UARTMode", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting UART Mode" });
            status = ranger.Modbus.SetMode(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "RequestDelay", out value)
            && uint.TryParse(value, out uint parsedRequestDelay))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Request Delay" });
            status = ranger.Modbus.SetRequestDelay(parsedRequestDelay);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "ResponseTimeout", out value)
            && uint.TryParse(value, out uint parsedResponseTimeout))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Response Timeout" });
            status = ranger.Modbus.SetResponseTimeout(parsedResponseTimeout);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }
        if (GetSelectedTreeNodeSetting(nodes, "RegisterFormat", out value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Register Format" });
            status = ranger.Modbus.SetFormat(value);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }

        if (ranger.Modbus.SupportsForceWriteMultiple && GetSelectedTreeNodeSetting(nodes, "ForceWriteMultiple", out value))
        {
            bool flag = value == "Enabled";
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Force Write Multiple" });
            status = ranger.Modbus.SetForceWriteMultiple(flag);
            if (status != SFCore.CommandStatus.Succeeded) return status;
        }

        // The map is loaded into the main form's editor on the UI thread first. The editor then
        // produces the CSV that is sent to the device.
        if (nodes.ContainsKey("ModbusMap") && nodes["ModbusMap"].Checked)
        {
            Invoke(new TreeNodeDelegate(parent.modbusMap.ImportTreeNodeToModbusMap), new object[] { nodes["ModbusMap"] });
            status = ranger.Modbus.ImportMap(parent.modbusMap.addressList_GenerateCSV());
        }

        return status;
    }

    /// <summary>
    /// Loads the SDI12 map into the main form's editor on the UI thread, then sends the CSV it
    /// produces. Nothing happens if the map entry is missing or unchecked.
    /// </summary>
    private SFCore.CommandStatus ApplySDI12Settings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (nodes.ContainsKey("SDI12Map") && nodes["SDI12Map"].Checked)
        {
            Invoke(new TreeNodeDelegate(parent.sdi12Map.ImportTreeNodeToSDI12Map), new object[] { nodes["SDI12Map"] });
            status = ranger.SDI12.ImportMap(parent.sdi12Map.map_GenerateCSV());
        }

        return status;
    }

    /// <summary>
    /// Writes contract timing, K-factors, units and the flow-enable bits for each input. Nothing is
    /// written on 3V hardware or without DIN flow support.
    /// </summary>
    private SFCore.CommandStatus ApplyFlowSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (!ranger.HWConfigIs3V && ranger.Sensor.SupportsDINFlow)
        {
            if (GetSelectedTreeNodeSetting(nodes, "ContractMode", out string value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Contract Mode" });
                // Only "Daily" selects daily mode. Any other value sends hourly mode.
                bool flag = "Daily" == value;
                status = ranger.Sensor.SetContractMode(flag
                    ? SFCore.Sensor.ContractModeToString(SFCore.Sensor.CONTRACT_MODE.Daily)
                    : SFCore.Sensor.ContractModeToString(SFCore.Sensor.CONTRACT_MODE.Hourly));
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            // Will only be included in template if contract mode is daily
            if (GetSelectedTreeNodeSetting(nodes, "ContractHour", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting contract hour" });
                int.TryParse(value.Trim(), out int parsedHour);

                status = ranger.Sensor.SetContractHour(parsedHour);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            // Will only be included in template if contract mode is daily
            if (GetSelectedTreeNodeSetting(nodes, "ContractMinute", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Contract Minute" });
                int.TryParse(value.Trim(), out int parsedMinute);

                status = ranger.Sensor.SetContractMinute(parsedMinute);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN1FlowKFactor", out value))
            {
                // The value must split on spaces into exactly two parts, the number and its units.
                // For example, "10.5 gal" sends 10.5 and then "gal". A unit text with a space in
                // it gives more than two parts, and nothing is sent.
                string[] parsedValue = value.Split(' ');
                if (parsedValue.Length == 2 && float.TryParse(parsedValue[0].Trim(), out float parsedDIN1FlowKFactor))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 K-factor" });
                    status = ranger.Sensor.SetDINKFactor(0, parsedDIN1FlowKFactor);
                    if (status != SFCore.CommandStatus.Succeeded) return status;

                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 K-factor Units" });
                    status = ranger.Sensor.SetDINKFactorUnits(0, parsedValue[1].Trim());
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN1VolumeUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 Volume Units" });
                status = ranger.Sensor.SetDINVolumeUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN1FlowRateUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 Flowrate Volume Units" });
                status = ranger.Sensor.SetDINFlowRateVolumeUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN1TimebaseUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN1 Timebase Units" });
                status = ranger.Sensor.SetDINTimebaseUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }

            if (GetSelectedTreeNodeSetting(nodes, "DIN2FlowKFactor", out value))
            {
                string[] parsedValue = value.Split(' ');
                if (parsedValue.Length == 2 && float.TryParse(parsedValue[0].Trim(), out float parsedDIN2FlowKFactor))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 K-factor" });
                    status = ranger.Sensor.SetDINKFactor(1, parsedDIN2FlowKFactor);
                    if (status != SFCore.CommandStatus.Succeeded) return status;

                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 K-factor Units" });
                    status = ranger.Sensor.SetDINKFactorUnits(1, parsedValue[1].Trim());
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN2VolumeUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 Volume Units" });
                status = ranger.Sensor.SetDINVolumeUnits(1, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN2FlowRateUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 Flowrate Volume Units" });
                status = ranger.Sensor.SetDINFlowRateVolumeUnits(1, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "DIN2TimebaseUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN2 Timebase Units" });
                status = ranger.Sensor.SetDINTimebaseUnits(1, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }

            // AIN1 nodes
            if (GetSelectedTreeNodeSetting(nodes, "AIN1VolumeUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Volume Units" });
                status = ranger.Sensor.SetAINVolumeUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "AIN1FlowRateUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Flowrate Volume Units" });
                status = ranger.Sensor.SetAINFlowRateVolumeUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "AIN1TimebaseUnits", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN1 Timebase Units" });
                status = ranger.Sensor.SetAINTimebaseUnits(0, value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }

            // A single flags write covers DIN1, DIN2 and AIN1. The condition only decides whether
            // any of the three is checked. Each one is read again below.
            if (GetSelectedTreeNodeSetting(nodes, "DIN1FlowMeasurement", out value)
                || GetSelectedTreeNodeSetting(nodes, "DIN2FlowMeasurement", out value)
                || (GetSelectedTreeNodeSetting(nodes, "AIN1FlowMeasurement", out value) && ranger.Sensor.SupportsAINFlow))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Flow Measurement Features" });
                // Reads the current flags so untouched bits survive. DIN1 is bit 1, DIN2 is bit 2
                // and AIN1 is bit 4. For example, 0b110 with DIN1 Enabled and DIN2 Disabled
                // becomes 0b101.
                uint flags = ranger.EdgeNode.NodeFeatureFlags;
                if (GetSelectedTreeNodeSetting(nodes, "DIN1FlowMeasurement", out value))
                {
                    if (value == "Enabled")
                        flags |= 1u;
                    else
                        flags &= ~1u;
                }
                if (GetSelectedTreeNodeSetting(nodes, "DIN2FlowMeasurement", out value))
                {
                    if (value == "Enabled")
                        flags |= 2u;
                    else
                        flags &= ~2u;
                }
                if (GetSelectedTreeNodeSetting(nodes, "AIN1FlowMeasurement", out value) && ranger.Sensor.SupportsAINFlow)
                {
                    if (value == "Enabled")
                        flags |= 4u;
                    else
                        flags &= ~4u;
                }
                status = ranger.EdgeNode.SetNodeFeaturesFlags(flags);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }

            // DIN3, AIN2 and AIN3 flow need an A2 card, a HART card or the DIN mount.
            if (ranger.HWConfigHasA2Card || ranger.HWConfigHasHARTCard || ranger.HWConfigHasDINMount)
            {
                // DIN3 nodes
                if (GetSelectedTreeNodeSetting(nodes, "DIN3FlowKFactor", out value))
                {
                    string[] parsedValue = value.Split(' ');
                    if (parsedValue.Length == 2 && float.TryParse(parsedValue[0].Trim(), out float parsedDIN3FlowKFactor))
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 K-factor" });
                        status = ranger.Sensor.SetDINKFactor(2, parsedDIN3FlowKFactor);
                        if (status != SFCore.CommandStatus.Succeeded) return status;

                        Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 K-factor Units" });
                        status = ranger.Sensor.SetDINKFactorUnits(2, parsedValue[1].Trim());
                        if (status != SFCore.CommandStatus.Succeeded) return status;
                    }
                }
                if (GetSelectedTreeNodeSetting(nodes, "DIN3VolumeUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Volume Units" });
                    status = ranger.Sensor.SetDINVolumeUnits(2, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "DIN3FlowRateUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Flowrate Volume Units" });
                    status = ranger.Sensor.SetDINFlowRateVolumeUnits(2, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "DIN3TimebaseUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting DIN3 Timebase Units" });
                    status = ranger.Sensor.SetDINTimebaseUnits(2, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }

                // AIN2 nodes
                if (GetSelectedTreeNodeSetting(nodes, "AIN2VolumeUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Volume Units" });
                    status = ranger.Sensor.SetAINVolumeUnits(1, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "AIN2FlowRateUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Flowrate Volume Units" });
                    status = ranger.Sensor.SetAINFlowRateVolumeUnits(1, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "AIN2TimebaseUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN2 Timebase Units" });
                    status = ranger.Sensor.SetAINTimebaseUnits(1, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }

                // AIN3 nodes
                if (GetSelectedTreeNodeSetting(nodes, "AIN3VolumeUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Volume Units" });
                    status = ranger.Sensor.SetAINVolumeUnits(2, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "AIN3FlowRateUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Flowrate Volume Units" });
                    status = ranger.Sensor.SetAINFlowRateVolumeUnits(2, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
                if (GetSelectedTreeNodeSetting(nodes, "AIN3TimebaseUnits", out value))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting AIN3 Timebase Units" });
                    status = ranger.Sensor.SetAINTimebaseUnits(2, value);
                    if (status != SFCore.CommandStatus.Succeeded) return status;
                }
        

                // Enters if DIN3 flow is checked, or if AIN2 or AIN3 flow is checked with an A2
                // card or DIN mount and AIN flow support.
                if (GetSelectedTreeNodeSetting(nodes, "DIN3FlowMeasurement", out value)
                    || ((GetSelectedTreeNodeSetting(nodes, "AIN2FlowMeasurement", out value)
                    || GetSelectedTreeNodeSetting(nodes, "AIN3FlowMeasurement", out value))
                    && (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount) && ranger.Sensor.SupportsAINFlow))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Flow Measurement Features" });
                    if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                    {
                        // On A2 or DIN hardware the A2 flags are used: DIN3 is bit 1, AIN2 bit 2
                        // and AIN3 bit 4, read from the current flags and written once.
                        uint flags = ranger.EdgeNode.DevA2FeatureFlags;
                        if (GetSelectedTreeNodeSetting(nodes, "DIN3FlowMeasurement", out value))
                        {
                            if (value == "Enabled")
                                flags |= 1u;
                            else
                                flags &= ~1u;
                        }
                        if (GetSelectedTreeNodeSetting(nodes, "AIN2FlowMeasurement", out value) && ranger.Sensor.SupportsAINFlow)
                        {
                            if (value == "Enabled")
                                flags |= 2u;
                            else
                                flags &= ~2u;
                        }
                        if (GetSelectedTreeNodeSetting(nodes, "AIN3FlowMeasurement", out value) && ranger.Sensor.SupportsAINFlow)
                        {
                            if (value == "Enabled")
                                flags |= 4u;
                            else
                                flags &= ~4u;
                        }
                        status = ranger.EdgeNode.SetDevA2FeaturesFlags(flags);
                    }
                    else if (ranger.HWConfigHasHARTCard)
                    {
                        // On a HART card only DIN3 exists, as bit 1 of the HART flags.
                        uint flags = ranger.EdgeNode.DevHARTFeatureFlags;
                        if (GetSelectedTreeNodeSetting(nodes, "DIN3FlowMeasurement", out value))
                        {
                            if (value == "Enabled")
                                flags |= 1u;
                            else
                                flags &= ~1u;
                        }
                        status = ranger.EdgeNode.SetDevHARTFeaturesFlags(flags);
                    }
                }
            }
        }

        return status;
    }

    /// <summary>
    /// Sends the selected daughtercard text when the device supports selection, and returns its
    /// status.
    /// </summary>
    private SFCore.CommandStatus ApplyDaughtercardSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (ranger.SupportsDaughtercardSelection && GetSelectedTreeNodeSetting(nodes, "DaughtercardSelected", out string value))
        {
            Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Daughtercard Selected" });
            status = ranger.SetDaughtercardSelected(value);
        }

        return status;
    }

    /// <summary>
    /// Disables fast reporting first when the file says so. It then writes triggers, condition,
    /// mode, timings and on-time, and enables last, so the device runs only after every parameter
    /// has been set.
    /// </summary>
    private SFCore.CommandStatus ApplyFastReportingSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (ranger.ReportTriggers.Supported)
        {
            if (GetSelectedTreeNodeSetting(nodes, "FastReportingEnabled", out string value)
                && value == "Disabled")
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Disabled" });
                status = ranger.ReportTriggers.SetEnabled(false);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            // The triggers are loaded into the main form's report-trigger editor on the UI thread,
            // and its CSV is imported on the device.
            if (nodes.ContainsKey("FastReportingTriggers") && nodes["FastReportingTriggers"].Checked)
            {
                Invoke(new TreeNodeDelegate(parent.reportTriggers.ImportTreeNodeToFastReportingTriggers), new object[] { nodes["FastReportingTriggers"] });
                status = ranger.ReportTriggers.ImportTriggers(parent.reportTriggers.triggerList_GenerateCSV());
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "FastReportingCondition", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Condition" });
                status = ranger.ReportTriggers.SetCondition(value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "FastReportingMode", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Mode" });
                status = ranger.ReportTriggers.SetMode(value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "FastReportingDuration", out value)
                && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedDuration))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Duration" });
                status = ranger.ReportTriggers.SetDuration(parsedDuration);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "FastReportingReportInterval", out value)
                && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedInterval))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Report Interval" });
                status = ranger.ReportTriggers.SetReportInterval(parsedInterval);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            // The on-time is skipped on 3V hardware. Seconds are converted to milliseconds as in
            // ApplyIOSettings.
            if (!ranger.HWConfigIs3V && GetSelectedTreeNodeSetting(nodes, "FastReportingAnalogSensorOnTime", out value))
            {
                if (value == "Always On")
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Analog Sensor Always On" });
                    status = ranger.ReportTriggers.SetSensorAlwaysOn();
                }
                else if (decimal.TryParse(value, out decimal parsedValue))
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Analog Sensor On Time" });
                    status = ranger.ReportTriggers.SetSensorOnTime((int)(parsedValue * 1000));
                }
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "FastReportingEnabled", out value)
                && value == "Enabled")
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Fast Reporting Enabled" });
                status = ranger.ReportTriggers.SetEnabled(true);
            }
        }

        return status;
    }

    /// <summary>
    /// Same order as fast reporting. Disable first, then triggers, condition, minimum energize
    /// time, failsafe and latch, then enable last.
    /// </summary>
    private SFCore.CommandStatus ApplyRelayControlSettings(TreeNodeCollection nodes)
    {
        SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

        if (ranger.RelayControl.Supported)
        {
            if (GetSelectedTreeNodeSetting(nodes, "RelayControlEnabled", out string value)
                && value == "Disabled")
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Relay Control Disabled" });
                status = ranger.RelayControl.SetEnabled(false);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (nodes.ContainsKey("RelayControlTriggers") && nodes["RelayControlTriggers"].Checked)
            {
                Invoke(new TreeNodeDelegate(parent.relayControl.ImportTreeNodeToRelayControlTriggers), new object[] { nodes["RelayControlTriggers"] });
                status = ranger.RelayControl.ImportTriggers(parent.relayControl.triggerList_GenerateCSV());
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "RelayControlCondition", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Relay Control Condition" });
                status = ranger.RelayControl.SetCondition(value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            // Either key may hold the minimum energize time. The first selected one is used and
            // must parse as a time span in seconds.
            if ((GetSelectedTreeNodeSetting(nodes, "RelayControlMinEnergize", out value)
                || GetSelectedTreeNodeSetting(nodes, "RelayControlMinEnergizeTime", out value))
                && SFCore.Ranger.TryParseTimeSpan(value, out uint parsedMin_Energize_Sec))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Relay Control Min. Energize Time" });
                status = ranger.RelayControl.SetMinEnergizeSecs(parsedMin_Energize_Sec);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "RelayControlFailsafe", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Failsafe" });
                // Only the exact lower-case "true" counts as true, matching the format
                // HighlightRelayControl compares against.
                status = ranger.RelayControl.SetFailsafe("true" == value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (ranger.RelayControl.SupportsLatching && GetSelectedTreeNodeSetting(nodes, "RelayControlLatch", out value))
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Latch" });
                status = ranger.RelayControl.SetLatch("true" == value);
                if (status != SFCore.CommandStatus.Succeeded) return status;
            }
            if (GetSelectedTreeNodeSetting(nodes, "RelayControlEnabled", out value)
                && value == "Enabled")
            {
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Setting Relay Control Enabled" });
                status = ranger.RelayControl.SetEnabled(true);
            }
        }

        return status;
    }

    #endregion

    /// <summary>
    /// Signatures for Control.Invoke, used to run busyWait, main-form and editor methods on the UI
    /// thread from the background tasks.
    /// </summary>
    private delegate void StringDelegate(string s);
    /// <summary>
    /// Done returns true when the task loop should stop with the given status. A false return makes
    /// the loop run its steps again.
    /// </summary>
    private delegate bool TaskDoneDelegate(SFCore.CommandStatus status);
    private delegate void TreeNodeCollectionDelegate(TreeNodeCollection nodes);
    private delegate void TreeNodeDelegate(TreeNode n);
    private delegate void VoidDelegate();
}
}
