/*
 * Keeps the main form's status displays in step with the connected device. Handlers for changes in
 * the device's system time, modem, APN, MQTT, SparkPlug, GNSS, report trigger and relay state use
 * Invoke to run the matching Fill methods, which copy values from the ranger object into labels
 * and list-view rows. Each Clear method writes one placeholder string into the same fields.
 * IncrementUptimes advances the elapsed-time fields from their last synced values and leaves alone
 * any field that reads "Unknown" or "Updating". FillPowerConsumption turns the current form
 * settings into battery-life and average-current estimates, and FillRangerTabStatus also adds or
 * removes configuration tabs to match the hardware.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Media;
using Microsoft.Win32;
using SFCore;
using System.Security.Cryptography;

namespace rucksack
{
    public partial class frmMain : Form
    {
        //////////////////////////////////////////////////////////////////////////////////////////
        // Update of various states
        //////////////////////////////////////////////////////////////////////////////////////////

        // Increment time-related counters based on time elapsed since last polling
        private void IncrementUptimes()
        {
            // Nothing here is refreshed while the device is disconnected, so every field keeps
            // whatever text was last written to it.
            if (ranger.IsConnected)
            {
                // A console keepalive is sent only in Text mode, and only once more than 30
                // seconds have passed since ranger last recorded sending data.
                if ((console.Mode == ConsoleVT102.DataMode.Text) && ((DateTime.Now - ranger.ConsoleLastSentData) > new TimeSpan(0, 0, 30)))
                {
                    ranger.ConsoleKeepalive();
                }

                // System uptime
                if ((lblSystemUptime.Text != "Unknown") && (lblSystemUptime.Text != "Updating"))
                {
                    // The displayed uptime is the device's last reported uptime plus the whole
                    // seconds since it was synced; the int cast truncates, so an uptime of 1:00:00
                    // synced 42.7 s ago shows as 1:00:42. Every elapsed-time field below uses the
                    // same pattern.
                    lblSystemUptime.Text = Ranger.FormatTimeSpan(ranger.Uptime.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.UptimeLastSynced).TotalSeconds)));
                }

                // The fast-reporting row only ticks while triggers are supported, enabled and
                // active. The other states are fixed text written by
                // FillRangerTabReportTriggersState and need no per-poll update.
                if (ranger.ReportTriggers.Supported &&
                    ranger.ReportTriggers.Enabled &&
                    ranger.ReportTriggers.Active &&
                    (rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text != "Unknown") &&
                    (rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text != "Updating"))
                {
                    rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text = "Enabled, Active for " + Ranger.FormatTimeSpan(ranger.ReportTriggers.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.ReportTriggers.StateElapsedLastSynced).TotalSeconds)));
                    // The report triggers dialog's label is refreshed alongside the info row and
                    // turned green. It has no placeholder check of its own; it follows the info
                    // row's guard.
                    reportTriggers.lblFastReportingState.Text = "Active for " + Ranger.FormatTimeSpan(ranger.ReportTriggers.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.ReportTriggers.StateElapsedLastSynced).TotalSeconds)));
                    reportTriggers.lblFastReportingState.ForeColor = Color.Green;
                }

                // System uptime
                if ((rangerInfo.Items[INFO_SYSTEM_UPTIME].SubItems[1].Text != "Unknown") && (rangerInfo.Items[INFO_SYSTEM_UPTIME].SubItems[1].Text != "Updating"))
                {
                    // This is the same extrapolation as the status-bar label, but written into the
                    // Ranger tab row, which has its own placeholder guard.
                    rangerInfo.Items[INFO_SYSTEM_UPTIME].SubItems[1].Text = Ranger.FormatTimeSpan(ranger.Uptime.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.UptimeLastSynced).TotalSeconds)));
                }

                // Current date and time in UTC
                if (ranger.Modem.HasTime)
                {
                    // Cellular time takes priority over NTP. The row captions are rewritten on
                    // every pass because the time source can change between polls.
                    rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[0].Text = "System UTC Time (Cellular)";
                    if ((rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text != "Unknown") && (rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text != "Updating"))
                    {
                        rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text = ranger.Modem.UTCTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    // Only the caption of the offset row changes here. Its value is written by
                    // FillRangerTabStatus.
                    rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[0].Text = "System UTC Offset (Cellular)";
                    // The local-time row is guarded by its own text, not the UTC row's, so each
                    // row can hold a placeholder independently.
                    if ((rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text != "Unknown") && (rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text != "Updating"))
                    {
                        rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text = ranger.Modem.LocalTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                }
                else if (ranger.NTP.HasTime)
                {
                    // This branch runs only when the modem has no time. If neither the modem nor
                    // NTP has time, none of the time rows change here.
                    rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[0].Text = "System UTC Time (NTP)";
                    if ((rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text != "Unknown") && (rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text != "Updating"))
                    {
                        rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text = ranger.NTP.UTCTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    // The caption is switched back from the cellular wording, so a change of
                    // source from modem to NTP is reflected on the next poll.
                    rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[0].Text = "System UTC Offset";
                    if ((rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text != "Unknown") && (rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text != "Updating"))
                    {
                        rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text = ranger.NTP.LocalTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                }

                // The modem, MQTT, SparkPlug and GNSS rows all read "state (elapsed)". Elapsed is
                // the component's reported time in its current state plus the seconds since that
                // value was synced.
                if ((modemInfo.Items[MODEM_INFO_STATE].SubItems[1].Text != "Unknown") && (modemInfo.Items[MODEM_INFO_STATE].SubItems[1].Text != "Updating"))
                {
                    modemInfo.Items[MODEM_INFO_STATE].SubItems[1].Text = ranger.Modem.StateString + " (" + Ranger.FormatTimeSpan(ranger.Modem.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.Modem.StateElapsedLastSynced).TotalSeconds))) + ")";
                }

                if ((mqttInfo.Items[0].SubItems[1].Text != "Unknown") && (mqttInfo.Items[0].SubItems[1].Text != "Updating"))
                {
                    mqttInfo.Items[0].SubItems[1].Text = ranger.MQTT.StateString + " (" + Ranger.FormatTimeSpan(ranger.MQTT.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.MQTT.StateElapsedLastSynced).TotalSeconds))) + ")";
                }

                if ((sparkplugInfo.Items[0].SubItems[1].Text != "Unknown") && (sparkplugInfo.Items[0].SubItems[1].Text != "Updating"))
                {
                    sparkplugInfo.Items[0].SubItems[1].Text = ranger.SparkPlug.ServerStateString + " (" + Ranger.FormatTimeSpan(ranger.SparkPlug.ServerStateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.SparkPlug.ServerStateElapsedLastSynced).TotalSeconds))) + ")";
                }

                // The GNSS row is ticked only while GNSS is active, so an inactive receiver's row
                // keeps its last text.
                if (ranger.GNSS.Active && (gpsInfo.Items[0].SubItems[1].Text != "Unknown") && (gpsInfo.Items[0].SubItems[1].Text != "Updating"))
                {
                    gpsInfo.Items[0].SubItems[1].Text = ranger.GNSS.StateString + " (" + Ranger.FormatTimeSpan(ranger.GNSS.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.GNSS.StateElapsedLastSynced).TotalSeconds))) + ")";
                }
            }
        }


        /// <summary>
        /// Writes one placeholder into both status-bar labels. IncrementUptimes skips the uptime
        /// label while it holds "Unknown" or "Updating".
        /// </summary>
        private void ClearSystemStatus(string status)
        {
            lblFWVersion.Text = status;
            lblSystemUptime.Text = status;
        }


        /// <summary>
        /// Shows the raw synced uptime. IncrementUptimes advances it afterwards, and only while the
        /// text is not a placeholder.
        /// </summary>
        private void FillSystemStatus()
        {
            if (offlineMode == false)
            {
                lblFWVersion.Text = ranger.FirmwareVersion.ShortString;
                lblSystemUptime.Text = Ranger.FormatTimeSpan(ranger.Uptime);
            }
        }


        /// <summary>
        /// Invoke runs the delegate on the thread that owns the form's window handle and waits for
        /// it to finish. This lets the handler be raised from any thread without touching controls
        /// off the UI thread.
        /// </summary>
        private void SystemTimeChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(FillRangerTabStatus));
        }


        private void ModemStatusChanged(object sender, EventArgs e)
        {
            // Four refreshes run one after another, in this order. Power consumption is included
            // because its estimate reads the modem's state, eDRX flags and access technology.
            Invoke(new VoidDelegate(FillModemStatus));
            Invoke(new VoidDelegate(FillModemTabStatus));

            Invoke(new VoidDelegate(FillMQTTTabStatus));

            Invoke(new VoidDelegate(FillPowerConsumption));
        }


        /// <summary>
        /// Both fills run in order on the form's thread through Invoke.
        /// </summary>
        private void ModemAPNChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(FillModemTabStatus));
            Invoke(new VoidDelegate(UpdateModemTabSettings)); // for ICCID
        }


        /// <summary>
        /// Colors are reset to black as well as text, because FillModemStatus colors the
        /// registration, RSRP and RSRQ labels.
        /// </summary>
        private void ClearModemStatus(string status)
        {
            lblModemState.Text = status;
            lblRegistration.Text = status;
            lblRegistration.ForeColor = Color.Black;
            lblNetworkOperator.Text = status;
            lblRSRP.Text = status;
            lblRSRP.ForeColor = Color.Black;
            lblRSRQ.Text = status;
            lblRSRQ.ForeColor = Color.Black;
        }


        /// <summary>
        /// Copies modem state into the status box. While offline it does nothing and the labels
        /// keep their previous text.
        /// </summary>
        public void FillModemStatus()
        {
            if (offlineMode == false)
            {
                lblModemState.Text = ranger.Modem.StateString;

                // Either the SIM failure flag or a SIMCardFailure registration status produces the
                // same red message in place of the registration string.
                if (ranger.Modem.SIMHasFailed || (ranger.Modem.RegistrationStatus == Modem.REGISTRATION_STATUS.SIMCardFailure))
                {
                    lblRegistration.Text = "SIM Card Not Detected";
                    lblRegistration.ForeColor = Color.Red;
                }
                else
                {
                    lblRegistration.Text = ranger.Modem.RegistrationStatusString;
                    lblRegistration.ForeColor = Color.Black;
                }

                // Operator and signal values are shown only while the modem is ONLINE. In any
                // other state those labels read "--", while the state and registration labels
                // above are still refreshed.
                if (ranger.Modem.State == Modem.STATE.ONLINE)
                {
                    // A null or empty operator name is shown as "Unknown" before the code is
                    // appended.
                    if (!string.IsNullOrEmpty(ranger.Modem.OperatorName))
                    {
                        lblNetworkOperator.Text = ranger.Modem.OperatorName;
                    }
                    else
                    {
                        lblNetworkOperator.Text = "Unknown";
                    }

                    // The MCC/MNC code is appended in parentheses only when it is non-zero. With a
                    // zero code the label holds just the name or "Unknown".
                    if (ranger.Modem.OperatorMCCMNC != 0)
                    {
                        lblNetworkOperator.Text = lblNetworkOperator.Text + " (" + ranger.Modem.OperatorMCCMNC.ToString() + ")";
                    }

                    lblRSRP.Text = ranger.Modem.RSRP_dBm.ToString() + " dBm";

                    // RSRP bands: at or below -120 dBm is red, -119 to -90 is orange, and above
                    // -90 is green. For example, -95 dBm is orange, and exactly -90 is still
                    // orange.
                    if (ranger.Modem.RSRP_dBm <= -120)
                    {
                        lblRSRP.ForeColor = Skin.SIGNAL_STRENGTH_WEAK_RED;
                    }
                    else if (ranger.Modem.RSRP_dBm <= -90)
                    {
                        lblRSRP.ForeColor = Skin.SIGNAL_STRENGTH_GOOD_ORANGE;
                    }
                    else
                    {
                        lblRSRP.ForeColor = Skin.SIGNAL_STRENGTH_EXCELLENT_GREEN;
                    }

                    // RSRQ is shown with at most one decimal, so -10.5 gives "-10.5 dB" and -11
                    // gives "-11 dB". Modems without RSRQ support show "Unknown" in black.
                    lblRSRQ.Text = ranger.Modem.SupportsRSRQ ? ranger.Modem.RSRQ_dB.ToString("0.#") + " dB" : "Unknown";

                    if (ranger.Modem.SupportsRSRQ)
                    {
                        // RSRQ bands: at or below -20 dB is red, above -20 up to -15 is orange,
                        // and above -15 is green. For example, -15 exactly is orange.
                        if (ranger.Modem.RSRQ_dB <= -20)
                        {
                            lblRSRQ.ForeColor = Skin.SIGNAL_STRENGTH_WEAK_RED;
                        }
                        else if (ranger.Modem.RSRQ_dB <= -15)
                        {
                            lblRSRQ.ForeColor = Skin.SIGNAL_STRENGTH_GOOD_ORANGE;
                        }
                        else
                        {
                            lblRSRQ.ForeColor = Skin.SIGNAL_STRENGTH_EXCELLENT_GREEN;
                        }
                    }
                    else
                    {
                        lblRSRQ.ForeColor = Color.Black;
                    }
                }
                else
                {
                    lblNetworkOperator.Text = "--";
                    lblRSRP.Text = "--";
                    lblRSRP.ForeColor = Color.Black;
                    lblRSRQ.Text = "--";
                }
            }
        }


        /// <summary>
        /// The status box and the MQTT tab are refreshed in that order on the form's thread.
        /// </summary>
        private void MQTTStatusChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(FillMQTTStatus));
            Invoke(new VoidDelegate(FillMQTTTabStatus));
        }


        /// <summary>
        /// Writes the placeholder into the state, broker name and broker address labels.
        /// </summary>
        private void ClearMQTTStatus(string status)
        {
            lblMQTTState.Text = status;

            lblMQTTBroker.Text = status;
            lblMQTTBrokerIPPort.Text = status;
        }


        private void FillMQTTStatus()
        {
            if (offlineMode == false)
            {
                lblMQTTState.Text = ranger.MQTT.StateString;

                // The broker name, address and port are shown only while connecting or connected.
                // In every other MQTT state they read "--".
                if ((ranger.MQTT.State == MQTT.STATE.CONNECTING) || (ranger.MQTT.State == MQTT.STATE.CONNECTED))
                {
                    lblMQTTBroker.Text = ranger.MQTT.Hostname;
                    lblMQTTBrokerIPPort.Text = ranger.MQTT.IPAddress.ToString() + ":" + ranger.MQTT.Port.ToString();
                }
                else
                {
                    lblMQTTBroker.Text = "--";
                    lblMQTTBrokerIPPort.Text = "--";
                }
            }
        }


        /// <summary>
        /// Only the first value label gets its color reset, because it is the one
        /// FillPowerConsumption turns red.
        /// </summary>
        private void ClearPowerConsumption(string status)
        {
            lblPowerConsumptionValue1.Text = status;
            lblPowerConsumptionValue1.ForeColor = Color.Black;
            lblPowerConsumptionValue2.Text = status;

            // update sensor current or we will assume we already know what it is
            if (offlineMode)
            {
                tbAverageSensorCurrent.Text = "";
            }
            // The units label is blanked offline and reads "mA" otherwise.
            lblAverageSensorCurrentUnits.Text = offlineMode ? "" : "mA";
        }


        /// <summary>
        /// Builds the power estimates from the form's controls and the modem's reported state. It
        /// does nothing while offline, or when the report interval text fails to parse or falls
        /// outside 5 to 43200 seconds. In those cases every power label keeps its earlier text.
        /// </summary>
        private void FillPowerConsumption()
        {
            if (offlineMode == false)
            {
                // LTE-M power saving counts as available for any power-saving mode selection
                // except "Low Latency".
                bool LTEM_available = (cbModemPowerSavingMode.Text != "Low Latency") ? true : false;
                // Flags a network that did not grant power saving: the modem is online with eDRX
                // enabled, but either the eDRX value or the paging time window was not provided.
                // When this flag is set and LTE-M is available, the estimates are computed as if
                // power saving were off.
                bool LTEM_requested_but_not_supported = (ranger.Modem.State == Modem.STATE.ONLINE) && ranger.Modem.eDRXEnabled && (!ranger.Modem.eDRXValueProvided || !ranger.Modem.eDRXPTWProvided);
                // NB-IoT counts as enabled when the radio mode is "NB-IoT Only", or when it is
                // "Dual Mode" and the modem reports access technology 9.
                bool NBIOT_enabled = (cbModemRadioMode.Text == "NB-IoT Only" || (cbModemRadioMode.Text == "Dual Mode" && ranger.Modem.AccessTechnology == 9));

                uint ReportInterval_sec;
                uint ModemSleepPeriod_minutes;
                // The report interval is parsed into seconds. A value of 43200 passes, while 4 or
                // 43201 leaves the whole estimate untouched.
                if (Ranger.TryParseTimeSpan(tbReportInterval.Text.Trim(), out ReportInterval_sec) &&
                    (ReportInterval_sec >= 5) &&
                    (ReportInterval_sec <= 43200))
                {
                    // Any GPS interval selection not listed below maps to 0.
                    switch (cbGPSAutomaticUpdateInterval.Text)
                    {
                        case "1 hour":
                            ModemSleepPeriod_minutes = 1;
                            break;
                        case "3 hours":
                            ModemSleepPeriod_minutes = 3;
                            break;
                        case "6 hours":
                            ModemSleepPeriod_minutes = 6;
                            break;
                        case "12 hours":
                            ModemSleepPeriod_minutes = 12;
                            break;
                        default:
                            ModemSleepPeriod_minutes = 0;
                            break;
                    }

                    if (ranger.HWConfigIs3V)
                    {
                        // 3V hardware always uses a fixed sensor current text of "3".
                        // tbAverageSensorCurrent_TextChanged calls this method, so changing the
                        // box's text here can re-enter it.
                        tbAverageSensorCurrent.Text = "3";
                        uint sample_interval_sec;
                        // Any pressure sample selection not listed falls back to the report
                        // interval, which means one sample per report.
                        switch (cbPressureSampleInterval.Text)
                        {
                            case "5 seconds":
                                sample_interval_sec = 5;
                                break;
                            case "10 seconds":
                                sample_interval_sec = 10;
                                break;
                            case "15 seconds":
                                sample_interval_sec = 15;
                                break;
                            case "30 seconds":
                                sample_interval_sec = 30;
                                break;
                            case "60 seconds":
                                sample_interval_sec = 60;
                                break;
                            default:
                                sample_interval_sec = ReportInterval_sec;
                                break;
                        }
                        lblPowerConsumptionDesc1.Text = "New Battery Life Estimate:";
                        // The LTE-M argument is true only when power saving is available and not
                        // flagged. When flagged, the estimate gets a "*" prefix and the next line
                        // colors it red, tying it to lblPowerWarning.
                        lblPowerConsumptionValue1.Text = ((LTEM_available && LTEM_requested_but_not_supported) ? "*" : "") + Ranger.NewBatteryLifeEstimate_3V_years(NBIOT_enabled, LTEM_available && !LTEM_requested_but_not_supported, ReportInterval_sec, sample_interval_sec, ModemSleepPeriod_minutes).ToString("0.#") + " years";
                        lblPowerConsumptionValue1.ForeColor = (LTEM_available && LTEM_requested_but_not_supported) ? Color.Red : Color.Black;
                        lblPowerConsumptionDesc2.Text = "Average Current @ 3.3 VDC:";
                        // The same arguments feed the current figure, which is shown with up to
                        // three decimals.
                        lblPowerConsumptionValue2.Text = Ranger.AverageCurrentAt3V3_3V_mA(NBIOT_enabled, LTEM_available && !LTEM_requested_but_not_supported, ReportInterval_sec, sample_interval_sec, ModemSleepPeriod_minutes).ToString("0.###") + " mA";
                    }
                    else
                    {
                        decimal average_sensor_current_mA;
                        // If the text does not parse, TryParse leaves 0, so the estimate assumes
                        // no sensor draw.
                        decimal.TryParse(tbAverageSensorCurrent.Text, out average_sensor_current_mA);
                        bool sensor_always_on = cbSensorAlwaysOn.Checked;
                        decimal sensor_state_time_sec = 0;
                        // Unless the sensor is always on, its on-time must parse to a value from 0
                        // to 120 seconds. If neither holds, nothing below runs and the value
                        // labels keep their earlier text, although the warning after this block is
                        // still updated.
                        if (sensor_always_on || (decimal.TryParse(tbSensorOnTime.Text.Trim(), out sensor_state_time_sec) && (sensor_state_time_sec >= 0) && (sensor_state_time_sec <= 120)))
                        {
                            uint sensor_voltage;
                            // Any selection other than "18 VDC" is treated as 13.
                            switch (cbSensorVoltage.Text)
                            {
                                case "18 VDC":
                                    sensor_voltage = 18;
                                    break;
                                default:
                                    sensor_voltage = 13;
                                    break;
                            }

                            uint sample_interval_sec;
                            // Any sample interval selection not listed falls back to the report
                            // interval.
                            switch (cbSampleInterval.Text)
                            {
                                case "1 second":
                                    sample_interval_sec = 1;
                                    break;
                                case "5 seconds":
                                    sample_interval_sec = 5;
                                    break;
                                case "10 seconds":
                                    sample_interval_sec = 10;
                                    break;
                                case "15 seconds":
                                    sample_interval_sec = 15;
                                    break;
                                case "30 seconds":
                                    sample_interval_sec = 30;
                                    break;
                                case "60 seconds":
                                    sample_interval_sec = 60;
                                    break;
                                default:
                                    sample_interval_sec = ReportInterval_sec;
                                    break;
                            }

                            decimal poll_time_sec = 0;
                            // Because && binds tighter than ||, the poll time is counted when any
                            // one of three holds: an RS-485 card or DIN mount with Modbus metrics,
                            // a HART card with active devices, or an SDI-12 card with metrics.
                            // Otherwise it stays 0.
                            if ((ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount) && (ranger.Modbus.TotalMetrics > 0) ||
                                ranger.HWConfigHasHARTCard && (ranger.HART.DevicesActive > 0) ||
                                ranger.HWConfigHasSDI12Card && (ranger.SDI12.TotalMetrics > 0))
                            {
                                // Milliseconds are converted to seconds in decimal, so a polling
                                // time of 2350 ms becomes 2.35.
                                poll_time_sec = (decimal)ranger.Sensor.LastSensorPollingTime_ms / 1000;
                            }

                            // One average current at 3.3 V feeds both branches. The DIN-mount
                            // branch converts it to supply currents, and the other branch shows it
                            // directly.
                            var average_current_mA = Ranger.AverageCurrentAt3V3_DCDC_mA(NBIOT_enabled, LTEM_available && !LTEM_requested_but_not_supported, average_sensor_current_mA, ReportInterval_sec, sample_interval_sec, sensor_always_on, sensor_state_time_sec, poll_time_sec, sensor_voltage, ModemSleepPeriod_minutes);
                            if (ranger.HWConfigHasDINMount == true)
                            {
                                lblPowerConsumptionDesc1.Text = "Average Current @ 12 VDC:";
                                // 15 / 10m is decimal division, giving 1.5. With an average of 5
                                // mA, the 12 VDC line shows 5 / 2.5 + 1.5 = 3.5 mA and the 24 VDC
                                // line shows 5 / 5.1 + 1.5, about 2.48 mA. This branch shows no
                                // battery life and adds no "*".
                                lblPowerConsumptionValue1.Text = (average_current_mA / 2.5m + 15 / 10m).ToString("0.##") + " mA";
                                lblPowerConsumptionDesc2.Text = "Average Current @ 24 VDC:";
                                lblPowerConsumptionValue2.Text = (average_current_mA / 5.1m + 15 / 10m).ToString("0.##") + " mA";
                            }
                            else
                            {
                                lblPowerConsumptionDesc1.Text = "New Battery Life Estimate:";
                                // The battery-life estimate uses the same arguments as the current
                                // above, with the same "*" marking and red color when power saving
                                // is flagged.
                                lblPowerConsumptionValue1.Text = ((LTEM_available && LTEM_requested_but_not_supported) ? "*" : "") + Ranger.NewBatteryLifeEstimate_DCDC_years(NBIOT_enabled, LTEM_available && !LTEM_requested_but_not_supported, average_sensor_current_mA, ReportInterval_sec, sample_interval_sec, sensor_always_on, sensor_state_time_sec, poll_time_sec, sensor_voltage, ModemSleepPeriod_minutes).ToString("0.#") + " years";
                                lblPowerConsumptionValue1.ForeColor = (LTEM_available && LTEM_requested_but_not_supported) ? Color.Red : Color.Black;
                                lblPowerConsumptionDesc2.Text = "Average Current @ 3.3 VDC:";
                                lblPowerConsumptionValue2.Text = average_current_mA.ToString("0.###") + " mA";
                            }
                        }
                    }

                    // The warning is visible only under the same condition that adds the "*". Its
                    // text is rewritten every time, even when hidden, and names NB-IoT or LTE-M
                    // according to NBIOT_enabled.
                    lblPowerWarning.Visible = (LTEM_available && LTEM_requested_but_not_supported);
                    lblPowerWarning.Text = ((NBIOT_enabled == true) ? "*NB-IoT" : "*LTE-M") + " power-saving features are not available on this network, resulting in higher current consumption and reduced battery life.";
                }
            }
        }


        /// <summary>
        /// Recomputes the estimates on every edit of the sensor current box.
        /// </summary>
        private void tbAverageSensorCurrent_TextChanged(object sender, EventArgs e)
        {
            FillPowerConsumption();
        }

        /// <summary>
        /// On leaving the box, its text is normalized to at most one decimal, so "2.46" becomes
        /// "2.5" and unparseable text becomes "0". Setting Text can raise TextChanged, which
        /// recomputes the estimate, and the explicit call then recomputes it again.
        /// </summary>
        private void tbAverageSensorCurrent_Leave(object sender, EventArgs e)
        {
            decimal num;
            decimal.TryParse(tbAverageSensorCurrent.Text, out num);
            tbAverageSensorCurrent.Text = num.ToString("0.#");
            FillPowerConsumption();
        }


        /// <summary>
        /// Runs whether or not offlineMode is set. It also forwards to each child configurator that
        /// is currently non-null, so their own sensor power indicators match the main form.
        /// </summary>
        public void FillSensorPower()
        {
            if (ranger.Sensor.SensorPowerOn == true)
            {
                SensorPowerLED.BackColor = Color.LimeGreen;
                SensorPower.Text = "ON - " + ranger.Sensor.SensorVoltage.ToString() + " VDC";
            }
            else
            {
                SensorPowerLED.BackColor = SystemColors.Control;
                SensorPower.Text = "OFF";
            }

            if (HARTConfigurator != null)
            {
                HARTConfigurator.FillSensorPower();
            }

            if (sdi12Configure != null)
            {
                sdi12Configure.FillSensorPower();
            }

            if (ainCalibrate != null)
            {
                ainCalibrate.FillSensorPower();
            }
        }


        /// <summary>
        /// Refreshes the SparkPlug tab on the form's thread.
        /// </summary>
        private void SparkPlugStatusChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(FillSparkPlugTabStatus));
        }


        /// <summary>
        /// The GPS tab's status and NMEA data are refreshed in that order on the form's thread.
        /// </summary>
        private void GNSSStatusChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(FillGPSTabStatus));
            Invoke(new VoidDelegate(FillGPSTabNMEAData));
        }


        /// <summary>
        /// The report triggers dialog's own fill method is invoked on the form's thread. The Ranger
        /// tab's fast-reporting row is handled separately by FillRangerTabReportTriggersState.
        /// </summary>
        private void ReportTriggersStatusChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(reportTriggers.FillReportTriggersState));
        }


        /// <summary>
        /// The relay control view's fill method is invoked on the form's thread.
        /// </summary>
        private void RelayControlStateChanged(object sender, EventArgs e)
        {
            Invoke(new VoidDelegate(relayControl.FillRelayControlState));
        }


        /// <summary>
        /// Every row's value column gets the placeholder and the list's default color, which also
        /// clears the red low-battery coloring.
        /// </summary>
        private void ClearRangerTabStatus(string status)
        {
            foreach (ListViewItem item in rangerInfo.Items)
            {
                item.SubItems[1].Text = status;
                item.SubItems[1].ForeColor = rangerInfo.ForeColor;
            }
        }


        /// <summary>
        /// Fills every Ranger tab row from ranger when online, then shows or hides configuration
        /// tabs to match the hardware. The tab part runs even while offline, using whatever
        /// hardware configuration ranger currently holds.
        /// </summary>
        public void FillRangerTabStatus()
        {
            if (offlineMode == false)
            {
                rangerInfo.Items[INFO_HW_REV].SubItems[1].Text = Skin.get_hw_revision(ranger.HWRevString);
                rangerInfo.Items[INFO_HW_CONFIG].SubItems[1].Text = Skin.get_variant_name(ranger.HWConfigString);
                rangerInfo.Items[INFO_FW_REV].SubItems[1].Text = ranger.FirmwareVersion.FullString;
                rangerInfo.Items[INFO_NODE_NAME].SubItems[1].Text = ranger.EdgeNode.Name;
                // The report interval in seconds is cast to int to build the TimeSpan that is
                // formatted.
                rangerInfo.Items[INFO_REPORT_INTERVAL].SubItems[1].Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.EdgeNode.ReportInterval_sec));
                rangerInfo.Items[INFO_SUBSCRIPTION].SubItems[1].Text = "Minimum Report Interval: " + ranger.EdgeNode.SubscriptionMinReportInterval_sec + " seconds";
                // The fast-reporting and relay rows are filled by their own methods, which can
                // also be called on their own.
                FillRangerTabReportTriggersState();
                FillRangerTabRelayControlState();
                rangerInfo.Items[INFO_ELECTRONICS_TEMP].SubItems[1].Text = ranger.Modem.Temperature_degC.ToString() + "°C / " + ranger.Modem.Temperature_degF.ToString("0") + "°F";
                rangerInfo.Items[INFO_BATTERY_VOLTAGE].SubItems[1].Text = ranger.Sensor.ReportedBatteryVoltage_V.ToString("0.##") + " V";
                // The battery voltage turns red below 3.0 V and otherwise uses the list's default
                // color.
                rangerInfo.Items[INFO_BATTERY_VOLTAGE].SubItems[1].ForeColor = (ranger.Sensor.ReportedBatteryVoltage_V < 3.0f) ? Color.Red : rangerInfo.ForeColor;
                // This write has no placeholder guard, unlike IncrementUptimes. It replaces
                // "Unknown" or "Updating" so that ticking resumes on the next poll.
                rangerInfo.Items[INFO_SYSTEM_UPTIME].SubItems[1].Text = Ranger.FormatTimeSpan(ranger.Uptime.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.UptimeLastSynced).TotalSeconds)));
                if (ranger.Modem.HasTime)
                {
                    rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[0].Text = "System UTC Time (Cellular)";
                    rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text = ranger.Modem.UTCTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[0].Text = "System UTC Offset (Cellular)";
                    // The sign is added by hand because a custom TimeSpan format does not emit
                    // one. So -330 minutes shows "-5:30" and 60 minutes shows "+1:00".
                    rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[1].Text = ((ranger.Modem.UTCOffsetMinutes < 0) ? "-" : "+") + (new TimeSpan(0, (int)ranger.Modem.UTCOffsetMinutes, 0)).ToString(@"h\:mm");
                    rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text = ranger.Modem.LocalTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                }
                else
                {
                    // The caption is reset before choosing between NTP and no time, so it drops
                    // the "(Cellular)" suffix in both cases.
                    rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[0].Text = "System UTC Offset";
                    if (ranger.NTP.HasTime)
                    {
                        rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[0].Text = "System UTC Time (NTP)";
                        rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text = ranger.NTP.UTCTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                        // NTP supplies no offset, so the offset row reads "+0:00".
                        rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[1].Text = "+0:00";
                        rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text = ranger.NTP.LocalTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    else
                    {
                        rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[0].Text = "System UTC Time";
                        rangerInfo.Items[INFO_SYSTEM_UTC_TIME].SubItems[1].Text = "--";
                        rangerInfo.Items[INFO_SYSTEM_UTC_OFFSET].SubItems[1].Text = "--";
                        rangerInfo.Items[INFO_SYSTEM_LOCAL_TIME].SubItems[1].Text = "--";
                    }
                }
            }

            if (ranger.HWConfigIs3V)
            {
                // remove tabs not available for 3V
                configurationTabControl.TabPages.Remove(IOPage);
                // 3V hardware gets none of the I/O, analog, Modbus, flow or expansion card pages.
                configurationTabControl.TabPages.Remove(A2Page);
                configurationTabControl.TabPages.Remove(ModbusPage);
                configurationTabControl.TabPages.Remove(flowPage);
                configurationTabControl.TabPages.Remove(HARTPage);
                configurationTabControl.TabPages.Remove(SDI12Page);
                configurationTabControl.TabPages.Remove(RTDPage);

                // if not already here, add 3V control tab right after GPS
                if (!configurationTabControl.TabPages.Contains(PressurePage))
                {
                    // The pressure page goes immediately after the GPS page. The Contains check
                    // keeps repeated calls from adding it twice.
                    configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(GPSPage) + 1, PressurePage);
                }
            }
            else
            {
                if (!configurationTabControl.TabPages.Contains(IOPage))
                {
                    // IOPage is placed after GPSPage first, because the card pages below are
                    // positioned relative to it.
                    configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(GPSPage) + 1, IOPage);
                }

                if (ranger.HWConfigHasHARTCard && ranger.HART.Supported)
                {
                    if (!configurationTabControl.TabPages.Contains(HARTPage))
                    {
                        // Each card page is inserted directly after IOPage, so pages added in one
                        // call end up in reverse order. Starting with none and every condition
                        // true, the result is IO, A2, flow, Modbus, RTD, SDI12, HART.
                        configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, HARTPage);
                    }
                }
                else configurationTabControl.TabPages.Remove(HARTPage);

                if (ranger.HWConfigHasSDI12Card && ranger.SDI12.Supported)
                {
                    if (!configurationTabControl.TabPages.Contains(SDI12Page))
                    {
                        configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, SDI12Page);
                    }
                }
                else configurationTabControl.TabPages.Remove(SDI12Page);

                if (ranger.HWConfigHasRTDCard && ranger.RTD.Supported)
                {
                    if (!configurationTabControl.TabPages.Contains(RTDPage))
                    {
                        configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, RTDPage);
                    }
                }
                else configurationTabControl.TabPages.Remove(RTDPage);

                // The A2 page is shown for an A2 card or a DIN mount.
                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                {
                    if (!configurationTabControl.TabPages.Contains(A2Page))
                    {
                        configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, A2Page);
                    }
                }
                else configurationTabControl.TabPages.Remove(A2Page);

                // The Modbus page needs an RS-485 card or a DIN mount plus Modbus support. It goes
                // after the A2 page if present, otherwise after IOPage.
                if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                {
                    if (ranger.Modbus.Supported)
                    {
                        if (!configurationTabControl.TabPages.Contains(ModbusPage))
                        {
                            if (configurationTabControl.TabPages.Contains(A2Page))
                            {
                                configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(A2Page) + 1, ModbusPage);
                            }
                            else
                            {
                                configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, ModbusPage);
                            }
                        }
                    }
                    else configurationTabControl.TabPages.Remove(ModbusPage);
                }
                else configurationTabControl.TabPages.Remove(ModbusPage);

                // The flow page follows the first page present among A2, Modbus, HART, SDI12 and
                // RTD, checked in that order, and falls back to following IOPage.
                if (ranger.Sensor.SupportsDINFlow)
                {
                    if (!configurationTabControl.TabPages.Contains(flowPage))
                    {
                        if (configurationTabControl.TabPages.Contains(A2Page))
                        {
                            configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(A2Page) + 1, flowPage);
                        }
                        else
                        {
                            if (configurationTabControl.TabPages.Contains(ModbusPage))
                            {
                                configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(ModbusPage) + 1, flowPage);
                            }
                            else
                            {
                                if (configurationTabControl.TabPages.Contains(HARTPage))
                                {
                                    configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(HARTPage) + 1, flowPage);
                                }
                                else
                                {
                                    if (configurationTabControl.TabPages.Contains(SDI12Page))
                                    {
                                        configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(SDI12Page) + 1, flowPage);
                                    }
                                    else
                                    {
                                        if (configurationTabControl.TabPages.Contains(RTDPage))
                                        {
                                            configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(RTDPage) + 1, flowPage);
                                        }
                                        else
                                        {
                                            configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, flowPage);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    configurationTabControl.TabPages.Remove(flowPage);
                }

                // remove 3V tab
                configurationTabControl.TabPages.Remove(PressurePage);
            }
        }


        /// <summary>
        /// Writes one of four texts to the fast-reporting row: "Not Supported", "Disabled",
        /// "Enabled, Inactive", or "Enabled, Active for" an elapsed time. It does nothing while
        /// offline.
        /// </summary>
        public void FillRangerTabReportTriggersState()
        {
            if (offlineMode == false)
            {
                if (ranger.ReportTriggers.Supported)
                {
                    if (ranger.ReportTriggers.Enabled)
                    {
                        if (ranger.ReportTriggers.Active == true)
                        {
                            // The active duration uses the same last-synced extrapolation as
                            // IncrementUptimes, which keeps advancing it between updates.
                            rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text = "Enabled, Active for " + Ranger.FormatTimeSpan(ranger.ReportTriggers.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.ReportTriggers.StateElapsedLastSynced).TotalSeconds)));
                        }
                        else
                        {
                            rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text = "Enabled, Inactive";
                        }
                    }
                    else
                    {
                        rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text = "Disabled";
                    }
                }
                else
                {
                    rangerInfo.Items[INFO_FAST_REPORTING].SubItems[1].Text = "Not Supported";
                }
            }
        }
    }
}
