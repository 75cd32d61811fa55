/*
 * Rebuilds the reported-metrics list view each time it is called, using the latest values held on
 * ranger, unless the form is in offline mode. It first creates one row for each fixed device tag,
 * with a bold value cell and a tooltip giving tag path, datatype and, where known, the engineering
 * range. It then fills every value cell and appends units to labels and tooltips where the device
 * reports them. Next it adds rows to reportedMetricsItems in display order, chosen by hardware
 * flags and per-input flow settings, then adds rows from the first matching expansion source
 * (Modbus, HART, SDI-12 or RTD). Last, it sizes the virtual list to the new row count and repaints
 * it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using SFCore;
using Microsoft.Win32;

namespace rucksack
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Reads only from ranger and writes reportedMetricsItems and the reportedMetrics control.
        /// WinForms requires that control to be touched from the UI thread. Each call builds fresh
        /// ListViewItem objects and clears the old list before adding them. Because of that, the
        /// unit and quality lines appended to tooltips further down never pile up across repeated
        /// calls.
        /// </summary>
        public void FillReportedMetrics()
        {
            // In offline mode the method returns before reportedMetricsItems is cleared, so the
            // previous rows, virtual size and scroll position stay exactly as they were.
            if (offlineMode)
            {
                return;
            }

            // Each fixed row has two columns, a label and a value. "Unknown" is only a
            // placeholder: the value pass further down overwrites it for every row built in this
            // section, whether or not the row is later added.
            ListViewItem lvi0 = new ListViewItem(new string[] { "Battery Voltage (V)", "Unknown" });
            // Turning off UseItemStyleForSubItems lets the value cell carry its own font and
            // colours. With it left on, the per-cell Font, ForeColor and BackColor set later would
            // be ignored and the row's own style drawn instead.
            lvi0.UseItemStyleForSubItems = false;
            // Every row creates its own Font instance for the value cell. Changing the look means
            // editing each of these lines, the repeated ones for the Modbus, HART and SDI-12 rows
            // further down included.
            lvi0.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            // Tooltips are newline-separated "key: value" lines. Later steps append lines that
            // start with "\n" to the same string, so each base tooltip must end without a trailing
            // newline or a blank line would appear.
            lvi0.ToolTipText =
            "Tag Path: Battery\n" +
            "Datatype: FLOAT\n" +
            "engLow: 0 (INT32)\n" +
            "engHigh: 5 (INT32)\n" +
            "engUnit: \"V\" (STRING)";

            ListViewItem lvi1 = new ListViewItem(new string[] { "Electronics Temperature (°C)", "Unknown" });
            lvi1.UseItemStyleForSubItems = false;
            lvi1.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi1.ToolTipText =
            "Tag Path: Temperature\n" +
            "Datatype: FLOAT\n" +
            "engLow: -40 (INT32)\n" +
            "engHigh: 125 (INT32)\n" +
            "engUnit: \"°C\" (STRING)";

            // RSRP is the only fixed radio metric whose tooltip datatype is INT16; its range lines
            // are fixed text and are not derived from the reading.
            ListViewItem lvi2 = new ListViewItem(new string[] { "Modem RSRP (dBm)", "Unknown" });
            lvi2.UseItemStyleForSubItems = false;
            lvi2.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi2.ToolTipText =
            "Tag Path: Modem/RSRP\n" +
            "Datatype: INT16\n" +
            "engLow: -140 (INT32)\n" +
            "engHigh: -44 (INT32)\n" +
            "engUnit: \"dBm\" (STRING)";

            ListViewItem lvi3 = new ListViewItem(new string[] { "Modem RSRQ (dB)", "Unknown" });
            lvi3.UseItemStyleForSubItems = false;
            lvi3.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            // Unlike the integer ranges above, RSRQ's range lines are tagged FLOAT because the
            // limits are fractional.
            lvi3.ToolTipText =
            "Tag Path: Modem/RSRQ\n" +
            "Datatype: FLOAT\n" +
            "engLow: -19.5 (FLOAT)\n" +
            "engHigh: -3 (FLOAT)\n" +
            "engUnit: \"dB\" (STRING)";

            // Report Count and the boolean rows carry only path and datatype, because no range or
            // unit applies to them.
            ListViewItem lvi4 = new ListViewItem(new string[] { "Report Count", "Unknown" });
            lvi4.UseItemStyleForSubItems = false;
            lvi4.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi4.ToolTipText =
            "Tag Path: Dev1/Report Count\n" +
            "Datatype: UINT32";


            // The four DIN1 counter and frequency rows starting here appear only when DIN1 flow is
            // disabled. When it is enabled, the five DIN1 flow rows below are shown in their
            // place.
            ListViewItem lvi5 = new ListViewItem(new string[] { "DIN1 State", "Unknown" });
            lvi5.UseItemStyleForSubItems = false;
            lvi5.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi5.ToolTipText =
            "Tag Path: Dev1/DIN1\n" +
            "Datatype: BOOLEAN";

            ListViewItem lvi6 = new ListViewItem(new string[] { "DIN1 Count (cycles)", "Unknown" });
            lvi6.UseItemStyleForSubItems = false;
            lvi6.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi6.ToolTipText =
            "Tag Path: Dev1/DIN1 Count\n" +
            "Datatype: UINT64\n" +
            "engUnit: \"cycles\" (STRING)";

            ListViewItem lvi7 = new ListViewItem(new string[] { "DIN1 Average Frequency (Hz)", "Unknown" });
            lvi7.UseItemStyleForSubItems = false;
            lvi7.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi7.ToolTipText =
            "Tag Path: Dev1/DIN1 Average Frequency\n" +
            "Datatype: FLOAT\n" +
            "engUnit: \"Hz\" (STRING)";

            ListViewItem lvi8 = new ListViewItem(new string[] { "DIN1 Instantaneous Frequency (Hz)", "Unknown" });
            lvi8.UseItemStyleForSubItems = false;
            lvi8.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi8.ToolTipText =
            "Tag Path: Dev1/DIN1 Instantaneous Frequency\n" +
            "Datatype: FLOAT\n" +
            "engUnit: \"Hz\" (STRING)";

            // Flow Meter Calculations: Frequency mode

            ListViewItem lvifcdin10 = new ListViewItem(new string[] { "DIN1 Flow Total", "Unknown"});
            // The five DIN1 frequency-mode flow rows start with just path and datatype. A unit
            // suffix is added to the label and tooltip later only if the sensor reports flow units
            // for DIN1.
            lvifcdin10.UseItemStyleForSubItems = false;
            lvifcdin10.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin10.ToolTipText =
            "Tag Path: Dev1/DIN1 Flow Total\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin11 = new ListViewItem(new string[] { "DIN1 Flow This Period", "Unknown"});
            lvifcdin11.UseItemStyleForSubItems = false;
            lvifcdin11.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin11.ToolTipText =
            "Tag Path: Dev1/DIN1 Flow This Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin12 = new ListViewItem(new string[] { "DIN1 Flow Last Period", "Unknown" });
            lvifcdin12.UseItemStyleForSubItems = false;
            lvifcdin12.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin12.ToolTipText =
            "Tag Path: Dev1/DIN1 Flow Last Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin13 = new ListViewItem(new string[] { "DIN1 Average Flow Rate", "Unknown"});
            lvifcdin13.UseItemStyleForSubItems = false;
            lvifcdin13.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin13.ToolTipText =
            "Tag Path: Dev1/DIN1 Average Flow Rate\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin14 = new ListViewItem(new string[] { "DIN1 Flow Rate", "Unknown"});
            lvifcdin14.UseItemStyleForSubItems = false;
            lvifcdin14.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            // The label reads "DIN1 Flow Rate" while the tooltip path names the instantaneous
            // flow-rate tag; its value comes from InstantaneousFlowRate.
            lvifcdin14.ToolTipText =
            "Tag Path: Dev1/DIN1 Instantaneous Flow Rate\n" +
            "Datatype: FLOAT";

            // The DIN2 flow rows mirror DIN1's and replace the four DIN2 counter and frequency
            // rows whenever DIN2 flow is enabled.
            ListViewItem lvifcdin20 = new ListViewItem(new string[] { "DIN2 Flow Total", "Unknown"});
            lvifcdin20.UseItemStyleForSubItems = false;
            lvifcdin20.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin20.ToolTipText =
            "Tag Path: Dev1/DIN2 Flow Total\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin21 = new ListViewItem(new string[] { "DIN2 Flow This Period", "Unknown"});
            lvifcdin21.UseItemStyleForSubItems = false;
            lvifcdin21.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin21.ToolTipText =
            "Tag Path: Dev1/DIN2 Flow This Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin22 = new ListViewItem(new string[] { "DIN2 Flow Last Period", "Unknown"});
            lvifcdin22.UseItemStyleForSubItems = false;
            lvifcdin22.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin22.ToolTipText =
            "Tag Path: Dev1/DIN2 Flow Last Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin23 = new ListViewItem(new string[] { "DIN2 Average Flow Rate", "Unknown"});
            lvifcdin23.UseItemStyleForSubItems = false;
            lvifcdin23.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin23.ToolTipText =
            "Tag Path: Dev1/DIN2 Average Flow Rate\n" +
            "Datatype: FLOAT";

            ListViewItem lvifcdin24 = new ListViewItem(new string[] { "DIN2 Flow Rate", "Unknown" });
            lvifcdin24.UseItemStyleForSubItems = false;
            lvifcdin24.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifcdin24.ToolTipText =
            "Tag Path: Dev1/DIN2 Instantaneous Flow Rate\n" +
            "Datatype: FLOAT";

            // On-screen order follows the Add calls rather than the variable numbering: lvi13
            // (average frequency) is added before lvi12 (instantaneous frequency).
            ListViewItem lvi9 = new ListViewItem(new string[] { "DIN2 State", "Unknown" });
            lvi9.UseItemStyleForSubItems = false;
            lvi9.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi9.ToolTipText =
            "Tag Path: Dev1/DIN2\n" +
            "Datatype: BOOLEAN";

            ListViewItem lvi10 = new ListViewItem(new string[] { "DIN2 Count (cycles)", "Unknown" });
            lvi10.UseItemStyleForSubItems = false;
            lvi10.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi10.ToolTipText =
            "Tag Path: Dev1/DIN2 Count\n" +
            "Datatype: UINT64\n" +
            "engUnit: \"cycles\" (STRING)";

            ListViewItem lvi13 = new ListViewItem(new string[] { "DIN2 Average Frequency (Hz)", "Unknown" });
            lvi13.UseItemStyleForSubItems = false;
            lvi13.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi13.ToolTipText =
            "Tag Path: Dev1/DIN2 Average Frequency\n" +
            "Datatype: FLOAT\n" +
            "engUnit: \"Hz\" (STRING)";

            ListViewItem lvi12 = new ListViewItem(new string[] { "DIN2 Instantaneous Frequency (Hz)", "Unknown" });
            lvi12.UseItemStyleForSubItems = false;
            lvi12.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi12.ToolTipText =
            "Tag Path: Dev1/DIN2 Instantaneous Frequency\n" +
            "Datatype: FLOAT\n" +
            "engUnit: \"Hz\" (STRING)";

            // The DOUT1 state row is added only on hardware that is not 3V, together with the DIN1
            // and DIN2 rows.
            ListViewItem lvi14 = new ListViewItem(new string[] { "DOUT1 State", "Unknown" });
            lvi14.UseItemStyleForSubItems = false;
            lvi14.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi14.ToolTipText =
            "Tag Path: Dev1/DOUT1\n" +
            "Datatype: BOOLEAN";


            // On 3V hardware the first analog input is labelled PRESS1 and its tag path uses
            // PRESS1; otherwise it is AIN1. The same flag later decides whether the minimum,
            // maximum and average rows or the AIN1 flow rows are shown.
            ListViewItem lvi15 = new ListViewItem(new string[] { ranger.HWConfigIs3V ? "PRESS1" : "AIN1", "Unknown" });
            lvi15.UseItemStyleForSubItems = false;
            lvi15.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi15.ToolTipText =
            (ranger.HWConfigIs3V ? "Tag Path: Dev1/PRESS1\n" : "Tag Path: Dev1/AIN1\n") +
            "Datatype: FLOAT";

            ListViewItem lvi16 = new ListViewItem(new string[] { ranger.HWConfigIs3V ? "PRESS1 Raw" : "AIN1 Raw", "Unknown" });
            lvi16.UseItemStyleForSubItems = false;
            lvi16.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi16.ToolTipText =
            (ranger.HWConfigIs3V ? "Tag Path: Dev1/PRESS1 Raw\n" : "Tag Path: Dev1/AIN1 Raw\n") +
            "Datatype: FLOAT";

            // The minimum, maximum and average rows always use PRESS1 names because they are added
            // only when HWConfigIs3V is true.
            ListViewItem lvi17 = new ListViewItem(new string[] { "PRESS1 Minimum", "Unknown" });
            lvi17.UseItemStyleForSubItems = false;
            lvi17.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi17.ToolTipText =
            "Tag Path: Dev1/PRESS1 Minimum\n" +
            "Datatype: FLOAT";

            ListViewItem lvi18 = new ListViewItem(new string[] { "PRESS1 Maximum", "Unknown" });
            lvi18.UseItemStyleForSubItems = false;
            lvi18.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi18.ToolTipText =
            "Tag Path: Dev1/PRESS1 Maxiumum\n" +
            "Datatype: FLOAT";

            ListViewItem lvi19 = new ListViewItem(new string[] { "PRESS1 Average", "Unknown" });
            lvi19.UseItemStyleForSubItems = false;
            lvi19.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi19.ToolTipText =
            "Tag Path: Dev1/PRESS1 Average\n" +
            "Datatype: FLOAT";

            // The AIN1 totalizer rows are added only on hardware that is not 3V and only when AIN1
            // flow is enabled.
            ListViewItem lvi19a = new ListViewItem(new string[] { "AIN1 Flow Total", "Unknown"});
            lvi19a.UseItemStyleForSubItems = false;
            lvi19a.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi19a.ToolTipText =
            "Tag Path: Dev1/AIN1 Flow Total\n" +
            "Datatype: FLOAT";

            ListViewItem lvi19b = new ListViewItem(new string[] { "AIN1 Flow This Period", "Unknown" });
            lvi19b.UseItemStyleForSubItems = false;
            lvi19b.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi19b.ToolTipText =
            "Tag Path: Dev1/AIN1 Flow This Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvi19c = new ListViewItem(new string[] { "AIN1 Flow Last Period", "Unknown"});
            lvi19c.UseItemStyleForSubItems = false;
            lvi19c.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi19c.ToolTipText =
            "Tag Path: Dev1/AIN1 Flow Last Period\n" +
            "Datatype: FLOAT";

            // DIN3 sits on an expansion card, so its tag path prefix depends on what is fitted. It
            // is DevHART when HWConfigHasHARTCard is true and DevA2 otherwise, including A2-card
            // and DIN-mount units without a HART card.
            ListViewItem lvi22 = new ListViewItem(new string[] { "DIN3 State", "Unknown" });
            lvi22.UseItemStyleForSubItems = false;
            lvi22.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi22.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3\n" : "Tag Path: DevA2/DIN3\n") +
            "Datatype: BOOLEAN";

            ListViewItem lvi24 = new ListViewItem(new string[] { "DIN3 Count (cycles)", "Unknown" });
            lvi24.UseItemStyleForSubItems = false;
            lvi24.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi24.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Count\n" : "Tag Path: DevA2/DIN3 Count\n") +
            "Datatype: UINT64\n" +
            "engUnit: \"cycles\" (STRING)";

            ListViewItem lvi29 = new ListViewItem(new string[] { "DIN3 Average Frequency (Hz)", "Unknown" });
            lvi29.UseItemStyleForSubItems = false;
            lvi29.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi29.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Average Frequency\n" : "Tag Path: DevA2/DIN3 Average Frequency\n") +
            "Datatype: FLOAT\n" +
            "engUnit: \"Hz\" (STRING)";

            ListViewItem lvi30 = new ListViewItem(new string[] { "DIN3 Instantaneous Frequency (Hz)", "Unknown" });
            lvi30.UseItemStyleForSubItems = false;
            lvi30.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvi30.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Instantaneous Frequency\n" : "Tag Path: DevA2/DIN3 Instantaneous Frequency\n") +
            "Datatype: FLOAT\n" +
            "engUnit: \"Hz\" (STRING)";

            // The DIN3 flow rows use the same DevHART/DevA2 prefix rule. They replace the four
            // DIN3 counter and frequency rows when DIN3 flow is enabled.
            ListViewItem lvifa2din30 = new ListViewItem(new string[] { "DIN3 Flow Total", "Unknown" });
            lvifa2din30.UseItemStyleForSubItems = false;
            lvifa2din30.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2din30.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Flow Total\n" : "Tag Path: DevA2/DIN3 Flow Total\n") +
            "Datatype: FLOAT";

            ListViewItem lvifa2din31 = new ListViewItem(new string[] { "DIN3 Flow This Period", "Unknown"});
            lvifa2din31.UseItemStyleForSubItems = false;
            lvifa2din31.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2din31.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Flow This Period\n" : "Tag Path: DevA2/DIN3 Flow This Period\n") +
            "Datatype: FLOAT";

            ListViewItem lvifa2din32 = new ListViewItem(new string[] { "DIN3 Flow Last Period", "Unknown"});
            lvifa2din32.UseItemStyleForSubItems = false;
            lvifa2din32.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2din32.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Flow Last Period\n" : "Tag Path: DevA2/DIN3 Flow Last Period\n") +
            "Datatype: FLOAT";

            ListViewItem lvifa2din33 = new ListViewItem(new string[] { "DIN3 Average Flow Rate", "Unknown"});
            lvifa2din33.UseItemStyleForSubItems = false;
            lvifa2din33.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2din33.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Average Flow Rate\n" : "Tag Path: DevA2/DIN3 Average Flow Rate\n") +
            "Datatype: FLOAT";

            ListViewItem lvifa2din34 = new ListViewItem(new string[] { "DIN3 Flow Rate", "Unknown" });
            lvifa2din34.UseItemStyleForSubItems = false;
            lvifa2din34.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2din34.ToolTipText =
            (ranger.HWConfigHasHARTCard ? "Tag Path: DevHART/DIN3 Instantaneous Flow Rate\n" : "Tag Path: DevA2/DIN3 Instantaneous Flow Rate\n") +
            "Datatype: FLOAT";


            // AIN2 and AIN3 always use the DevA2 prefix. Their rows are added only with an A2 card
            // or DIN mount, so a HART card alone shows DIN3 but no AIN2 or AIN3.
            ListViewItem lvia2_24 = new ListViewItem(new string[] { "AIN2", "Unknown" });
            lvia2_24.UseItemStyleForSubItems = false;
            lvia2_24.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvia2_24.ToolTipText =
            "Tag Path: DevA2/AIN2\n" +
            "Datatype: FLOAT";

            ListViewItem lvia2_24a = new ListViewItem(new string[] { "AIN2 Raw", "Unknown" });
            lvia2_24a.UseItemStyleForSubItems = false;
            lvia2_24a.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvia2_24a.ToolTipText =
            "Tag Path: DevA2/AIN2 Raw\n" +
            "Datatype: FLOAT";

            // AIN2 Totalizer
            ListViewItem lvifa2ain20 = new ListViewItem(new string[] { "AIN2 Flow Total", "Unknown" });
            // The AIN2 totalizer rows follow the AIN2 value and raw rows on screen, and only when
            // AIN2 flow is enabled.
            lvifa2ain20.UseItemStyleForSubItems = false;
            lvifa2ain20.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2ain20.ToolTipText =
            "Tag Path: DevA2/AIN2 Flow Total\n" +
            "Datatype: FLOAT";

            ListViewItem lvifa2ain21 = new ListViewItem(new string[] { "AIN2 Flow This Period", "Unknown" });
            lvifa2ain21.UseItemStyleForSubItems = false;
            lvifa2ain21.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2ain21.ToolTipText =
            "Tag Path: DevA2/AIN2 Flow This Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvifa2ain22 = new ListViewItem(new string[] { "AIN2 Flow Last Period", "Unknown" });
            lvifa2ain22.UseItemStyleForSubItems = false;
            lvifa2ain22.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2ain22.ToolTipText =
            "Tag Path: DevA2/AIN2 Flow Last Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvia2_25 = new ListViewItem(new string[] { "AIN3", "Unknown" });
            lvia2_25.UseItemStyleForSubItems = false;
            lvia2_25.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvia2_25.ToolTipText =
            "Tag Path: DevA2/AIN3\n" +
            "Datatype: FLOAT";

            ListViewItem lvia2_25a = new ListViewItem(new string[] { "AIN3 Raw", "Unknown" });
            lvia2_25a.UseItemStyleForSubItems = false;
            lvia2_25a.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvia2_25a.ToolTipText =
            "Tag Path: DevA2/AIN3 Raw\n" +
            "Datatype: FLOAT";

            // AIN3 Totalizer
            ListViewItem lvifa2ain30 = new ListViewItem(new string[] { "AIN3 Flow Total", "Unknown" });
            // The AIN3 totalizer rows follow the same rule as AIN2's, gated by AIN3FlowEnabled.
            lvifa2ain30.UseItemStyleForSubItems = false;
            lvifa2ain30.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2ain30.ToolTipText =
            "Tag Path: DevA2/AIN3 Flow Total\n" +
            "Datatype: FLOAT";

            ListViewItem lvifa2ain31 = new ListViewItem(new string[] { "AIN3 Flow This Period", "Unknown" });
            lvifa2ain31.UseItemStyleForSubItems = false;
            lvifa2ain31.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2ain31.ToolTipText =
            "Tag Path: DevA2/AIN3 Flow This Period\n" +
            "Datatype: FLOAT";

            ListViewItem lvifa2ain32 = new ListViewItem(new string[] { "AIN3 Flow Last Period", "Unknown" });
            lvifa2ain32.UseItemStyleForSubItems = false;
            lvifa2ain32.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvifa2ain32.ToolTipText =
            "Tag Path: DevA2/AIN3 Flow Last Period\n" +
            "Datatype: FLOAT";

            // The RTD rows are built and filled on every call but added only in the RTD expansion
            // branch at the end. That branch also appends a quality line to the two temperature
            // tooltips.
            ListViewItem lvirtd1 = new ListViewItem(new string[] { "RTD Temperature (°C)", "Unknown" });
            lvirtd1.UseItemStyleForSubItems = false;
            lvirtd1.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvirtd1.ToolTipText =
            "Tag Path: DevRTD/DegC\n" +
            "Datatype: FLOAT\n" +
            "engUnit: \"°C\" (STRING)";

            ListViewItem lvirtd2 = new ListViewItem(new string[] { "RTD Temperature (°F)", "Unknown" });
            lvirtd2.UseItemStyleForSubItems = false;
            lvirtd2.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvirtd2.ToolTipText =
            "Tag Path: DevRTD/DegF\n" +
            "Datatype: FLOAT\n" +
            "engUnit: \"°F\" (STRING)";

            ListViewItem lvirtd3 = new ListViewItem(new string[] { "RTD Fault", "Unknown" });
            lvirtd3.UseItemStyleForSubItems = false;
            lvirtd3.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
            lvirtd3.ToolTipText =
            "Tag Path: DevRTD/Fault\n" +
            "Datatype: BOOLEAN";

            // In the value pass, "0.##" keeps at most two decimals and drops trailing zeros, so
            // 3.456 shows as 3.46 and 3.0 shows as 3. ToString without a culture argument uses the
            // current culture, so the decimal separator follows the machine's settings.
            lvi0.SubItems[1].Text = ranger.Sensor.ReportedBatteryVoltage_V.ToString("0.##");

            // set text to red if less than 3V.... below this, the device will shut down.
            lvi0.SubItems[1].ForeColor = (ranger.Sensor.ReportedBatteryVoltage_V < 3.0) ? Color.Red : reportedMetrics.ForeColor;

            // Temperature uses plain ToString with no format string, so it shows every digit the
            // value carries rather than a fixed number of decimals.
            lvi1.SubItems[1].Text = ranger.Sensor.ReportedTemperature_degC.ToString();

            lvi2.SubItems[1].Text = ranger.Sensor.ReportedRSRP_dBm.ToString();
            // RSRP colour bands are checked from the weakest upward, and each boundary falls into
            // the weaker band. For example, -125 and -120 are red, -100 and -90 are orange, and
            // -85 is green.
            if (ranger.Sensor.ReportedRSRP_dBm <= -120)
            {
                lvi2.SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_WEAK_RED;
            }
            else if (ranger.Sensor.ReportedRSRP_dBm <= -90)
            {
                lvi2.SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_GOOD_ORANGE;
            }
            else
            {
                lvi2.SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_EXCELLENT_GREEN;
            }

            // "0.#" rounds RSRQ to one decimal for display, so -12.34 shows as -12.3. The colour
            // tests below use the unrounded value.
            lvi3.SubItems[1].Text = ranger.Sensor.ReportedRSRQ_dB.ToString("0.#");
            // RSRQ bands: at or below -20 is red, above -20 up to -15 is orange, and above -15 is
            // green. So -20 is red, -17 is orange and -10 is green.
            if (ranger.Sensor.ReportedRSRQ_dB <= -20)
            {
                lvi3.SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_WEAK_RED;
            }
            else if (ranger.Sensor.ReportedRSRQ_dB <= -15)
            {
                lvi3.SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_GOOD_ORANGE;
            }
            else
            {
                lvi3.SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_EXCELLENT_GREEN;
            }
            
            // ReportCount is shown with default formatting.
            lvi4.SubItems[1].Text = ranger.Sensor.ReportCount.ToString();

            // Boolean inputs are shown as "1" or "0" rather than True/False. DIN indexes 0, 1 and
            // 2 feed the DIN1, DIN2 and DIN3 rows. Every index is read regardless of hardware, so
            // the sensor must expose at least three DIN, one DOUT and three AIN entries or these
            // lookups throw.
            lvi5.SubItems[1].Text = ranger.Sensor.DIN[0].State ? "1" : "0";
            lvi6.SubItems[1].Text = ranger.Sensor.DIN[0].Count.ToString();
            // Both frequencies use "0.#", so 12.25 shows as 12.3 and 60 shows as 60.
            lvi7.SubItems[1].Text = ranger.Sensor.DIN[0].AverageFrequency.ToString("0.#");
            lvi8.SubItems[1].Text = ranger.Sensor.DIN[0].InstantaneousFrequency.ToString("0.#");

            // Flow totals and period amounts keep up to six decimals with trailing zeros dropped,
            // so 0.25 shows as 0.25 and 7 shows as 7. The average and instantaneous rates keep
            // only one decimal.
            lvifcdin10.SubItems[1].Text = ranger.Sensor.DIN[0].FlowTotal.ToString("0.######");
            lvifcdin11.SubItems[1].Text = ranger.Sensor.DIN[0].FlowThisPeriod.ToString("0.######");
            lvifcdin12.SubItems[1].Text = ranger.Sensor.DIN[0].FlowLastPeriod.ToString("0.######");
            lvifcdin13.SubItems[1].Text = ranger.Sensor.DIN[0].AverageFlowRate.ToString("0.#");
            lvifcdin14.SubItems[1].Text = ranger.Sensor.DIN[0].InstantaneousFlowRate.ToString("0.#");

            lvi9.SubItems[1].Text = ranger.Sensor.DIN[1].State ? "1" : "0";
            lvi10.SubItems[1].Text = ranger.Sensor.DIN[1].Count.ToString();
            lvi13.SubItems[1].Text = ranger.Sensor.DIN[1].AverageFrequency.ToString("0.#");
            lvi12.SubItems[1].Text = ranger.Sensor.DIN[1].InstantaneousFrequency.ToString("0.#");

            lvifcdin20.SubItems[1].Text = ranger.Sensor.DIN[1].FlowTotal.ToString("0.######");
            lvifcdin21.SubItems[1].Text = ranger.Sensor.DIN[1].FlowThisPeriod.ToString("0.######");
            lvifcdin22.SubItems[1].Text = ranger.Sensor.DIN[1].FlowLastPeriod.ToString("0.######");
            lvifcdin23.SubItems[1].Text = ranger.Sensor.DIN[1].AverageFlowRate.ToString("0.#");
            lvifcdin24.SubItems[1].Text = ranger.Sensor.DIN[1].InstantaneousFlowRate.ToString("0.#");

            lvi14.SubItems[1].Text = ranger.Sensor.DOUT[0].State ? "1" : "0";

            // Analog scaled, raw and statistic values use three decimals, so 4.12345 shows as
            // 4.123 and 2.5 shows as 2.5.
            lvi15.SubItems[1].Text = ranger.Sensor.AIN[0].Scaled.ToString("0.###");
            lvi16.SubItems[1].Text = ranger.Sensor.AIN[0].Raw.ToString("0.###");
            lvi17.SubItems[1].Text = ranger.Sensor.AIN[0].ScaledMinimum.ToString("0.###");
            lvi18.SubItems[1].Text = ranger.Sensor.AIN[0].ScaledMaximum.ToString("0.###");
            lvi19.SubItems[1].Text = ranger.Sensor.AIN[0].ScaledAverage.ToString("0.###");

            lvi19a.SubItems[1].Text = ranger.Sensor.AIN[0].FlowTotal.ToString("0.######");
            lvi19b.SubItems[1].Text = ranger.Sensor.AIN[0].FlowThisPeriod.ToString("0.######");
            lvi19c.SubItems[1].Text = ranger.Sensor.AIN[0].FlowLastPeriod.ToString("0.######");

            // DIN3 values are filled even when no expansion card is fitted; the rows only appear
            // if the card checks below add them.
            lvi22.SubItems[1].Text = ranger.Sensor.DIN[2].State ? "1" : "0";
            lvi24.SubItems[1].Text = ranger.Sensor.DIN[2].Count.ToString();
            lvi29.SubItems[1].Text = ranger.Sensor.DIN[2].AverageFrequency.ToString("0.#");
            lvi30.SubItems[1].Text = ranger.Sensor.DIN[2].InstantaneousFrequency.ToString("0.#");

            lvifa2din30.SubItems[1].Text = ranger.Sensor.DIN[2].FlowTotal.ToString("0.######");
            lvifa2din31.SubItems[1].Text = ranger.Sensor.DIN[2].FlowThisPeriod.ToString("0.######");
            lvifa2din32.SubItems[1].Text = ranger.Sensor.DIN[2].FlowLastPeriod.ToString("0.######");
            lvifa2din33.SubItems[1].Text = ranger.Sensor.DIN[2].AverageFlowRate.ToString("0.#");
            lvifa2din34.SubItems[1].Text = ranger.Sensor.DIN[2].InstantaneousFlowRate.ToString("0.#");

            // AIN index 1 feeds the AIN2 rows and index 2 feeds the AIN3 rows, using the same
            // formats as the first analog input.
            lvia2_24.SubItems[1].Text = ranger.Sensor.AIN[1].Scaled.ToString("0.###");
            lvia2_24a.SubItems[1].Text = ranger.Sensor.AIN[1].Raw.ToString("0.###");
            lvifa2ain20.SubItems[1].Text = ranger.Sensor.AIN[1].FlowTotal.ToString("0.######");
            lvifa2ain21.SubItems[1].Text = ranger.Sensor.AIN[1].FlowThisPeriod.ToString("0.######");
            lvifa2ain22.SubItems[1].Text = ranger.Sensor.AIN[1].FlowLastPeriod.ToString("0.######");
            lvia2_25.SubItems[1].Text = ranger.Sensor.AIN[2].Scaled.ToString("0.###");
            lvia2_25a.SubItems[1].Text = ranger.Sensor.AIN[2].Raw.ToString("0.###");
            lvifa2ain30.SubItems[1].Text = ranger.Sensor.AIN[2].FlowTotal.ToString("0.######");
            lvifa2ain31.SubItems[1].Text = ranger.Sensor.AIN[2].FlowThisPeriod.ToString("0.######");
            lvifa2ain32.SubItems[1].Text = ranger.Sensor.AIN[2].FlowLastPeriod.ToString("0.######");

            // The RTD readings come from ranger.RTD rather than ranger.Sensor, and the fault flag
            // uses the same "1"/"0" convention as the digital inputs.
            lvirtd1.SubItems[1].Text = ranger.RTD.Temperature_degC.ToString("0.###");
            lvirtd2.SubItems[1].Text = ranger.RTD.Temperature_degF.ToString("0.###");
            lvirtd3.SubItems[1].Text = ranger.RTD.Fault ? "1" : "0";

            // Add units to flow totalizer fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.DIN[0].FlowTotalUnits))
            {
                // One shared tooltip line is appended to all three totalizer rows. Each label is
                // rebuilt from a fixed prefix rather than from its current text, so units "gal"
                // turn the first label into "DIN1 Flow Total (gal)". Null or empty units leave the
                // labels and tooltips as built.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.DIN[0].FlowTotalUnits + "\" (STRING)";
                lvifcdin10.SubItems[0].Text = "DIN1 Flow Total (" + ranger.Sensor.DIN[0].FlowTotalUnits + ")";
                lvifcdin10.ToolTipText = lvifcdin10.ToolTipText + tooltipUnits;

                lvifcdin11.SubItems[0].Text = "DIN1 Flow This Period (" + ranger.Sensor.DIN[0].FlowTotalUnits + ")";
                lvifcdin11.ToolTipText = lvifcdin11.ToolTipText + tooltipUnits;

                lvifcdin12.SubItems[0].Text = "DIN1 Flow Last Period (" + ranger.Sensor.DIN[0].FlowTotalUnits + ")";
                lvifcdin12.ToolTipText = lvifcdin12.ToolTipText + tooltipUnits;
            }

            // Add units to average flow rate and instantaneous flow rate fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.DIN[0].FlowRateUnits))
            {
                // Rate units are separate from total units, so the totals and rates of one input
                // can show different units, such as "gal" on the totals and "gpm" on the two rate
                // rows.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.DIN[0].FlowRateUnits + "\" (STRING)";
                lvifcdin13.SubItems[0].Text = "DIN1 Average Flow Rate (" + ranger.Sensor.DIN[0].FlowRateUnits + ")";
                lvifcdin13.ToolTipText = lvifcdin13.ToolTipText + tooltipUnits;

                lvifcdin14.SubItems[0].Text = "DIN1 Flow Rate (" + ranger.Sensor.DIN[0].FlowRateUnits + ")";
                lvifcdin14.ToolTipText = lvifcdin14.ToolTipText + tooltipUnits;
            }

            // Add units to flow totalizer fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.DIN[1].FlowTotalUnits))
            {
                // DIN2 uses the same pattern with its own total units; only rows that are later
                // added show the change.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.DIN[1].FlowTotalUnits + "\" (STRING)";
                lvifcdin20.SubItems[0].Text = "DIN2 Flow Total (" + ranger.Sensor.DIN[1].FlowTotalUnits + ")";
                lvifcdin20.ToolTipText = lvifcdin20.ToolTipText + tooltipUnits;

                lvifcdin21.SubItems[0].Text = "DIN2 Flow This Period (" + ranger.Sensor.DIN[1].FlowTotalUnits + ")";
                lvifcdin21.ToolTipText = lvifcdin21.ToolTipText + tooltipUnits;

                lvifcdin22.SubItems[0].Text = "DIN2 Flow Last Period (" + ranger.Sensor.DIN[1].FlowTotalUnits + ")";
                lvifcdin22.ToolTipText = lvifcdin22.ToolTipText + tooltipUnits;

            }

            // Add units to average flow rate and instantaneous flow rate fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.DIN[1].FlowRateUnits))
            {
                // The DIN2 rate rows take DIN2's FlowRateUnits, independently of its total units.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.DIN[1].FlowRateUnits + "\" (STRING)";
                lvifcdin23.SubItems[0].Text = "DIN2 Average Flow Rate (" + ranger.Sensor.DIN[1].FlowRateUnits + ")";
                lvifcdin23.ToolTipText = lvifcdin23.ToolTipText + tooltipUnits;

                lvifcdin24.SubItems[0].Text = "DIN2 Flow Rate (" + ranger.Sensor.DIN[1].FlowRateUnits + ")";
                lvifcdin24.ToolTipText = lvifcdin24.ToolTipText + tooltipUnits;
            }

            // Add units to Flow Totalizer fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.DIN[2].FlowTotalUnits))
            {
                // The DIN3 labels keep the plain DIN3 name whichever card is fitted; only the
                // tooltip path, set at creation, reflects the DevHART or DevA2 prefix.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.DIN[2].FlowTotalUnits + "\" (STRING)";
                lvifa2din30.SubItems[0].Text = "DIN3 Flow Total (" + ranger.Sensor.DIN[2].FlowTotalUnits + ")";
                lvifa2din30.ToolTipText = lvifa2din30.ToolTipText + tooltipUnits;

                lvifa2din31.SubItems[0].Text = "DIN3 Flow This Period (" + ranger.Sensor.DIN[2].FlowTotalUnits + ")";
                lvifa2din31.ToolTipText = lvifa2din31.ToolTipText + tooltipUnits;

                lvifa2din32.SubItems[0].Text = "DIN3 Flow Last Period (" + ranger.Sensor.DIN[2].FlowTotalUnits + ")";
                lvifa2din32.ToolTipText = lvifa2din32.ToolTipText + tooltipUnits;

            }

            // Add units to average flow rate and instantaneous flow rate fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.DIN[2].FlowRateUnits))
            {
                // The DIN3 rate rows get their unit suffix from DIN3's FlowRateUnits in the same
                // way.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.DIN[2].FlowRateUnits + "\" (STRING)";
                lvifa2din33.SubItems[0].Text = "DIN3 Average Flow Rate (" + ranger.Sensor.DIN[2].FlowRateUnits + ")";
                lvifa2din33.ToolTipText = lvifa2din33.ToolTipText + tooltipUnits;

                lvifa2din34.SubItems[0].Text = "DIN3 Flow Rate (" + ranger.Sensor.DIN[2].FlowRateUnits + ")";
                lvifa2din34.ToolTipText = lvifa2din34.ToolTipText + tooltipUnits;
            }

            // Add units fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[0].ScaledUnits))
            {
                // With scaling enabled, the tooltip range is each scale endpoint divided by
                // specific gravity plus the adjustment. ScaleLow 0, ScaleHigh 100, SpecificGravity
                // 2 and ScaleAdjust 1 give engLow 1 and engHigh 51. With scaling off, the raw
                // endpoints are used. A SpecificGravity of zero makes the float division give
                // infinity, or NaN for 0/0, which is printed as text.
                float scaledLow = ranger.Sensor.AIN[0].ScalingEnabled ? (ranger.Sensor.AIN[0].ScaleLow / ranger.Sensor.AIN[0].SpecificGravity) + ranger.Sensor.AIN[0].ScaleAdjust : ranger.Sensor.AIN[0].RawLow;
                float scaledHigh = ranger.Sensor.AIN[0].ScalingEnabled ? (ranger.Sensor.AIN[0].ScaleHigh / ranger.Sensor.AIN[0].SpecificGravity) + ranger.Sensor.AIN[0].ScaleAdjust : ranger.Sensor.AIN[0].RawHigh;
                // This block runs only when scaled units are set. The string adds engLow, engHigh
                // and engUnit lines after the path and datatype, and the same text goes to the
                // value, minimum, maximum and average rows, which share one range.
                string tooltipUnits = "\nengLow: " + scaledLow.ToString() + " (FLOAT)\nengHigh: " + scaledHigh.ToString() + " (FLOAT)\nengUnit: \"" + ranger.Sensor.AIN[0].ScaledUnits + "\" (STRING)";
                // The label prefix follows the 3V flag as at creation. The minimum, maximum and
                // average labels always say PRESS1, matching the only configuration in which they
                // are shown.
                lvi15.SubItems[0].Text = (ranger.HWConfigIs3V ? "PRESS1 (" : "AIN1 (") + ranger.Sensor.AIN[0].ScaledUnits + ")";
                lvi15.ToolTipText = lvi15.ToolTipText + tooltipUnits;

                lvi17.SubItems[0].Text = "PRESS1 Minimum (" + ranger.Sensor.AIN[0].ScaledUnits + ")";
                lvi17.ToolTipText = lvi17.ToolTipText + tooltipUnits;

                lvi18.SubItems[0].Text = "PRESS1 Maximum (" + ranger.Sensor.AIN[0].ScaledUnits + ")";
                lvi18.ToolTipText = lvi18.ToolTipText + tooltipUnits;

                lvi19.SubItems[0].Text = "PRESS1 Average (" + ranger.Sensor.AIN[0].ScaledUnits + ")";
                lvi19.ToolTipText = lvi19.ToolTipText + tooltipUnits;
            }

            // Add units to raw AIN1/PRESS1 field if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[0].RawUnits))
            {
                // The raw range always uses RawLow and RawHigh directly, whatever ScalingEnabled
                // says, and only the raw row receives it.
                float rawLow = ranger.Sensor.AIN[0].RawLow;
                float rawHigh = ranger.Sensor.AIN[0].RawHigh;
                string tooltipUnits = "\nengLow: " + rawLow.ToString() + " (FLOAT)\nengHigh: " + rawHigh.ToString() + " (FLOAT)\nengUnit: \"" + ranger.Sensor.AIN[0].RawUnits + "\" (STRING)";
                lvi16.SubItems[0].Text = (ranger.HWConfigIs3V ? "PRESS1 Raw (" : "AIN1 Raw (") + ranger.Sensor.AIN[0].RawUnits + ")";
                lvi16.ToolTipText = lvi16.ToolTipText + tooltipUnits;
            }

            // Add units to AIN1 Flow Total fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[0].FlowTotalUnits))
            {
                // The AIN1 totalizer rows share a single unit-only tooltip line; no range is added
                // because totals have no fixed span.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.AIN[0].FlowTotalUnits + "\" (STRING)";

                lvi19a.SubItems[0].Text = "AIN1 Flow Total (" + ranger.Sensor.AIN[0].FlowTotalUnits + ")";
                lvi19a.ToolTipText = lvi19a.ToolTipText + tooltipUnits;

                lvi19b.SubItems[0].Text = "AIN1 Flow This Period (" + ranger.Sensor.AIN[0].FlowTotalUnits + ")";
                lvi19b.ToolTipText = lvi19b.ToolTipText + tooltipUnits;

                lvi19c.SubItems[0].Text = "AIN1 Flow Last Period (" + ranger.Sensor.AIN[0].FlowTotalUnits + ")";
                lvi19c.ToolTipText = lvi19c.ToolTipText + tooltipUnits;
            }

            // Add units fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[1].ScaledUnits))
            {
                // AIN2 uses the same scaled-range formula as the first analog input, but only its
                // value row gets the suffix because AIN2 has no minimum, maximum or average rows.
                float scaledLow = ranger.Sensor.AIN[1].ScalingEnabled ? (ranger.Sensor.AIN[1].ScaleLow / ranger.Sensor.AIN[1].SpecificGravity) + ranger.Sensor.AIN[1].ScaleAdjust : ranger.Sensor.AIN[1].RawLow;
                float scaledHigh = ranger.Sensor.AIN[1].ScalingEnabled ? (ranger.Sensor.AIN[1].ScaleHigh / ranger.Sensor.AIN[1].SpecificGravity) + ranger.Sensor.AIN[1].ScaleAdjust : ranger.Sensor.AIN[1].RawHigh;
                string tooltipUnits = "\nengLow: " + scaledLow.ToString() + " (FLOAT)\nengHigh: " + scaledHigh.ToString() + " (FLOAT)\nengUnit: \"" + ranger.Sensor.AIN[1].ScaledUnits + "\" (STRING)";

                lvia2_24.SubItems[0].Text = "AIN2 (" + ranger.Sensor.AIN[1].ScaledUnits + ")";
                lvia2_24.ToolTipText = lvia2_24.ToolTipText + tooltipUnits;
            }

            // Add units to raw AIN2 field if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[1].RawUnits))
            {
                // The AIN2 raw range comes straight from the AIN2 raw endpoints.
                float rawLow = ranger.Sensor.AIN[1].RawLow;
                float rawHigh = ranger.Sensor.AIN[1].RawHigh;
                string tooltipUnits = "\nengLow: " + rawLow.ToString() + " (FLOAT)\nengHigh: " + rawHigh.ToString() + " (FLOAT)\nengUnit: \"" + ranger.Sensor.AIN[1].RawUnits + "\" (STRING)";
                lvia2_24a.SubItems[0].Text = "AIN2 Raw (" + ranger.Sensor.AIN[1].RawUnits + ")";
                lvia2_24a.ToolTipText = lvia2_24a.ToolTipText + tooltipUnits;
            }

            // Add units to AIN2 Totalizer field if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[1].FlowTotalUnits))
            {
                // Units on the AIN2 totals are appended to all three rows together, or to none
                // when the units are null or empty.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.AIN[1].FlowTotalUnits + "\" (STRING)";

                lvifa2ain20.SubItems[0].Text = "AIN2 Flow Total (" + ranger.Sensor.AIN[1].FlowTotalUnits + ")";
                lvifa2ain20.ToolTipText = lvifa2ain20.ToolTipText + tooltipUnits;

                lvifa2ain21.SubItems[0].Text = "AIN2 Flow This Period (" + ranger.Sensor.AIN[1].FlowTotalUnits + ")";
                lvifa2ain21.ToolTipText = lvifa2ain21.ToolTipText + tooltipUnits;

                lvifa2ain22.SubItems[0].Text = "AIN2 Flow Last Period (" + ranger.Sensor.AIN[1].FlowTotalUnits + ")";
                lvifa2ain22.ToolTipText = lvifa2ain22.ToolTipText + tooltipUnits;
            }

            // Add units fields if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[2].ScaledUnits))
            {
                // AIN3 repeats the AIN2 steps on index 2: divide the scale endpoints by specific
                // gravity and add the adjustment when scaling is on, otherwise use the raw
                // endpoints.
                float scaledLow = ranger.Sensor.AIN[2].ScalingEnabled ? (ranger.Sensor.AIN[2].ScaleLow / ranger.Sensor.AIN[2].SpecificGravity) + ranger.Sensor.AIN[2].ScaleAdjust : ranger.Sensor.AIN[2].RawLow;
                float scaledHigh = ranger.Sensor.AIN[2].ScalingEnabled ? (ranger.Sensor.AIN[2].ScaleHigh / ranger.Sensor.AIN[2].SpecificGravity) + ranger.Sensor.AIN[2].ScaleAdjust : ranger.Sensor.AIN[2].RawHigh;
                string tooltipUnits = "\nengLow: " + scaledLow.ToString() + " (FLOAT)\nengHigh: " + scaledHigh.ToString() + " (FLOAT)\nengUnit: \"" + ranger.Sensor.AIN[2].ScaledUnits + "\" (STRING)";

                lvia2_25.SubItems[0].Text = "AIN3 (" + ranger.Sensor.AIN[2].ScaledUnits + ")";
                lvia2_25.ToolTipText = lvia2_25.ToolTipText + tooltipUnits;
            }

            // Add units to raw AIN3 field if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[2].RawUnits))
            {
                // The AIN3 raw range and units apply only to the AIN3 raw row.
                float rawLow = ranger.Sensor.AIN[2].RawLow;
                float rawHigh = ranger.Sensor.AIN[2].RawHigh;
                string tooltipUnits = "\nengLow: " + rawLow.ToString() + " (FLOAT)\nengHigh: " + rawHigh.ToString() + " (FLOAT)\nengUnit: \"" + ranger.Sensor.AIN[2].RawUnits + "\" (STRING)";
                lvia2_25a.SubItems[0].Text = "AIN3 Raw (" + ranger.Sensor.AIN[2].RawUnits + ")";
                lvia2_25a.ToolTipText = lvia2_25a.ToolTipText + tooltipUnits;
            }

            // Add units to AIN3 Totalizer field if present
            if (!string.IsNullOrEmpty(ranger.Sensor.AIN[2].FlowTotalUnits))
            {
                // The AIN3 totalizer units are applied to its three flow rows in the same way as
                // AIN2's.
                string tooltipUnits = "\nengUnit: \"" + ranger.Sensor.AIN[2].FlowTotalUnits + "\" (STRING)";

                lvifa2ain30.SubItems[0].Text = "AIN3 Flow Total (" + ranger.Sensor.AIN[2].FlowTotalUnits + ")";
                lvifa2ain30.ToolTipText = lvifa2ain30.ToolTipText + tooltipUnits;

                lvifa2ain31.SubItems[0].Text = "AIN3 Flow This Period (" + ranger.Sensor.AIN[2].FlowTotalUnits + ")";
                lvifa2ain31.ToolTipText = lvifa2ain31.ToolTipText + tooltipUnits;

                lvifa2ain32.SubItems[0].Text = "AIN3 Flow Last Period (" + ranger.Sensor.AIN[2].FlowTotalUnits + ")";
                lvifa2ain32.ToolTipText = lvifa2ain32.ToolTipText + tooltipUnits;
            }

            // Alarm highlighting applies only on 3V hardware: a low or high alarm turns the PRESS1
            // value cell yellow, otherwise it is set white. On other hardware the cell keeps the
            // default colour of a newly created item.
            if (ranger.HWConfigIs3V)
            {
                if (ranger.Sensor.AIN[0].AlarmLowActive || ranger.Sensor.AIN[0].AlarmHighActive)
                {
                    lvi15.SubItems[1].BackColor = Color.Yellow;
                }
                else
                {
                    lvi15.SubItems[1].BackColor = Color.White;
                }
            }

            // clear list
            reportedMetricsItems.Clear();

            // The order of the Add calls is the display order. Battery, temperature, RSRP,
            // optional RSRQ and report count come first, then digital I/O, the first analog input,
            // expansion inputs and expansion-card metrics. Rows built but not added are simply
            // dropped when the method returns.
            reportedMetricsItems.Add(lvi0);
            reportedMetricsItems.Add(lvi1);
            reportedMetricsItems.Add(lvi2);
            // The RSRQ row is shown only if the modem supports RSRQ. Its value and colour are
            // computed either way.
            if (ranger.Modem.SupportsRSRQ)
            {
                reportedMetricsItems.Add(lvi3);
            }
            reportedMetricsItems.Add(lvi4);
            // This whole block is skipped on 3V hardware, so those units show no DIN1, DIN2 or
            // DOUT1 rows. For DIN1 and for DIN2, the flow flag picks either five flow rows or four
            // counter and frequency rows, never both.
            if (!ranger.HWConfigIs3V)
            {
                if (ranger.EdgeNode.DIN1FlowEnabled)
                {
                    reportedMetricsItems.Add(lvifcdin10);
                    reportedMetricsItems.Add(lvifcdin11);
                    reportedMetricsItems.Add(lvifcdin12);
                    reportedMetricsItems.Add(lvifcdin13);
                    reportedMetricsItems.Add(lvifcdin14);
                }
                else
                {
                    reportedMetricsItems.Add(lvi5);
                    reportedMetricsItems.Add(lvi6);
                    reportedMetricsItems.Add(lvi7);
                    reportedMetricsItems.Add(lvi8);
                }

                if (ranger.EdgeNode.DIN2FlowEnabled)
                {
                    reportedMetricsItems.Add(lvifcdin20);
                    reportedMetricsItems.Add(lvifcdin21);
                    reportedMetricsItems.Add(lvifcdin22);
                    reportedMetricsItems.Add(lvifcdin23);
                    reportedMetricsItems.Add(lvifcdin24);
                }
                else
                {
                    reportedMetricsItems.Add(lvi9);
                    reportedMetricsItems.Add(lvi10);
                    reportedMetricsItems.Add(lvi13);
                    reportedMetricsItems.Add(lvi12);
                }

                reportedMetricsItems.Add(lvi14);
            }
            // The first analog input's value and raw rows are added in every hardware
            // configuration.
            reportedMetricsItems.Add(lvi15);
            reportedMetricsItems.Add(lvi16);

            // 3V hardware shows minimum, maximum and average. Otherwise the AIN1 totalizer rows
            // appear only when AIN1 flow is enabled. Because of the else-if, 3V units ignore
            // AIN1FlowEnabled.
            if (ranger.HWConfigIs3V)
            {
                reportedMetricsItems.Add(lvi17);
                reportedMetricsItems.Add(lvi18);
                reportedMetricsItems.Add(lvi19);
            }
            else if (ranger.EdgeNode.AIN1FlowEnabled)
            {
                reportedMetricsItems.Add(lvi19a);
                reportedMetricsItems.Add(lvi19b);
                reportedMetricsItems.Add(lvi19c);
            }
            // DIN3 rows appear with an A2 card, a HART card or a DIN mount. The DIN3 flow flag
            // chooses between the five flow rows and the four counter and frequency rows.
            if (ranger.HWConfigHasA2Card || ranger.HWConfigHasHARTCard || ranger.HWConfigHasDINMount)
            {
                if (ranger.EdgeNode.DIN3FlowEnabled)
                {
                    reportedMetricsItems.Add(lvifa2din30);
                    reportedMetricsItems.Add(lvifa2din31);
                    reportedMetricsItems.Add(lvifa2din32);
                    reportedMetricsItems.Add(lvifa2din33);
                    reportedMetricsItems.Add(lvifa2din34);
                }
                else
                {
                    reportedMetricsItems.Add(lvi22);
                    reportedMetricsItems.Add(lvi24);
                    reportedMetricsItems.Add(lvi29);
                    reportedMetricsItems.Add(lvi30);
                }
            }
            // AIN2 and AIN3 need an A2 card or a DIN mount. Each input's totalizer rows sit right
            // after its own value and raw rows, so AIN2's totals come before AIN3.
            if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
            {
                reportedMetricsItems.Add(lvia2_24);
                reportedMetricsItems.Add(lvia2_24a);
                if (ranger.EdgeNode.AIN2FlowEnabled)
                {
                    reportedMetricsItems.Add(lvifa2ain20);
                    reportedMetricsItems.Add(lvifa2ain21);
                    reportedMetricsItems.Add(lvifa2ain22);
                }

                reportedMetricsItems.Add(lvia2_25);
                reportedMetricsItems.Add(lvia2_25a);
                if (ranger.EdgeNode.AIN3FlowEnabled)
                {
                    reportedMetricsItems.Add(lvifa2ain30);
                    reportedMetricsItems.Add(lvifa2ain31);
                    reportedMetricsItems.Add(lvifa2ain32);
                }
            }

            // Only one expansion source adds rows, tested in the order Modbus, HART, SDI-12, RTD.
            // A DIN-mount unit with Modbus support takes the Modbus branch even when other card
            // flags are set. A source whose Supported flag is false falls through to the next
            // test.
            if ((ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount) && ranger.Modbus.Supported)
            {
                // One row is added for each Modbus metric, in the order ranger.Modbus.Metrics
                // yields them.
                foreach (SFCore.Modbus.Metric metric in ranger.Modbus.Metrics)
                {
                    string tooltipUnits = string.Empty;
                    // The raw item path is the fallback label. If no map entry matches, the
                    // tooltip stays empty.
                    string alias = metric.opcItemPath;
                    // The map is scanned linearly for every metric, so the work grows with metrics
                    // times entries. The break keeps the first entry whose path matches when
                    // several share it.
                    foreach (SFCore.Modbus.MapEntry me in ranger.Modbus.MapEntries)
                    {
                        if (me.opcItemPath == metric.opcItemPath)
                        {
                            // SlaveID 3 and Name "Flow" give "Slave3/Flow". With engUnit "gpm" the
                            // label becomes "Slave3/Flow (gpm)", while the tooltip's Tag Name line
                            // keeps the unit-free alias because it was built first.
                            alias = string.Format("Slave{0}/", me.SlaveID) + me.Name;
                            tooltipUnits = "Tag Name: " + alias + "\nDatatype: " + me.SparkplugDatatypeString;
                            if (!string.IsNullOrEmpty(me.engUnit))
                            {
                                alias = alias + " (" + me.engUnit + ")";
                                tooltipUnits = tooltipUnits + "\nengUnit: \"" + me.engUnit + "\" (STRING)";
                            }

                            // The quality line is always last and is added only when a map entry
                            // matched.
                            tooltipUnits = tooltipUnits + "\nQuality: " + metric.qualityString;
                            break;
                        }
                    }

                    // The placeholder is overwritten at once by metric.value, which is shown as
                    // given with no numeric formatting.
                    ListViewItem lvi27 = new ListViewItem(new string[] { alias, "Unknown" });
                    lvi27.ToolTipText = tooltipUnits;
                    lvi27.UseItemStyleForSubItems = false;
                    lvi27.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
                    lvi27.SubItems[1].Text = metric.value;

                    // The colour depends on enum order: OK is white, values at or above
                    // TIMEOUT are red, and anything between them is yellow.
                    // Reordering the enum changes the colouring.
                    if (metric.status == SFCore.Modbus.REQUEST_STATUS.SUCCESS)
                    {
                        lvi27.SubItems[1].BackColor = Color.White;
                    }
                    else if (metric.status >= SFCore.Modbus.REQUEST_STATUS.TIMEOUT)
                    {
                        lvi27.SubItems[1].BackColor = Color.Red;
                    }
                    else
                    {
                        lvi27.SubItems[1].BackColor = Color.Yellow;
                    }

                    reportedMetricsItems.Add(lvi27);
                }
            }
            else if (ranger.HWConfigHasHARTCard && ranger.HART.Supported)
            {
                // All 16 HART slots are scanned by index. A slot adds rows only when it holds a
                // device object and DeviceIsActive reports it active. The null check comes first,
                // so DeviceIsActive is reached only for filled slots, and Devices must have at
                // least 16 entries.
                for (int cs = 0; cs < 16; ++cs)
                {
                    if (ranger.HART.Devices[cs] != null && ranger.HART.DeviceIsActive(cs))
                    {
                        foreach (SFCore.HART.Metric h in ranger.HART.Devices[cs].Metrics)
                        {
                            // Slot 2 and metric name "PV" give "HART2/PV", and units "psi" turn
                            // the label into "HART2/PV (psi)". With no map lookup, every HART
                            // tooltip has tag name, datatype and quality lines.
                            string alias = string.Format("HART{0}/", cs) + h.name;
                            string tooltipUnits = "Tag Name: " + alias + "\nDatatype: " + h.SparkplugDatatypeString;
                            if (!string.IsNullOrEmpty(h.units))
                            {
                                alias = alias + " (" + h.units + ")";
                                tooltipUnits = tooltipUnits + "\nengUnit: \"" + h.units + "\" (STRING)";
                            }

                            tooltipUnits = tooltipUnits + "\nQuality: " + h.qualityString;

                            ListViewItem lvi31 = new ListViewItem(new string[] { alias, "Unknown" });
                            lvi31.ToolTipText = tooltipUnits;
                            lvi31.UseItemStyleForSubItems = false;
                            lvi31.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
                            lvi31.SubItems[1].Text = h.value;

                            // HART cells use only two colours: white for success and red for any
                            // other status, with no yellow middle band.
                            if (h.status == SFCore.HART.REQUEST_STATUS.SUCCESS)
                            {
                                lvi31.SubItems[1].BackColor = Color.White;
                            }
                            else
                            {
                                lvi31.SubItems[1].BackColor = Color.Red;
                            }

                            reportedMetricsItems.Add(lvi31);
                        }
                    }
                }
            }
            else if (ranger.HWConfigHasSDI12Card && ranger.SDI12.Supported)
            {
                // One row is added for each SDI-12 metric, in the order the metrics collection
                // yields them.
                foreach (SFCore.SDI12.Metric m in ranger.SDI12.Metrics)
                {
                    string tooltipUnits = string.Empty;
                    // The metric name is the fallback label. The tooltip stays empty when no map
                    // entry has the same name.
                    string alias = m.name;
                    foreach (SFCore.SDI12.MapEntry me in ranger.SDI12.MapEntries)
                    {
                        // Entries are matched by exact name, and the break keeps the first match.
                        if (m.name == me.Name)
                        {
                            // SensorAddress 0 and Name "Level" give the alias "Sensor0/Level".
                            alias = string.Format("Sensor{0}/", me.SensorAddress) + me.Name;
                            // An entry with an empty Name matches only a metric whose name is also
                            // empty. Its alias then gets the command and data number, joined by a
                            // comma, after the sensor prefix.
                            if (string.Empty == me.Name)
                            {
                                alias = alias + me.Command.ToString() + "," + me.DataNumber.ToString();
                            }

                            // SDI-12 tooltips always report the datatype as FLOAT, whatever the
                            // entry holds.
                            tooltipUnits = "Tag Name: " + alias + "\nDatatype: FLOAT";
                            if (!string.IsNullOrEmpty(me.engUnit))
                            {
                                alias = alias + " (" + me.engUnit + ")";
                                tooltipUnits = tooltipUnits + "\nengUnit: \"" + me.engUnit + "\" (STRING)";
                            }

                            tooltipUnits = tooltipUnits + "\nQuality: " + m.qualityString;
                            break;
                        }
                    }

                    // As with Modbus, the value text is taken as given and the placeholder never
                    // survives.
                    ListViewItem lvis = new ListViewItem(new string[] { alias, "Unknown" });
                    lvis.ToolTipText = tooltipUnits;
                    lvis.UseItemStyleForSubItems = false;
                    lvis.SubItems[1].Font = new Font("Segoe UI Semibold", (float)9.0, FontStyle.Bold);
                    lvis.SubItems[1].Text = m.value;

                    // As with Modbus, OK is white, codes at or above TIMEOUT are red,
                    // and codes in between are yellow, which relies on enum order.
                    if (m.status == SFCore.SDI12.REQUEST_STATUS.SUCCESS)
                    {
                        lvis.SubItems[1].BackColor = Color.White;
                    }
                    else if (m.status >= SFCore.SDI12.REQUEST_STATUS.TIMEOUT)
                    {
                        lvis.SubItems[1].BackColor = Color.Red;
                    }
                    else
                    {
                        lvis.SubItems[1].BackColor = Color.Yellow;
                    }

                    reportedMetricsItems.Add(lvis);
                }
            }
            else if (ranger.HWConfigHasRTDCard && ranger.RTD.Supported)
            {
                // quality.... green = 192 (0xC0), yellow = -2147483644 (0x80C00004), red = -2147483126 (0x80C0020A)...

                lvirtd1.ToolTipText = lvirtd1.ToolTipText + "\nQuality: " + ranger.RTD.TemperatureQualityString_degC;
                // The cell colour comes from the raw quality code cast to int. Exactly 192 gives
                // white, exactly -2147483126 gives red, and every other code gives yellow. The °F
                // row repeats the same test with its own quality value.
                if ((int)ranger.RTD.TemperatureQuality_degC == 192) lvirtd1.SubItems[1].BackColor = Color.White;
                else if ((int)ranger.RTD.TemperatureQuality_degC == -2147483126) lvirtd1.SubItems[1].BackColor = Color.Red;
                else lvirtd1.SubItems[1].BackColor = Color.Yellow;
                reportedMetricsItems.Add(lvirtd1);

                lvirtd2.ToolTipText = lvirtd2.ToolTipText + "\nQuality: " + ranger.RTD.TemperatureQualityString_degF;
                if ((int)ranger.RTD.TemperatureQuality_degF == 192) lvirtd2.SubItems[1].BackColor = Color.White;
                else if ((int)ranger.RTD.TemperatureQuality_degF == -2147483126) lvirtd2.SubItems[1].BackColor = Color.Red;
                else lvirtd2.SubItems[1].BackColor = Color.Yellow;
                reportedMetricsItems.Add(lvirtd2);

                // The RTD fault row gets no quality line and keeps its default cell colour.
                reportedMetricsItems.Add(lvirtd3);
            }

            // BeginUpdate holds off redrawing until the matching EndUpdate at the end, so resizing
            // and repainting happen once.
            reportedMetrics.BeginUpdate();
            // When the list shrinks, the view may be scrolled to a row that will no longer exist.
            // With VirtualListSize 40 and a new count of 30, diff is 10: a top index of 8 gives
            // -2, so the view jumps to row 0, while 25 gives 15 and the scroll is left alone.
            // Equal or larger counts skip this block.
            if (reportedMetricsItems.Count < reportedMetrics.VirtualListSize)
            {
                // prevent exception on the switch between local/remote.. there may be more items listed than we actually have
                try
                {
                    if (reportedMetrics.TopItem != null)
                    {
                        int diff = reportedMetrics.VirtualListSize - reportedMetricsItems.Count;
                        if ((reportedMetrics.TopItem.Index - diff) <= 0) reportedMetrics.EnsureVisible(0);
                    }
                }
                catch
                {
                    // Any exception from reading TopItem or scrolling is caught here, and the view
                    // is sent to the first row instead.
                    reportedMetrics.EnsureVisible(0);
                }
            }
            // The virtual size must equal reportedMetricsItems.Count so that every row index the
            // view asks for exists in the list that was just rebuilt.
            reportedMetrics.VirtualListSize = reportedMetricsItems.Count;
            // Column auto-sizing is skipped while the form is minimized and runs again on the next
            // call after it is restored.
            if (WindowState != FormWindowState.Minimized)
            {
                // Columns are sized to content first and then to header size. The header pass runs
                // last, so its widths are the ones left in place.
                reportedMetrics.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                reportedMetrics.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            // Invalidate forces a repaint, so rows whose count did not change still show the new
            // values and colours.
            reportedMetrics.Invalidate();
            reportedMetrics.EndUpdate();
        }
    }
}
