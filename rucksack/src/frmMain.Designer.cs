using System;
using System.Drawing;
using System.Windows.Forms;

namespace rucksack
{
    partial class frmMain
    {
        // Required designer variable

        public void saveFlowSettingsOffline(TreeNode flowNode)
        {
            if (rbDaily.Checked || rbHourly.Checked)
                flowNode.Nodes.Add("ContractMode", XMLSettings.Flow["ContractMode"].Text + (rbDaily.Checked ? "Daily" : "Hourly")).Checked = true;

            if (!String.IsNullOrEmpty(tbContractHour.Text.Trim()))
                flowNode.Nodes.Add("ContractHour", XMLSettings.Flow["ContractHour"].Text + tbContractHour.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(tbContractMin.Text.Trim()))
                flowNode.Nodes.Add("ContractMinute", XMLSettings.Flow["ContractMinute"].Text + tbContractMin.Text.Trim()).Checked = true;
            if (cbDIN1FlowMeasurement.CheckState != CheckState.Indeterminate)
                flowNode.Nodes.Add("DIN1FlowMeasurement", XMLSettings.Flow["DIN1FlowMeasurement"].Text + (cbDIN1FlowMeasurement.Checked ? "Enabled" : "Disabled")).Checked = true;
            if (!String.IsNullOrEmpty(tbDIN1Kfactor.Text.Trim()) && !String.IsNullOrEmpty(cbDIN1KfactorUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN1FlowKFactor", XMLSettings.Flow["DIN1FlowKFactor"].Text + tbDIN1Kfactor.Text.Trim() + " " + cbDIN1KfactorUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbDIN1VolumeUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN1VolumeUnits", XMLSettings.Flow["DIN1VolumeUnits"].Text + cbDIN1VolumeUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbDIN1FlowRateUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN1FlowRateUnits", XMLSettings.Flow["DIN1FlowRateUnits"].Text + cbDIN1FlowRateUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbDIN1TimebaseUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN1TimebaseUnits", XMLSettings.Flow["DIN1TimebaseUnits"].Text + cbDIN1TimebaseUnits.Text.Trim()).Checked = true;

            if (cbDIN2FlowMeasurement.CheckState != CheckState.Indeterminate)
                flowNode.Nodes.Add("DIN2FlowMeasurement", XMLSettings.Flow["DIN2FlowMeasurement"].Text + (cbDIN2FlowMeasurement.Checked ? "Enabled" : "Disabled")).Checked = true;
            if (!String.IsNullOrEmpty(tbDIN2Kfactor.Text.Trim()) && !String.IsNullOrEmpty(cbDIN2KfactorUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN2FlowKFactor", XMLSettings.Flow["DIN2FlowKFactor"].Text + tbDIN2Kfactor.Text.Trim() + " " + cbDIN2KfactorUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbDIN2VolumeUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN2VolumeUnits", XMLSettings.Flow["DIN2VolumeUnits"].Text + cbDIN2VolumeUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbDIN2FlowRateUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN2FlowRateUnits", XMLSettings.Flow["DIN2FlowRateUnits"].Text + cbDIN2FlowRateUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbDIN2TimebaseUnits.Text.Trim()))
                flowNode.Nodes.Add("DIN2TimebaseUnits", XMLSettings.Flow["DIN2TimebaseUnits"].Text + cbDIN2TimebaseUnits.Text.Trim()).Checked = true;

            if (getOfflineVariant() == SFCore.Ranger.Variant.DIN || getOfflineVariant() == SFCore.Ranger.Variant.HART)
            {
                if (cbDIN3FlowMeasurement.CheckState != CheckState.Indeterminate)
                    flowNode.Nodes.Add("DIN3FlowMeasurement", XMLSettings.Flow["DIN3FlowMeasurement"].Text + (cbDIN3FlowMeasurement.Checked ? "Enabled" : "Disabled")).Checked = true;
                if (!String.IsNullOrEmpty(tbDIN3Kfactor.Text.Trim()) && !String.IsNullOrEmpty(cbDIN3KfactorUnits.Text.Trim()))
                    flowNode.Nodes.Add("DIN3FlowKFactor", XMLSettings.Flow["DIN3FlowKFactor"].Text + tbDIN3Kfactor.Text.Trim() + " " + cbDIN3KfactorUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbDIN3VolumeUnits.Text.Trim()))
                    flowNode.Nodes.Add("DIN3VolumeUnits", XMLSettings.Flow["DIN3VolumeUnits"].Text + cbDIN3VolumeUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbDIN3FlowRateUnits.Text.Trim()))
                    flowNode.Nodes.Add("DIN3FlowRateUnits", XMLSettings.Flow["DIN3FlowRateUnits"].Text + cbDIN3FlowRateUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbDIN3TimebaseUnits.Text.Trim()))
                    flowNode.Nodes.Add("DIN3TimebaseUnits", XMLSettings.Flow["DIN3TimebaseUnits"].Text + cbDIN3TimebaseUnits.Text.Trim()).Checked = true;
            }

            if (cbAIN1FlowMeasurement.CheckState != CheckState.Indeterminate)
                flowNode.Nodes.Add("AIN1FlowMeasurement", XMLSettings.Flow["AIN1FlowMeasurement"].Text + (cbAIN1FlowMeasurement.Checked ? "Enabled" : "Disabled")).Checked = true;
            if (!String.IsNullOrEmpty(cbAIN1VolumeUnits.Text.Trim()))
                flowNode.Nodes.Add("AIN1VolumeUnits", XMLSettings.Flow["AIN1VolumeUnits"].Text + cbAIN1VolumeUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbAIN1FlowRateUnits.Text.Trim()))
                flowNode.Nodes.Add("AIN1FlowRateUnits", XMLSettings.Flow["AIN1FlowRateUnits"].Text + cbAIN1FlowRateUnits.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(cbAIN1TimebaseUnits.Text.Trim()))
                flowNode.Nodes.Add("AIN1TimebaseUnits", XMLSettings.Flow["AIN1TimebaseUnits"].Text + cbAIN1TimebaseUnits.Text.Trim()).Checked = true;

            if (getOfflineVariant() == SFCore.Ranger.Variant.DIN)
            {
                if (cbAIN2FlowMeasurement.CheckState != CheckState.Indeterminate)
                    flowNode.Nodes.Add("AIN2FlowMeasurement", XMLSettings.Flow["AIN2FlowMeasurement"].Text + (cbAIN2FlowMeasurement.Checked ? "Enabled" : "Disabled")).Checked = true;

                if (!String.IsNullOrEmpty(cbAIN2VolumeUnits.Text.Trim()))
                    flowNode.Nodes.Add("AIN2VolumeUnits", XMLSettings.Flow["AIN2VolumeUnits"].Text + cbAIN2VolumeUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbAIN2FlowRateUnits.Text.Trim()))
                    flowNode.Nodes.Add("AIN2FlowRateUnits", XMLSettings.Flow["AIN2FlowRateUnits"].Text + cbAIN2FlowRateUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbAIN2TimebaseUnits.Text.Trim()))
                    flowNode.Nodes.Add("AIN2TimebaseUnits", XMLSettings.Flow["AIN2TimebaseUnits"].Text + cbAIN2TimebaseUnits.Text.Trim()).Checked = true;

                if (cbAIN3FlowMeasurement.CheckState != CheckState.Indeterminate)
                    flowNode.Nodes.Add("AIN3FlowMeasurement", XMLSettings.Flow["AIN3FlowMeasurement"].Text + (cbAIN3FlowMeasurement.Checked ? "Enabled" : "Disabled")).Checked = true;
                if (!String.IsNullOrEmpty(cbAIN3VolumeUnits.Text.Trim()))
                    flowNode.Nodes.Add("AIN3VolumeUnits", XMLSettings.Flow["AIN3VolumeUnits"].Text + cbAIN3VolumeUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbAIN3FlowRateUnits.Text.Trim()))
                    flowNode.Nodes.Add("AIN3FlowRateUnits", XMLSettings.Flow["AIN3FlowRateUnits"].Text + cbAIN3FlowRateUnits.Text.Trim()).Checked = true;
                if (!String.IsNullOrEmpty(cbAIN3TimebaseUnits.Text.Trim()))
                    flowNode.Nodes.Add("AIN3TimebaseUnits", XMLSettings.Flow["AIN3TimebaseUnits"].Text + cbAIN3TimebaseUnits.Text.Trim()).Checked = true;
            }

            if (flowNode.Nodes.Count > 0)
                flowNode.Expand();
            else
                flowNode.Remove();
        }

        public void saveFastReportingSettingsOffline(TreeNode fastReportingNode)
        {
            if (reportTriggers.rbTriggersEnable.Checked || reportTriggers.rbTriggersDisable.Checked)
                fastReportingNode.Nodes.Add("FastReportingEnabled", XMLSettings.FastReporting["FastReportingEnabled"].Text + (reportTriggers.rbTriggersEnable.Checked ? "Enabled" : "Disabled")).Checked = true;

            TreeNode fastReportingTriggers = fastReportingNode.Nodes.Add("FastReportingTriggers", XMLSettings.FastReporting["FastReportingTriggers"].Text);
            reportTriggers.ExportFastReportingTriggersToTreeNode(fastReportingTriggers);
            if (fastReportingTriggers.Nodes.Count > 0)
            {
                fastReportingTriggers.Checked = true;
                fastReportingTriggers.Expand();
            }
            else
                fastReportingTriggers.Remove();

            if (!String.IsNullOrEmpty(reportTriggers.cbTriggerCondition.Text.Trim()))
                fastReportingNode.Nodes.Add("FastReportingCondition", XMLSettings.FastReporting["FastReportingCondition"].Text + reportTriggers.cbTriggerCondition.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(reportTriggers.cbTriggerMode.Text.Trim()))
                fastReportingNode.Nodes.Add("FastReportingMode", XMLSettings.FastReporting["FastReportingMode"].Text + reportTriggers.cbTriggerMode.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(reportTriggers.tbTriggerDuration.Text.Trim()))
                fastReportingNode.Nodes.Add("FastReportingDuration", XMLSettings.FastReporting["FastReportingDuration"].Text + reportTriggers.tbTriggerDuration.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(reportTriggers.tbTriggerReportInterval.Text.Trim()))
                fastReportingNode.Nodes.Add("FastReportingReportInterval", XMLSettings.FastReporting["FastReportingReportInterval"].Text + reportTriggers.tbTriggerReportInterval.Text.Trim()).Checked = true;

            if (getOfflineVariant() != SFCore.Ranger.Variant.Pressure && (reportTriggers.cbTriggerSensorAlwaysOn.Checked || !String.IsNullOrEmpty(reportTriggers.tbTriggerSensorOnTime.Text.Trim())))
                fastReportingNode.Nodes.Add("FastReportingAnalogSensorOnTime", XMLSettings.FastReporting["FastReportingAnalogSensorOnTime"].Text + (reportTriggers.cbTriggerSensorAlwaysOn.Checked ? "Always On" : reportTriggers.tbTriggerSensorOnTime.Text.Trim())).Checked = true;

            if (fastReportingNode.Nodes.Count > 0)
                fastReportingNode.Expand();
            else
                fastReportingNode.Remove();
        }

        public void saveRelayControlSettingsOffline(TreeNode relayControlNode)
        {
            if (relayControl.rbRelayControlEnable.Checked || relayControl.rbRelayControlDisable.Checked)
                relayControlNode.Nodes.Add("RelayControlEnabled", XMLSettings.RelayControl["RelayControlEnabled"].Text + (relayControl.rbRelayControlEnable.Checked ? "Enabled" : "Disabled")).Checked = true;

            TreeNode relayControlTriggers = relayControlNode.Nodes.Add("RelayControlTriggers", XMLSettings.RelayControl["RelayControlTriggers"].Text);
            relayControl.ExportRelayControlTriggersToTreeNode(relayControlTriggers);
            if (relayControlTriggers.Nodes.Count > 0)
            {
                relayControlTriggers.Checked = true;
                relayControlTriggers.Expand();
            }
            else
                relayControlTriggers.Remove();

            if (!String.IsNullOrEmpty(relayControl.cbTriggerCondition.Text.Trim()))
                relayControlNode.Nodes.Add("RelayControlCondition", XMLSettings.RelayControl["RelayControlCondition"].Text + relayControl.cbTriggerCondition.Text.Trim()).Checked = true;
            if (!String.IsNullOrEmpty(relayControl.tbMinEnergizeSeconds.Text.Trim()))
                relayControlNode.Nodes.Add("RelayControlMinEnergizeTime", XMLSettings.RelayControl["RelayControlMinEnergizeTime"].Text + relayControl.tbMinEnergizeSeconds.Text.Trim()).Checked = true;
            if (relayControl.cbRelayControlFailsafe.CheckState != CheckState.Indeterminate)
                relayControlNode.Nodes.Add("RelayControlFailsafe", XMLSettings.RelayControl["RelayControlFailsafe"].Text + (relayControl.cbRelayControlFailsafe.Checked ? "true" : "false")).Checked = true;
            if (relayControl.cbRelayControlLatch.CheckState != CheckState.Indeterminate)
                relayControlNode.Nodes.Add("RelayControlLatch", XMLSettings.RelayControl["RelayControlLatch"].Text + (relayControl.cbRelayControlLatch.Checked ? "true" : "false")).Checked = true;

            if (relayControlNode.Nodes.Count > 0)
                relayControlNode.Expand();
            else
                relayControlNode.Remove();
        }

        void displayTipsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (rucksack.Properties.Settings.Default.showToolTips != displayTipsToolStripMenuItem.Checked)
            {
                rucksack.Properties.Settings.Default.showToolTips = displayTipsToolStripMenuItem.Checked;
                rucksack.Properties.Settings.Default.Save();
            }
            frmMainToolTip.Active = rucksack.Properties.Settings.Default.showToolTips;

            modemInfo.ShowItemToolTips = rucksack.Properties.Settings.Default.showToolTips;

            includeTagPropertiesToolStripMenuItem.Enabled = rucksack.Properties.Settings.Default.showToolTips;
            includeTagPropertiesToolStripMenuItem.Checked = rucksack.Properties.Settings.Default.showToolTips && rucksack.Properties.Settings.Default.showTagProperties;
        }

        void includeTagPropertiesToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (rucksack.Properties.Settings.Default.showToolTips && rucksack.Properties.Settings.Default.showTagProperties != includeTagPropertiesToolStripMenuItem.Checked)
            {
                rucksack.Properties.Settings.Default.showTagProperties = includeTagPropertiesToolStripMenuItem.Checked;
                rucksack.Properties.Settings.Default.Save();
            }

            reportedMetrics.ShowItemToolTips = rucksack.Properties.Settings.Default.showToolTips && rucksack.Properties.Settings.Default.showTagProperties;
        }

        public void onMouseHover(object sender, EventArgs e)
        {
            if (frmMainToolTip.Active)
            {
                Control control = sender as Control;
                if (control.FindForm().ContainsFocus && ToolTipStrings.ToolTips.ContainsKey(control.Name))
                {
                    if (control is Button)
                    {
                        control.ForeColor = Color.Black;
                    }
                    else if (control is Label)
                    {
                        if (control.Font.Name == "Segoe UI Semibold" && control.Font.Size > 9f && control.ForeColor == Skin.CONTROL_FORE_COLOR)
                        {
                            control.ForeColor = Color.Black;
                        }
                        else 
                        {
                            control.Font = new Font("Segoe UI Semibold", control.Font.Size, FontStyle.Bold);
                        }
                        
                    }

                    frmMainToolTip.SetToolTip(control, ToolTipStrings.ToolTips[control.Name]);
                }
            }
        }

        public void onMouseLeave(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control is Button)
            {
                control.ForeColor = Color.White;
            }
            else if (control is Label && control.Font.Name == "Segoe UI Semibold")
            {
                if (control.Font.Size > 9f)
                {
                    control.ForeColor = Skin.CONTROL_FORE_COLOR;
                }
                else
                {
                    control.Font = new Font("Segoe UI", control.Font.Size, FontStyle.Regular);
                }

            }

            frmMainToolTip.RemoveAll();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
