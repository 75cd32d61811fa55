/*
 * Applies pending or factory-default flow and contract settings to the connected device and then
 * re-reads the device state into the form, all on a background task. The single method walks a
 * fixed sequence of writes: contract mode, hour and minute, then unit settings for DIN1 to DIN3
 * and AIN1 to AIN3, then feature flags. Several of these are gated by sensor capability or
 * hardware-configuration checks, and outside default mode each is sent only when its control is
 * highlighted yellow. Progress messages, control reads and tab refills go through Invoke because
 * the work runs off the UI thread. A failed command jumps straight to busyWait.Done, whose answer
 * decides whether the whole sequence runs again or the task ends with that status.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using SFCore;

namespace rucksack
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Returns a started task whose result is the last CommandStatus that busyWait.Done
        /// accepted. With apply false, setDefaults is ignored and only the refresh half runs. With
        /// apply and setDefaults both true, every reachable setting is reset to its factory default
        /// regardless of highlighting. With apply true and setDefaults false, only
        /// yellow-highlighted controls are written. Blocking the UI thread on this task would stall
        /// it, since each Invoke in the body waits for the UI thread to run its delegate.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshFlowTask(bool apply, bool setDefaults)
        {
            // StartNew runs the lambda on a thread-pool thread. The progress messages, control
            // reads and tab fills below therefore go through Invoke, which runs each delegate on
            // the UI thread and waits for it to finish.
            return Task<CommandStatus>.Factory.StartNew(() =>
            {
                // Set only after a feature-flag write succeeds and never reset inside the loop.
                // Once true, every later pass re-reads reported metrics, and the trigger lists are
                // rebuilt after the loop whatever the final status.
                bool isSuccessRateSettingsChanged = false;

                // Starts as Succeeded and is overwritten by each command. Because every failure
                // jumps to the loop condition, the value checked there is either the first failing
                // status of the pass or the status of the last step that ran. It carries into the
                // next pass if busyWait.Done asks for another one.
                CommandStatus cmdSts = CommandStatus.Succeeded;

                // Inside this do-while, continue jumps to the while condition rather than the top
                // of the body. A failed step therefore skips every later write and the refresh,
                // and busyWait.Done receives the failing status. If Done returns false, the whole
                // pass repeats from device detection and re-sends every setting that still
                // qualifies.
                do
                {
                    // The marquee and detection message are shown again on every pass, including
                    // repeats requested by busyWait.Done.
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                    // Called on every pass before any setting is written, so each repeat of the
                    // sequence also wakes and resets the device first.
                    ranger.WakeAndResetConsole();

                    // With apply false the entire write section is skipped and the pass is only a
                    // refresh.
                    if (apply == true)
                    {
                        // Each setting below follows the same three-way pattern. In default mode
                        // the factory-default command is sent unconditionally. Otherwise the
                        // setting is written only when its control's BackColor is Color.Yellow. If
                        // neither applies, nothing is sent and cmdSts is left as it was.
                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Contract Mode to Factory Default");
                            cmdSts = ranger.Sensor.SetContractModeFactoryDefault();
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (rbDaily.BackColor == Color.Yellow || rbHourly.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Contract Mode");
                            // The Yellow check above accepts either radio button, because a switch
                            // in either direction may highlight either one. The actual choice is
                            // read from rbDaily alone, through getRadioButtonState on the UI
                            // thread.
                            bool daily = (bool)Invoke(new RadioButtonDelegate(getRadioButtonState), rbDaily);
                            // Any state other than Daily checked sends the Hourly mode. The enum
                            // value is turned into its string form by Sensor.ContractModeToString
                            // before it is sent.
                            cmdSts = ranger.Sensor.SetContractMode(daily == true ? Sensor.ContractModeToString(Sensor.CONTRACT_MODE.Daily) : Sensor.ContractModeToString(Sensor.CONTRACT_MODE.Hourly));
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Contract Hour to Factory Default");
                            cmdSts = ranger.Sensor.SetContractHourFactoryDefault();
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (tbContractHour.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Contract Hour");
                            // The text is read through getTextBoxText on the UI thread and trimmed
                            // before parsing, so " 7 " is sent as hour 7.
                            string s = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbContractHour);
                            int hour;
                            int.TryParse(s.Trim(), out hour);
                            cmdSts = ranger.Sensor.SetContractHour(hour);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Contract Minute to Factory Default");
                            cmdSts = ranger.Sensor.SetContractMinuteFactoryDefault();
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (tbContractMin.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Contract Minute");
                            string s = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbContractMin);
                            int min;
                            // Parsed the same way as the hour, so a box holding " 30" sends minute
                            // 30.
                            int.TryParse(s.Trim(), out min);
                            cmdSts = ranger.Sensor.SetContractMinute(min);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 K-factor to Factory Default");
                            // The channel is chosen by casting Sensor.DIN1, DIN2 or DIN3 to uint.
                            // The same setter family serves every DIN channel, with only this
                            // argument changing.
                            cmdSts = ranger.Sensor.SetDINKFactorFactoryDefault((uint)Sensor.DIN1);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (tbDIN1Kfactor.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 K-factor");
                            string s = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbDIN1Kfactor);
                            float kfactor;
                            // Only text that parses as a float is sent. If parsing fails, no
                            // command is issued and cmdSts keeps whatever status it held before,
                            // so the check below passes or fails on that earlier value.
                            if (float.TryParse(s.Trim(), out kfactor))
                                cmdSts = ranger.Sensor.SetDINKFactor((uint)Sensor.DIN1, kfactor);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 K-factor Units to Factory Default");
                            cmdSts = ranger.Sensor.SetDINKFactorUnitsFactoryDefault((uint)Sensor.DIN1);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN1KfactorUnits.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 K-factor Units");
                            // The selected unit is sent as the combo box's display text, read on
                            // the UI thread through getComboBoxText, with no conversion here.
                            string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN1KfactorUnits);
                            cmdSts = ranger.Sensor.SetDINKFactorUnits((uint)Sensor.DIN1, s);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Volume Units to Factory Default");
                            cmdSts = ranger.Sensor.SetDINVolumeUnitsFactoryDefault((uint)Sensor.DIN1);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN1VolumeUnits.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Volume Units");
                            string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN1VolumeUnits);
                            cmdSts = ranger.Sensor.SetDINVolumeUnits((uint)Sensor.DIN1, s);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Timebase Units to Factory Default");
                            cmdSts = ranger.Sensor.SetDINTimebaseUnitsFactoryDefault((uint)Sensor.DIN1);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN1TimebaseUnits.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Timebase Units");
                            string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN1TimebaseUnits);
                            cmdSts = ranger.Sensor.SetDINTimebaseUnits((uint)Sensor.DIN1, s);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }


                        // Flow-rate units are written only when the sensor reports
                        // SupportsNewDINFlowUnits. Without it, both the default and the
                        // highlighted write are skipped for this channel, and the same gate is
                        // repeated for DIN2 and DIN3.
                        if (ranger.Sensor.SupportsNewDINFlowUnits)
                        {
                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Flow Rate Units to Factory Default");
                                cmdSts = ranger.Sensor.SetDINFlowRateUnitsFactoryDefault((uint)Sensor.DIN1);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbDIN1FlowRateUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Flow Rate Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN1FlowRateUnits);
                                cmdSts = ranger.Sensor.SetDINFlowRateVolumeUnits((uint)Sensor.DIN1, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                        }

                        // DIN2 repeats the DIN1 sequence in the same order: K-factor, K-factor
                        // units, volume units, timebase units, then flow-rate units when
                        // supported.
                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 K-factor to Factory Default");
                            cmdSts = ranger.Sensor.SetDINKFactorFactoryDefault((uint)Sensor.DIN2);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (tbDIN2Kfactor.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 K-factor");
                            string s = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbDIN2Kfactor);
                            float kfactor;
                            if (float.TryParse(s.Trim(), out kfactor))
                                cmdSts = ranger.Sensor.SetDINKFactor((uint)Sensor.DIN2, kfactor);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 K-factor Units to Factory Default");
                            cmdSts = ranger.Sensor.SetDINKFactorUnitsFactoryDefault((uint)Sensor.DIN2);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN2KfactorUnits.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 K-factor Units");
                            string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN2KfactorUnits);
                            cmdSts = ranger.Sensor.SetDINKFactorUnits((uint)Sensor.DIN2, s);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Volume Units to Factory Default");
                            cmdSts = ranger.Sensor.SetDINVolumeUnitsFactoryDefault((uint)Sensor.DIN2);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN2VolumeUnits.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Volume Units");
                            string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN2VolumeUnits);
                            cmdSts = ranger.Sensor.SetDINVolumeUnits((uint)Sensor.DIN2, s);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Timebase Units to Factory Default");
                            cmdSts = ranger.Sensor.SetDINTimebaseUnitsFactoryDefault((uint)Sensor.DIN2);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN2TimebaseUnits.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Timebase Units");
                            string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN2TimebaseUnits);
                            cmdSts = ranger.Sensor.SetDINTimebaseUnits((uint)Sensor.DIN2, s);
                            if (cmdSts != CommandStatus.Succeeded) continue;
                        }

                        if (ranger.Sensor.SupportsNewDINFlowUnits)
                        {
                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Flow Rate Units to Factory Default");
                                cmdSts = ranger.Sensor.SetDINFlowRateUnitsFactoryDefault((uint)Sensor.DIN2);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbDIN2FlowRateUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Flow Rate Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN2FlowRateUnits);
                                cmdSts = ranger.Sensor.SetDINFlowRateVolumeUnits((uint)Sensor.DIN2, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                        }

                        // AIN1 volume, flow-rate and timebase units are gated together on
                        // SupportsNewAINFlowUnits. Unlike the DIN channels, an AIN channel has no
                        // K-factor step.
                        if (ranger.Sensor.SupportsNewAINFlowUnits)
                        {
                            // AIN1
                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN1 Volume Units to Factory Default");
                                cmdSts = ranger.Sensor.SetAINVolumeUnitsFactoryDefault((uint)Sensor.AIN1);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbAIN1VolumeUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN1 Volume Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN1VolumeUnits);
                                cmdSts = ranger.Sensor.SetAINVolumeUnits((uint)Sensor.AIN1, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }

                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN1 Flow Rate Units to Factory Default");
                                cmdSts = ranger.Sensor.SetAINFlowRateVolumeUnitsFactoryDefault((uint)Sensor.AIN1);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbAIN1FlowRateUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN1 Flow Rate Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN1FlowRateUnits);
                                cmdSts = ranger.Sensor.SetAINFlowRateVolumeUnits((uint)Sensor.AIN1, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }

                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN1 Timebase Units to Factory Default");
                                cmdSts = ranger.Sensor.SetAINTimebaseUnitsFactoryDefault((uint)Sensor.AIN1);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbAIN1TimebaseUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN1 Timebase Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN1TimebaseUnits);
                                cmdSts = ranger.Sensor.SetAINTimebaseUnits((uint)Sensor.AIN1, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                        }

                        // The flow bits for DIN1, DIN2 and AIN1 live in the node's
                        // NodeFeatureFlags word, which can hold other bits too. Both branches
                        // therefore start from the current word and change only these three bits.
                        if (setDefaults == true)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Flow Measurement Features to Factory Default");

                            uint feat = ranger.EdgeNode.NodeFeatureFlags;
                            // Default mode clears all three flow bits and keeps every other bit.
                            // For example, a word holding the DIN1 flow bit plus one unrelated bit
                            // ends up holding only the unrelated bit.
                            feat &= ~EdgeNode.NODE_FEATURE_FLAG_DIN1_FLOW;
                            feat &= ~EdgeNode.NODE_FEATURE_FLAG_DIN2_FLOW;
                            feat &= ~EdgeNode.NODE_FEATURE_FLAG_AIN1_FLOW;

                            // The whole modified word is written back in one command, so all three
                            // bits change together or not at all.
                            cmdSts = ranger.EdgeNode.SetNodeFeaturesFlags(feat);

                            if (cmdSts != CommandStatus.Succeeded) continue;
                            // Recorded only after the write succeeded. It makes this and every
                            // later pass call ReportShow and refill the metric and trigger values.
                            isSuccessRateSettingsChanged = true;
                        }

                        else if (cbDIN1FlowMeasurement.BackColor == Color.Yellow || cbDIN2FlowMeasurement.BackColor == Color.Yellow || cbAIN1FlowMeasurement.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Flow Measurement Features");
                            // A highlight on any one of the three checkboxes rewrites all three
                            // bits from their current Checked state. An unhighlighted checkbox's
                            // value is therefore written too.
                            uint feat = ranger.EdgeNode.NodeFeatureFlags;
                            // Checked sets the bit with OR and unchecked clears it with AND-NOT,
                            // so the result does not depend on the bit's previous value.
                            if (cbDIN1FlowMeasurement.Checked == true)
                                feat |= EdgeNode.NODE_FEATURE_FLAG_DIN1_FLOW;
                            else
                                feat &= ~EdgeNode.NODE_FEATURE_FLAG_DIN1_FLOW;

                            if (cbDIN2FlowMeasurement.Checked == true)
                                feat |= EdgeNode.NODE_FEATURE_FLAG_DIN2_FLOW;
                            else
                                feat &= ~EdgeNode.NODE_FEATURE_FLAG_DIN2_FLOW;

                            if (cbAIN1FlowMeasurement.Checked == true)
                                feat |= EdgeNode.NODE_FEATURE_FLAG_AIN1_FLOW;
                            else
                                feat &= ~EdgeNode.NODE_FEATURE_FLAG_AIN1_FLOW;

                            cmdSts = ranger.EdgeNode.SetNodeFeaturesFlags(feat);

                            if (cmdSts != CommandStatus.Succeeded) continue;
                            isSuccessRateSettingsChanged = true;
                        }

                        // DIN3 settings run when an A2 card, a HART card or a DIN mount is
                        // present. With none of them, the DIN3, AIN2, AIN3 and device feature-flag
                        // writes are all skipped.
                        if (ranger.HWConfigHasA2Card || ranger.HWConfigHasHARTCard || ranger.HWConfigHasDINMount)
                        {
                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 K-factor to Factory Default");
                                cmdSts = ranger.Sensor.SetDINKFactorFactoryDefault((uint)Sensor.DIN3);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (tbDIN3Kfactor.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 K-factor");
                                string s = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbDIN3Kfactor);
                                float kfactor;
                                // The same parse rule as DIN1 applies: unparseable text sends
                                // nothing and leaves cmdSts unchanged.
                                if (float.TryParse(s.Trim(), out kfactor))
                                    cmdSts = ranger.Sensor.SetDINKFactor((uint)Sensor.DIN3, kfactor);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }

                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 K-factor Units to Factory Default");
                                cmdSts = ranger.Sensor.SetDINKFactorUnitsFactoryDefault((uint)Sensor.DIN3);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbDIN3KfactorUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 K-factor Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN3KfactorUnits);
                                cmdSts = ranger.Sensor.SetDINKFactorUnits((uint)Sensor.DIN3, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }

                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Volume Units to Factory Default");
                                cmdSts = ranger.Sensor.SetDINVolumeUnitsFactoryDefault((uint)Sensor.DIN3);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbDIN3VolumeUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Volume Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN3VolumeUnits);
                                cmdSts = ranger.Sensor.SetDINVolumeUnits((uint)Sensor.DIN3, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }

                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Timebase Units to Factory Default");
                                cmdSts = ranger.Sensor.SetDINTimebaseUnitsFactoryDefault((uint)Sensor.DIN3);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }
                            else if (cbDIN3TimebaseUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Timebase Units");
                                string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN3TimebaseUnits);
                                cmdSts = ranger.Sensor.SetDINTimebaseUnits((uint)Sensor.DIN3, s);
                                if (cmdSts != CommandStatus.Succeeded) continue;
                            }

                            // DIN3 flow-rate units use the same SupportsNewDINFlowUnits gate as
                            // DIN1 and DIN2.
                            if (ranger.Sensor.SupportsNewDINFlowUnits)
                            {
                                if (setDefaults == true)
                                {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Flow Rate Units to Factory Default");
                                    cmdSts = ranger.Sensor.SetDINFlowRateUnitsFactoryDefault((uint)Sensor.DIN3);
                                    if (cmdSts != CommandStatus.Succeeded) continue;
                                }
                                else if (cbDIN3FlowRateUnits.BackColor == Color.Yellow)
                                {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Flow Rate Units");
                                    string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbDIN3FlowRateUnits);
                                    cmdSts = ranger.Sensor.SetDINFlowRateVolumeUnits((uint)Sensor.DIN3, s);
                                    if (cmdSts != CommandStatus.Succeeded) continue;
                                }
                            }

                            // AIN2 and AIN3 are handled only for an A2 card or a DIN mount. A HART
                            // card alone gets DIN3 settings but no AIN2 or AIN3 writes.
                            if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                            {
                                // Like AIN1, these writes also require the sensor to support the
                                // new AIN flow units.
                                if (ranger.Sensor.SupportsNewAINFlowUnits)
                                {
                                    // AIN2
                                    if (setDefaults == true)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN2 Volume Units to Factory Default");
                                        cmdSts = ranger.Sensor.SetAINVolumeUnitsFactoryDefault((uint)Sensor.AIN2);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                    else if (cbAIN2VolumeUnits.BackColor == Color.Yellow)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN2 Volume Units");
                                        string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN2VolumeUnits);
                                        cmdSts = ranger.Sensor.SetAINVolumeUnits((uint)Sensor.AIN2, s);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }

                                    if (setDefaults == true)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN2 Flow Rate Units to Factory Default");
                                        cmdSts = ranger.Sensor.SetAINFlowRateVolumeUnitsFactoryDefault((uint)Sensor.AIN2);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                    else if (cbAIN2FlowRateUnits.BackColor == Color.Yellow)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN2 Flow Rate Units");
                                        string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN2FlowRateUnits);
                                        cmdSts = ranger.Sensor.SetAINFlowRateVolumeUnits((uint)Sensor.AIN2, s);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }

                                    if (setDefaults == true)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN2 Timebase Units to Factory Default");
                                        cmdSts = ranger.Sensor.SetAINTimebaseUnitsFactoryDefault((uint)Sensor.AIN2);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                    else if (cbAIN2TimebaseUnits.BackColor == Color.Yellow)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN2 Timebase Units");
                                        string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN2TimebaseUnits);
                                        cmdSts = ranger.Sensor.SetAINTimebaseUnits((uint)Sensor.AIN2, s);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }

                                    // AIN3
                                    if (setDefaults == true)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN3 Volume Units to Factory Default");
                                        cmdSts = ranger.Sensor.SetAINVolumeUnitsFactoryDefault((uint)Sensor.AIN3);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                    else if (cbAIN3VolumeUnits.BackColor == Color.Yellow)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN3 Volume Units");
                                        string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN3VolumeUnits);
                                        cmdSts = ranger.Sensor.SetAINVolumeUnits((uint)Sensor.AIN3, s);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }

                                    if (setDefaults == true)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN3 Flow Rate Units to Factory Default");
                                        cmdSts = ranger.Sensor.SetAINFlowRateVolumeUnitsFactoryDefault((uint)Sensor.AIN3);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                    else if (cbAIN3FlowRateUnits.BackColor == Color.Yellow)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN3 Flow Rate Units");
                                        string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN3FlowRateUnits);
                                        cmdSts = ranger.Sensor.SetAINFlowRateVolumeUnits((uint)Sensor.AIN3, s);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }

                                    if (setDefaults == true)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN3 Timebase Units to Factory Default");
                                        cmdSts = ranger.Sensor.SetAINTimebaseUnitsFactoryDefault((uint)Sensor.AIN3);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                    else if (cbAIN3TimebaseUnits.BackColor == Color.Yellow)
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting AIN3 Timebase Units");
                                        string s = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbAIN3TimebaseUnits);
                                        cmdSts = ranger.Sensor.SetAINTimebaseUnits((uint)Sensor.AIN3, s);
                                        if (cmdSts != CommandStatus.Succeeded) continue;
                                    }
                                }
                            }


                            // The DIN3, AIN2 and AIN3 flow bits go to a separate device flag word
                            // chosen by hardware: the A2 word when an A2 card or DIN mount is
                            // present, otherwise the HART word.
                            if (setDefaults == true)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Flow Measurement Features to Factory Default");
                                // When both an A2-type configuration and a HART card are present,
                                // the A2 default wins and the HART flags are not touched. The
                                // enclosing condition guarantees that one of the two branches
                                // runs, so the check below always sees a fresh result.
                                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                                    cmdSts = ranger.EdgeNode.SetDevA2FeaturesFlagsFactoryDefault();
                                else if (ranger.HWConfigHasHARTCard)
                                    cmdSts = ranger.EdgeNode.SetDevHARTFeaturesFlagsFactoryDefault();
                                if (cmdSts != CommandStatus.Succeeded) continue;
                                isSuccessRateSettingsChanged = true;
                            }

                            // a2 card or hart card or din mount
                            else if (cbDIN3FlowMeasurement.BackColor == Color.Yellow ||
                                cbAIN2FlowMeasurement.BackColor == Color.Yellow ||
                                cbAIN3FlowMeasurement.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Flow Measurement Features");
                                // Unlike the node word above, this value is built from zero and
                                // not read from the device. The write replaces the whole device
                                // flag word with only the bits for checked boxes. For example,
                                // with DIN3 and AIN3 checked and AIN2 unchecked, the A2 word
                                // becomes DIN3_FLOW | AIN3_FLOW.
                                uint flag = 0;
                                // The same hardware priority as the default branch applies: A2
                                // card or DIN mount first, then HART.
                                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                                {
                                    if (cbDIN3FlowMeasurement.Checked == true) flag |= EdgeNode.DEVICE_A2_FEATURE_FLAG_DIN3_FLOW;
                                    if (cbAIN2FlowMeasurement.Checked == true) flag |= EdgeNode.DEVICE_A2_FEATURE_FLAG_AIN2_FLOW;
                                    if (cbAIN3FlowMeasurement.Checked == true) flag |= EdgeNode.DEVICE_A2_FEATURE_FLAG_AIN3_FLOW;
                                    cmdSts = ranger.EdgeNode.SetDevA2FeaturesFlags(flag);
                                }
                                else if (ranger.HWConfigHasHARTCard == true)
                                {
                                    // The HART word carries only a DIN3 flow bit, so the AIN2 and
                                    // AIN3 checkboxes have no effect on this path.
                                    if (cbDIN3FlowMeasurement.Checked == true) flag |= EdgeNode.DEVICE_HART_FEATURE_FLAG_DIN3_FLOW;
                                    cmdSts = ranger.EdgeNode.SetDevHARTFeaturesFlags(flag);
                                }
                                if (cmdSts != CommandStatus.Succeeded) continue;
                                // As with the node flags, this is set only after the device flag
                                // write succeeded.
                                isSuccessRateSettingsChanged = true;
                            }
                        }
                    }


                    ///////////////////////////////////////
                    // do a refresh for the apply or refresh



                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Flow Features");

                    // This part runs on every pass: after the writes when applying, and on its own
                    // when only refreshing. The edge node is re-read before the sensor, and a
                    // failure in either read skips the tab refills for this pass.
                    cmdSts = ranger.EdgeNode.Refresh();
                    if (cmdSts != CommandStatus.Succeeded) continue;

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Flow Settings");
                    cmdSts = ranger.Sensor.Refresh();
                    if (cmdSts != CommandStatus.Succeeded) continue;

                    // The five tab fills run on the UI thread only after both refreshes succeeded.
                    // All of them are refilled regardless of which settings were changed.
                    Invoke(new VoidDelegate(FillIOTabSettings));
                    Invoke(new VoidDelegate(FillIOTabStatistics));
                    Invoke(new VoidDelegate(FillHARTTab));
                    Invoke(new VoidDelegate(FillA2Tab));
                    Invoke(new VoidDelegate(FillFlowTab));

                    // Reported metrics are re-read only once some feature-flag write has
                    // succeeded. A ReportShow failure is handled like any other step and sends the
                    // pass to busyWait.Done.
                    if (isSuccessRateSettingsChanged == true)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Reported Metrics");
                        cmdSts = ranger.Sensor.ReportShow();
                        if (cmdSts != CommandStatus.Succeeded) continue;

                        // The metric list and the report-trigger and relay-trigger value lists are
                        // refilled only after ReportShow succeeded on this pass.
                        Invoke(new VoidDelegate(FillReportedMetrics));
                        Invoke(new VoidDelegate(reportTriggers.FillReportTriggerListValues));
                        Invoke(new VoidDelegate(relayControl.FillRelayTriggersListValues));
                    }

                } while ((bool)Invoke(new TaskDoneDelegate(busyWait.Done), cmdSts) == false);

                // After the loop ends, the trigger lists are rebuilt from ranger's data. This
                // happens only for supported features and only if some pass changed feature flags,
                // regardless of the status busyWait.Done accepted.
                if (ranger.ReportTriggers.Supported == true)
                {
                    if (isSuccessRateSettingsChanged == true)
                    {
                        // The trigger collection is passed as the Invoke argument, so
                        // FillReportTriggerList runs on the UI thread.
                        Invoke(new TriggerListDelegate(reportTriggers.FillReportTriggerList), ranger.ReportTriggers.Triggers);
                    }
                }

                // Relay triggers follow the same rule as report triggers: they need feature
                // support and a successful flag write in some pass.
                if (ranger.RelayControl.Supported == true)
                {
                    if (isSuccessRateSettingsChanged == true)
                    {
                        Invoke(new RelayTriggerListDelegate(relayControl.FillRelayTriggersList), ranger.RelayControl.Triggers);
                    }
                }

                // The task result is the status that ended the loop. It is Succeeded only when the
                // final pass took no continue, meaning every step of that pass completed.
                return cmdSts;
            });
        }
    }
}
