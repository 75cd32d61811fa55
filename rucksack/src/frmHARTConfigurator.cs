using System;
using System.Drawing;
using System.Windows.Forms;
using SFCore;
using System.Threading.Tasks;

namespace rucksack
{
  /// <summary>
  /// Dialog for HART work on a connected Ranger: sensor power override, a scan of a range of
  /// polling addresses that lists the devices found, and a change of a device's polling address.
  /// </summary>
  public class frmHARTConfigurator : Form
  {
    /// <summary>
    /// Used to refresh the power display, so all refreshes go through the parent's FillSensorPower.
    /// </summary>
    private frmMain          parent;
    private frmBusyWait      busyWait;
    private Ranger           ranger;
    private System.Windows.Forms.Timer timeoutTimer;
    private Label            lblSensorPowerControl;
    private Panel            SensorPowerLED;
    private Label            SensorPowerStatus;
    protected internal Label lblSensorPowerWarning;
    private CheckBox         chkExternalPower;
    private Button           btnOverrideSensorPowerControl;
    private Button           btnCancelSensorPowerOverride;
    private Panel            hartCommandsPanel;
    protected internal Label lblScanPollingAddresses;
    private Label            lblStartAddress;
    private TextBox          tbStartAddress;
    private Label            lblEndAddress;
    private TextBox          tbEndAddress;
    private Button           btnScan;
    protected internal Label lblScanStatus;
    private Label            lblScanInfo;
    protected internal Label lblChangePollingAddress;
    private Label            lblFromAddress;
    private TextBox          tbFromAddress;
    private Label            lblToAddress;
    private TextBox          tbToAddress;
    private Button           btnChangeAddress;
    protected internal Label lblChangeAddressStatus;
    private GroupBox         scannedDevicesBox;
    private ListView         lviScannedDevices;
    private ColumnHeader     PollingAddress;
    private ColumnHeader     DeviceStatus;

    /// <summary>
    /// The addresses of the last scan from this window; -1 until one has run. Addresses outside
    /// it are shown blank unless a device is known there.
    /// </summary>
    private int scannedFrom = -1;
    private int scannedTo = -1;
    /// <summary>
    /// True while a scan runs, so DeviceScanned events move the progress bar.
    /// </summary>
    private bool scanning = false;
    private byte scanStart;
    private byte scanEnd;

    public frmHARTConfigurator(Ranger ranger, frmMain parent)
    {
      this.InitializeComponent();
      Skin.ApplySkin(this);

      this.ranger = ranger;
      this.parent = parent;

      ControlExtensions.DoubleBuffered(this.lviScannedDevices, true);

      this.tbStartAddress.Text = "0";
      this.tbEndAddress.Text = HART.MAX_HART_ID.ToString();
      this.tbFromAddress.Text = "0";
      this.tbToAddress.Text = "1";

      this.FillScannedDevices();

      // Ticks every 1000 ms so the override countdown and power state stay current while the form
      // is open.
      this.timeoutTimer = new System.Windows.Forms.Timer();
      this.timeoutTimer.Interval = 1000;
      this.timeoutTimer.Tick += new EventHandler(timeoutTimer_Tick);
      this.timeoutTimer.Start();

      this.FillSensorPower();

      // Removed again in FormClosing.
      this.ranger.HART.DeviceScanned += new EventHandler<HARTDeviceEventArgs>(this.DeviceScanned);
    }

    private void timeoutTimer_Tick(object sender, EventArgs e)
    {
      this.Invoke(new VoidDelegate(this.parent.FillSensorPower));
    }

    // FORM SENSOR POWER SECTION
    public void FillSensorPower()
    {
      // The parent keeps its reference after this window is closed.
      if (this.IsDisposed)
      {
        return;
      }

      if (this.chkExternalPower.Checked)
      {
        this.SensorPowerLED.BackColor = Color.LimeGreen;
        this.SensorPowerStatus.Text = "ON - External Power";
        this.lblSensorPowerWarning.Visible = false;

        this.btnOverrideSensorPowerControl.Enabled = false;
        this.btnCancelSensorPowerOverride.Enabled = false;
        this.hartCommandsPanel.Enabled = true;
      }
      else if (this.ranger.Sensor.SensorPowerOverrideOn)
      {
        this.SensorPowerLED.BackColor = Color.LimeGreen;
        // Only whole seconds since the last sync are subtracted.
        TimeSpan remain = this.ranger.Sensor.SensorPowerOverrideTimeout - new TimeSpan(0, 0, (int)(DateTime.Now - this.ranger.Sensor.SensorPowerOverrideTimeoutLastSynced).TotalSeconds);
        this.SensorPowerStatus.Text = "ON - " + this.ranger.Sensor.SensorVoltage.ToString() + " VDC  (Override ON for " + Ranger.FormatTimeSpan(remain) + ")";
        this.lblSensorPowerWarning.Visible = false;

        this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Extend by 5:00";
        this.btnOverrideSensorPowerControl.Enabled = (remain.TotalMinutes < 55.0);
        this.btnCancelSensorPowerOverride.Enabled = true;
        this.hartCommandsPanel.Enabled = true;
      }
      else if (this.ranger.Sensor.SensorPowerOn)
      {
        this.SensorPowerLED.BackColor = Color.LimeGreen;
        this.SensorPowerStatus.Text = "ON - " + this.ranger.Sensor.SensorVoltage.ToString() + " VDC";
        this.lblSensorPowerWarning.Visible = false;

        this.btnOverrideSensorPowerControl.Enabled = false;
        this.btnCancelSensorPowerOverride.Enabled = false;
        this.hartCommandsPanel.Enabled = true;
      }
      else
      {
        this.SensorPowerLED.BackColor = SystemColors.Control;
        this.SensorPowerStatus.Text = "OFF";
        this.lblSensorPowerWarning.Visible = true;

        this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Turn ON for 5:00";
        this.btnOverrideSensorPowerControl.Enabled = true;
        this.btnCancelSensorPowerOverride.Enabled = false;
        this.hartCommandsPanel.Enabled = false;
      }
    }

    private void btnOverrideSensorPowerControl_Click(object sender, EventArgs e)
    {
      if (this.ranger.IsConnected)
      {
        this.SetSensorPowerTask(true);
      }
    }

    private void btnCancelSensorPowerOverride_Click(object sender, EventArgs e)
    {
      if (this.ranger.IsConnected)
      {
        this.SetSensorPowerTask(false);
      }
    }

    private Task<CommandStatus> SetSensorPowerTask(Boolean on)
    {
      return Task.Factory.StartNew(() =>
      {
        if (this.ranger.IsConnected)
        {
          this.ranger.WakeAndResetConsole();
          CommandStatus status = this.ranger.Sensor.SensorPowerControl(on);
          this.parent.Invoke(new VoidDelegate(this.parent.FillSensorPower));
          return status;
        }
        else
        {
          return CommandStatus.NotConnected;
        }
      });
    }

    private void chkExternalPower_CheckedChanged(object sender, EventArgs e)
    {
      // With external power the override is not needed, so an active one is turned off.
      if (this.chkExternalPower.Checked && this.ranger.Sensor.SensorPowerOverrideOn)
      {
        this.SetSensorPowerTask(false);
      }
      this.parent.FillSensorPower();
    }
    // END FORM SENSOR POWER SECTION

    private void updateStatus(Label statusLabel, Color color, String msg)
    {
      statusLabel.ForeColor = color;
      statusLabel.Text = msg;
    }

    /// <summary>
    /// Accepts a polling address 0..15 written in decimal.
    /// </summary>
    private bool addressIsValid(String text, out byte addr)
    {
      return Byte.TryParse(text.Trim(), out addr) && addr <= HART.MAX_HART_ID;
    }

    /// <summary>
    /// Marks a non-empty address box red when it does not hold a valid address.
    /// </summary>
    private void checkAddress(TextBox tb)
    {
      byte addr;
      tb.BackColor = (String.IsNullOrEmpty(tb.Text.Trim()) || this.addressIsValid(tb.Text, out addr)) ? Color.White : Color.Red;
    }

    // Discovered Devices
    private void FillScannedDevices()
    {
      for (int pa = 0; pa < HART.NUM_HART_DEVICES; ++pa)
      {
        ListViewItem.ListViewSubItem status = this.lviScannedDevices.Items[pa].SubItems[1];
        if (this.ranger.HART.ScannedDeviceWasDiscovered(pa))
        {
          status.Text = "Discovered";
          status.ForeColor = Color.Green;
        }
        else if (pa >= this.scannedFrom && pa <= this.scannedTo)
        {
          status.Text = "Not Found";
          status.ForeColor = SystemColors.WindowText;
        }
        else
        {
          status.Text = "";
          status.ForeColor = SystemColors.WindowText;
        }
      }
    }

    /// <summary>
    /// Raised on the console's thread for each address the scan or an address change reports.
    /// </summary>
    private void DeviceScanned(object sender, HARTDeviceEventArgs e)
    {
      this.Invoke(new ByteDelegate(this.handleDeviceScanned), e.PollingAddress);
    }

    private void handleDeviceScanned(byte addr)
    {
      this.FillScannedDevices();
      if (this.scanning && this.busyWait != null)
      {
        // For example, address 7 of a 0..15 scan shows 50%.
        this.busyWait.DisplayProgress((addr - this.scanStart + 1) * 100 / (this.scanEnd - this.scanStart + 1));
      }
    }

    private void lviScannedDevices_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Picking a discovered device makes it the one whose address is changed.
      if (this.lviScannedDevices.SelectedIndices.Count == 1 && this.ranger.HART.ScannedDeviceWasDiscovered(this.lviScannedDevices.SelectedIndices[0]))
      {
        this.tbFromAddress.Text = this.lviScannedDevices.SelectedIndices[0].ToString();
      }
    }

    // Scan Polling Addresses
    private void btnScan_Click(object sender, EventArgs e)
    {
      if (this.ranger.IsConnected)
      {
        if (this.hartCommandsPanel.Enabled)
        {
          updateStatus(this.lblScanStatus, SystemColors.WindowText, "");
          byte start, end;
          if (this.addressIsValid(this.tbStartAddress.Text, out start) && this.addressIsValid(this.tbEndAddress.Text, out end) && start <= end)
          {
            busyWait = new frmBusyWait(this.ranger);
            this.HARTScanTask(start, end);
            this.busyWait.ShowDialog(this);
          }
          else
          {
            updateStatus(this.lblScanStatus, Color.Red, "Invalid Address Range");
          }
        }
      }
    }

    private Task<CommandStatus> HARTScanTask(byte start, byte end)
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status;
        if (this.ranger.IsConnected)
        {
          do
          {
            this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
            status = ranger.WakeAndResetConsole();

            if (CommandStatus.Succeeded == status)
            {
              this.scanStart = start;
              this.scanEnd = end;
              this.scannedFrom = start;
              this.scannedTo = end;
              this.Invoke(new IntDelegate(busyWait.DisplayProgress), 0);
              this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Scanning HART Polling Addresses " + start.ToString() + " to " + end.ToString());
              this.scanning = true;
              status = ranger.HART.ScanPollingAddresses(start, end);
              this.scanning = false;
              this.Invoke(new VoidDelegate(this.FillScannedDevices));
            }
          } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

          if (CommandStatus.Succeeded == status)
          {
            int found = ranger.HART.ScannedDevicesDiscovered;
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblScanStatus, (found > 0) ? Color.Green : SystemColors.WindowText, found.ToString() + ((found == 1) ? " Device Discovered" : " Devices Discovered"));
          }
          else
          {
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblScanStatus, Color.Red, "Scan Failed");
          }
        }
        else
        {
          status = CommandStatus.NotConnected;
        }
        return status;
      });
    }

    private void tbScanAddress_TextChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblScanStatus, SystemColors.WindowText, "");
      this.checkAddress((TextBox)sender);
      byte start, end;
      this.btnScan.Enabled = this.addressIsValid(this.tbStartAddress.Text, out start)
                             && this.addressIsValid(this.tbEndAddress.Text, out end)
                             && start <= end;
    }

    // Change Polling Address
    private void btnChangeAddress_Click(object sender, EventArgs e)
    {
      if (this.ranger.IsConnected)
      {
        if (this.hartCommandsPanel.Enabled)
        {
          updateStatus(this.lblChangeAddressStatus, SystemColors.WindowText, "");
          byte fromAddr, toAddr;
          if (this.addressIsValid(this.tbFromAddress.Text, out fromAddr) && this.addressIsValid(this.tbToAddress.Text, out toAddr))
          {
            if (fromAddr == toAddr)
            {
              updateStatus(this.lblChangeAddressStatus, Color.Red, "Identical Addresses");
              return;
            }
            // A device found at the new address in the last scan would share it.
            if (this.ranger.HART.ScannedDeviceWasDiscovered(toAddr) && !this.ShowDuplicateAddrWarning(toAddr))
            {
              updateStatus(this.lblChangeAddressStatus, SystemColors.WindowText, "Change Address Cancelled");
              return;
            }

            busyWait = new frmBusyWait(this.ranger);
            this.HARTChangeAddressTask(fromAddr, toAddr);
            this.busyWait.ShowDialog(this);
          }
          else
          {
            updateStatus(this.lblChangeAddressStatus, Color.Red, "Invalid Address");
          }
        }
      }
    }

    private Task<CommandStatus> HARTChangeAddressTask(byte fromAddress, byte toAddress)
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status;
        if (this.ranger.IsConnected)
        {
          do
          {
            this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
            status = ranger.WakeAndResetConsole();

            if (CommandStatus.Succeeded == status)
            {
              this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Changing HART Polling Address from " + fromAddress.ToString() + " to " + toAddress.ToString());
              status = ranger.HART.ChangePollingAddress(fromAddress, toAddress);
            }
          } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

          this.Invoke(new VoidDelegate(this.FillScannedDevices));
          if (CommandStatus.Succeeded == status)
          {
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblChangeAddressStatus, Color.Green, "Address Changed");
          }
          else
          {
            // The device ends the command as an exception when nothing answers at the old
            // address, and the parser has then cleared that address.
            String errorMessage = (CommandStatus.Exception == status && !ranger.HART.ScannedDeviceWasDiscovered(fromAddress)) ? "'From' Device Unavailable" : "Change Address Failed";
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblChangeAddressStatus, Color.Red, errorMessage);
          }
        }
        else
        {
          status = CommandStatus.NotConnected;
        }
        return status;
      });
    }

    /// <summary>
    /// Returns true only when the user picks Yes.
    /// </summary>
    private bool ShowDuplicateAddrWarning(byte addr)
    {
      frmDialog dlg = new frmDialog(
        "A device was discovered at polling address " + addr.ToString() + " in the last scan. There will be multiple devices with this address."
        + "\r\n\nDo you want to continue?",
        "Duplicate Address",
        MessageBoxButtons.YesNo,
        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

      return (DialogResult.Yes == dlg.ShowDialog(this));
    }

    private void tbChangeAddress_TextChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblChangeAddressStatus, SystemColors.WindowText, "");
      this.checkAddress((TextBox)sender);
      byte fromAddr, toAddr;
      this.btnChangeAddress.Enabled = this.addressIsValid(this.tbFromAddress.Text, out fromAddr)
                                      && this.addressIsValid(this.tbToAddress.Text, out toAddr)
                                      && fromAddr != toAddr;
    }

    private void frmHARTConfigurator_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The timer is stopped first so no tick tries to Invoke on a closing form.
      this.timeoutTimer.Stop();
      this.ranger.HART.DeviceScanned -= new EventHandler<HARTDeviceEventArgs>(this.DeviceScanned);
      // Only an active override is switched off; normal power control is left alone.
      if (this.ranger.IsConnected)
      {
        if (this.ranger.Sensor.SensorPowerOverrideOn) { this.ranger.Sensor.SensorPowerControl(false); }
      }
    }

    private void frmHARTConfigurator_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is set, so the form sees this shortcut even when a child control has focus.
      if (Keys.Control == e.Modifiers && Keys.T == e.KeyCode)
      {
        this.parent.ShowTerminal();
      }
    }

    /// <summary>
    /// Control.Invoke needs a concrete delegate type, so each Invoke call shape has one declared
    /// here.
    /// </summary>
    private delegate void VoidDelegate();
    private delegate void StringDelegate(String s);
    private delegate void IntDelegate(int i);
    private delegate void ByteDelegate(byte b);
    private delegate void LabelColorStringDelegate(Label l, Color c, String s);
    private delegate Boolean TaskDoneDelegate(CommandStatus status);

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.lblSensorPowerControl = new System.Windows.Forms.Label();
      this.SensorPowerLED = new System.Windows.Forms.Panel();
      this.SensorPowerStatus = new System.Windows.Forms.Label();
      this.lblSensorPowerWarning = new System.Windows.Forms.Label();
      this.chkExternalPower = new System.Windows.Forms.CheckBox();
      this.btnOverrideSensorPowerControl = new System.Windows.Forms.Button();
      this.btnCancelSensorPowerOverride = new System.Windows.Forms.Button();
      this.hartCommandsPanel = new System.Windows.Forms.Panel();
      this.lblScanPollingAddresses = new System.Windows.Forms.Label();
      this.lblStartAddress = new System.Windows.Forms.Label();
      this.tbStartAddress = new System.Windows.Forms.TextBox();
      this.lblEndAddress = new System.Windows.Forms.Label();
      this.tbEndAddress = new System.Windows.Forms.TextBox();
      this.btnScan = new System.Windows.Forms.Button();
      this.lblScanStatus = new System.Windows.Forms.Label();
      this.lblScanInfo = new System.Windows.Forms.Label();
      this.lblChangePollingAddress = new System.Windows.Forms.Label();
      this.lblFromAddress = new System.Windows.Forms.Label();
      this.tbFromAddress = new System.Windows.Forms.TextBox();
      this.lblToAddress = new System.Windows.Forms.Label();
      this.tbToAddress = new System.Windows.Forms.TextBox();
      this.btnChangeAddress = new System.Windows.Forms.Button();
      this.lblChangeAddressStatus = new System.Windows.Forms.Label();
      this.scannedDevicesBox = new System.Windows.Forms.GroupBox();
      this.lviScannedDevices = new System.Windows.Forms.ListView();
      this.PollingAddress = new System.Windows.Forms.ColumnHeader();
      this.DeviceStatus = new System.Windows.Forms.ColumnHeader();
      this.scannedDevicesBox.SuspendLayout();
      this.hartCommandsPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblSensorPowerControl
      // 
      this.lblSensorPowerControl.AutoSize = true;
      this.lblSensorPowerControl.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSensorPowerControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblSensorPowerControl.Location = new System.Drawing.Point(6, 6);
      this.lblSensorPowerControl.Margin = new System.Windows.Forms.Padding(3);
      this.lblSensorPowerControl.Name = "lblSensorPowerControl";
      this.lblSensorPowerControl.Size = new System.Drawing.Size(140, 17);
      this.lblSensorPowerControl.TabIndex = 116;
      this.lblSensorPowerControl.Text = "Sensor Power Control";
      // 
      // SensorPowerLED
      // 
      this.SensorPowerLED.BackColor = System.Drawing.SystemColors.Control;
      this.SensorPowerLED.ForeColor = System.Drawing.Color.White;
      this.SensorPowerLED.Location = new System.Drawing.Point(147, 10);
      this.SensorPowerLED.Name = "SensorPowerLED";
      this.SensorPowerLED.Size = new System.Drawing.Size(12, 12);
      this.SensorPowerLED.TabIndex = 115;
      // 
      // SensorPowerStatus
      // 
      this.SensorPowerStatus.AutoSize = true;
      this.SensorPowerStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.SensorPowerStatus.ForeColor = System.Drawing.Color.Black;
      this.SensorPowerStatus.Location = new System.Drawing.Point(161, 8);
      this.SensorPowerStatus.Name = "SensorPowerStatus";
      this.SensorPowerStatus.Size = new System.Drawing.Size(0, 15);
      this.SensorPowerStatus.TabIndex = 126;
      // 
      // lblSensorPowerWarning
      // 
      this.lblSensorPowerWarning.AutoSize = true;
      this.lblSensorPowerWarning.BackColor = System.Drawing.Color.White;
      this.lblSensorPowerWarning.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSensorPowerWarning.ForeColor = System.Drawing.Color.Red;
      this.lblSensorPowerWarning.Location = new System.Drawing.Point(192, 8);
      this.lblSensorPowerWarning.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.lblSensorPowerWarning.Name = "lblSensorPowerWarning";
      this.lblSensorPowerWarning.Size = new System.Drawing.Size(159, 15);
      this.lblSensorPowerWarning.TabIndex = 136;
      this.lblSensorPowerWarning.Text = "Sensor must be powered ON";
      this.lblSensorPowerWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblSensorPowerWarning.Visible = false;
      // 
      // chkExternalPower
      // 
      this.chkExternalPower.AutoSize = true;
      this.chkExternalPower.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.chkExternalPower.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkExternalPower.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.chkExternalPower.Location = new System.Drawing.Point(191, 26);
      this.chkExternalPower.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.chkExternalPower.Name = "chkExternalPower";
      this.chkExternalPower.Size = new System.Drawing.Size(176, 19);
      this.chkExternalPower.TabIndex = 0;
      this.chkExternalPower.Text = "Sensor is powered externally";
      this.chkExternalPower.CheckedChanged += new System.EventHandler(this.chkExternalPower_CheckedChanged);
      // 
      // btnOverrideSensorPowerControl
      // 
      this.btnOverrideSensorPowerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnOverrideSensorPowerControl.FlatAppearance.BorderSize = 0;
      this.btnOverrideSensorPowerControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnOverrideSensorPowerControl.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnOverrideSensorPowerControl.ForeColor = System.Drawing.Color.White;
      this.btnOverrideSensorPowerControl.Location = new System.Drawing.Point(16, 48);
      this.btnOverrideSensorPowerControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnOverrideSensorPowerControl.Name = "btnOverrideSensorPowerControl";
      this.btnOverrideSensorPowerControl.Size = new System.Drawing.Size(281, 25);
      this.btnOverrideSensorPowerControl.TabIndex = 1;
      this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Turn ON for 5:00";
      this.btnOverrideSensorPowerControl.UseVisualStyleBackColor = false;
      this.btnOverrideSensorPowerControl.Click += new System.EventHandler(this.btnOverrideSensorPowerControl_Click);
      // 
      // btnCancelSensorPowerOverride
      // 
      this.btnCancelSensorPowerOverride.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnCancelSensorPowerOverride.Enabled = false;
      this.btnCancelSensorPowerOverride.FlatAppearance.BorderSize = 0;
      this.btnCancelSensorPowerOverride.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCancelSensorPowerOverride.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCancelSensorPowerOverride.ForeColor = System.Drawing.Color.White;
      this.btnCancelSensorPowerOverride.Location = new System.Drawing.Point(299, 48);
      this.btnCancelSensorPowerOverride.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnCancelSensorPowerOverride.Name = "btnCancelSensorPowerOverride";
      this.btnCancelSensorPowerOverride.Size = new System.Drawing.Size(67, 25);
      this.btnCancelSensorPowerOverride.TabIndex = 2;
      this.btnCancelSensorPowerOverride.Text = "Cancel";
      this.btnCancelSensorPowerOverride.UseVisualStyleBackColor = false;
      this.btnCancelSensorPowerOverride.Click += new System.EventHandler(this.btnCancelSensorPowerOverride_Click);
      // 
      // lblScanPollingAddresses
      // 
      this.lblScanPollingAddresses.AutoSize = true;
      this.lblScanPollingAddresses.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblScanPollingAddresses.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblScanPollingAddresses.Location = new System.Drawing.Point(3, 3);
      this.lblScanPollingAddresses.Margin = new System.Windows.Forms.Padding(3);
      this.lblScanPollingAddresses.Name = "lblScanPollingAddresses";
      this.lblScanPollingAddresses.Size = new System.Drawing.Size(152, 17);
      this.lblScanPollingAddresses.TabIndex = 120;
      this.lblScanPollingAddresses.Text = "Scan Polling Addresses";
      // 
      // lblStartAddress
      // 
      this.lblStartAddress.AutoSize = true;
      this.lblStartAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStartAddress.ForeColor = System.Drawing.Color.Black;
      this.lblStartAddress.Location = new System.Drawing.Point(13, 30);
      this.lblStartAddress.Name = "lblStartAddress";
      this.lblStartAddress.Size = new System.Drawing.Size(35, 15);
      this.lblStartAddress.TabIndex = 121;
      this.lblStartAddress.Text = "From";
      // 
      // tbStartAddress
      // 
      this.tbStartAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbStartAddress.Location = new System.Drawing.Point(54, 26);
      this.tbStartAddress.Name = "tbStartAddress";
      this.tbStartAddress.Size = new System.Drawing.Size(33, 23);
      this.tbStartAddress.TabIndex = 0;
      this.tbStartAddress.TextChanged += new System.EventHandler(this.tbScanAddress_TextChanged);
      // 
      // lblEndAddress
      // 
      this.lblEndAddress.AutoSize = true;
      this.lblEndAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEndAddress.ForeColor = System.Drawing.Color.Black;
      this.lblEndAddress.Location = new System.Drawing.Point(99, 30);
      this.lblEndAddress.Name = "lblEndAddress";
      this.lblEndAddress.Size = new System.Drawing.Size(19, 15);
      this.lblEndAddress.TabIndex = 122;
      this.lblEndAddress.Text = "To";
      // 
      // tbEndAddress
      // 
      this.tbEndAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbEndAddress.Location = new System.Drawing.Point(124, 26);
      this.tbEndAddress.Name = "tbEndAddress";
      this.tbEndAddress.Size = new System.Drawing.Size(33, 23);
      this.tbEndAddress.TabIndex = 1;
      this.tbEndAddress.TextChanged += new System.EventHandler(this.tbScanAddress_TextChanged);
      // 
      // btnScan
      // 
      this.btnScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnScan.FlatAppearance.BorderSize = 0;
      this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnScan.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnScan.ForeColor = System.Drawing.Color.White;
      this.btnScan.Location = new System.Drawing.Point(13, 56);
      this.btnScan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnScan.Name = "btnScan";
      this.btnScan.Size = new System.Drawing.Size(161, 25);
      this.btnScan.TabIndex = 2;
      this.btnScan.Text = "Scan";
      this.btnScan.UseVisualStyleBackColor = false;
      this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
      // 
      // lblScanStatus
      // 
      this.lblScanStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblScanStatus.ForeColor = System.Drawing.Color.Black;
      this.lblScanStatus.Location = new System.Drawing.Point(13, 85);
      this.lblScanStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblScanStatus.Name = "lblScanStatus";
      this.lblScanStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblScanStatus.Size = new System.Drawing.Size(161, 15);
      this.lblScanStatus.TabIndex = 123;
      this.lblScanStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblScanInfo
      // 
      this.lblScanInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblScanInfo.ForeColor = System.Drawing.Color.Black;
      this.lblScanInfo.Location = new System.Drawing.Point(13, 106);
      this.lblScanInfo.Name = "lblScanInfo";
      this.lblScanInfo.Size = new System.Drawing.Size(161, 29);
      this.lblScanInfo.TabIndex = 124;
      this.lblScanInfo.Text = "Scanning takes up to a second per polling address.";
      // 
      // lblChangePollingAddress
      // 
      this.lblChangePollingAddress.AutoSize = true;
      this.lblChangePollingAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblChangePollingAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblChangePollingAddress.Location = new System.Drawing.Point(3, 158);
      this.lblChangePollingAddress.Margin = new System.Windows.Forms.Padding(3);
      this.lblChangePollingAddress.Name = "lblChangePollingAddress";
      this.lblChangePollingAddress.Size = new System.Drawing.Size(155, 17);
      this.lblChangePollingAddress.TabIndex = 125;
      this.lblChangePollingAddress.Text = "Change Polling Address";
      // 
      // lblFromAddress
      // 
      this.lblFromAddress.AutoSize = true;
      this.lblFromAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFromAddress.ForeColor = System.Drawing.Color.Black;
      this.lblFromAddress.Location = new System.Drawing.Point(13, 185);
      this.lblFromAddress.Name = "lblFromAddress";
      this.lblFromAddress.Size = new System.Drawing.Size(35, 15);
      this.lblFromAddress.TabIndex = 126;
      this.lblFromAddress.Text = "From";
      // 
      // tbFromAddress
      // 
      this.tbFromAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbFromAddress.Location = new System.Drawing.Point(54, 181);
      this.tbFromAddress.Name = "tbFromAddress";
      this.tbFromAddress.Size = new System.Drawing.Size(33, 23);
      this.tbFromAddress.TabIndex = 3;
      this.tbFromAddress.TextChanged += new System.EventHandler(this.tbChangeAddress_TextChanged);
      // 
      // lblToAddress
      // 
      this.lblToAddress.AutoSize = true;
      this.lblToAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblToAddress.ForeColor = System.Drawing.Color.Black;
      this.lblToAddress.Location = new System.Drawing.Point(99, 185);
      this.lblToAddress.Name = "lblToAddress";
      this.lblToAddress.Size = new System.Drawing.Size(19, 15);
      this.lblToAddress.TabIndex = 127;
      this.lblToAddress.Text = "To";
      // 
      // tbToAddress
      // 
      this.tbToAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbToAddress.Location = new System.Drawing.Point(124, 181);
      this.tbToAddress.Name = "tbToAddress";
      this.tbToAddress.Size = new System.Drawing.Size(33, 23);
      this.tbToAddress.TabIndex = 4;
      this.tbToAddress.TextChanged += new System.EventHandler(this.tbChangeAddress_TextChanged);
      // 
      // btnChangeAddress
      // 
      this.btnChangeAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnChangeAddress.Enabled = false;
      this.btnChangeAddress.FlatAppearance.BorderSize = 0;
      this.btnChangeAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnChangeAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnChangeAddress.ForeColor = System.Drawing.Color.White;
      this.btnChangeAddress.Location = new System.Drawing.Point(13, 211);
      this.btnChangeAddress.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnChangeAddress.Name = "btnChangeAddress";
      this.btnChangeAddress.Size = new System.Drawing.Size(161, 25);
      this.btnChangeAddress.TabIndex = 5;
      this.btnChangeAddress.Text = "Change Address";
      this.btnChangeAddress.UseVisualStyleBackColor = false;
      this.btnChangeAddress.Click += new System.EventHandler(this.btnChangeAddress_Click);
      // 
      // lblChangeAddressStatus
      // 
      this.lblChangeAddressStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblChangeAddressStatus.ForeColor = System.Drawing.Color.Black;
      this.lblChangeAddressStatus.Location = new System.Drawing.Point(13, 240);
      this.lblChangeAddressStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblChangeAddressStatus.Name = "lblChangeAddressStatus";
      this.lblChangeAddressStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblChangeAddressStatus.Size = new System.Drawing.Size(161, 15);
      this.lblChangeAddressStatus.TabIndex = 128;
      this.lblChangeAddressStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lviScannedDevices
      // 
      this.lviScannedDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lviScannedDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PollingAddress,
            this.DeviceStatus});
      this.lviScannedDevices.FullRowSelect = true;
      this.lviScannedDevices.GridLines = true;
      this.lviScannedDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lviScannedDevices.HideSelection = false;
      this.lviScannedDevices.MultiSelect = false;
      // One row per polling address, 0 to 15; the status column is filled by FillScannedDevices.
      for (int pa = 0; pa < HART.NUM_HART_DEVICES; ++pa)
      {
        System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
              new System.Windows.Forms.ListViewItem.ListViewSubItem(null, pa.ToString()),
              new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
        listViewItem.UseItemStyleForSubItems = false;
        this.lviScannedDevices.Items.Add(listViewItem);
      }
      this.lviScannedDevices.Location = new System.Drawing.Point(2, 21);
      this.lviScannedDevices.Name = "lviScannedDevices";
      this.lviScannedDevices.Size = new System.Drawing.Size(171, 276);
      this.lviScannedDevices.TabIndex = 0;
      this.lviScannedDevices.TabStop = false;
      this.lviScannedDevices.UseCompatibleStateImageBehavior = false;
      this.lviScannedDevices.View = System.Windows.Forms.View.Details;
      this.lviScannedDevices.SelectedIndexChanged += new System.EventHandler(this.lviScannedDevices_SelectedIndexChanged);
      // 
      // PollingAddress
      // 
      this.PollingAddress.Width = 40;
      // 
      // DeviceStatus
      // 
      this.DeviceStatus.Width = 110;
      // 
      // scannedDevicesBox
      // 
      this.scannedDevicesBox.Controls.Add(this.lviScannedDevices);
      this.scannedDevicesBox.Location = new System.Drawing.Point(188, 3);
      this.scannedDevicesBox.Name = "scannedDevicesBox";
      this.scannedDevicesBox.Size = new System.Drawing.Size(175, 300);
      this.scannedDevicesBox.TabIndex = 150;
      this.scannedDevicesBox.TabStop = false;
      this.scannedDevicesBox.Text = "Polling Addresses";
      // 
      // hartCommandsPanel
      // 
      this.hartCommandsPanel.Controls.Add(this.lblScanPollingAddresses);
      this.hartCommandsPanel.Controls.Add(this.lblStartAddress);
      this.hartCommandsPanel.Controls.Add(this.tbStartAddress);
      this.hartCommandsPanel.Controls.Add(this.lblEndAddress);
      this.hartCommandsPanel.Controls.Add(this.tbEndAddress);
      this.hartCommandsPanel.Controls.Add(this.btnScan);
      this.hartCommandsPanel.Controls.Add(this.lblScanStatus);
      this.hartCommandsPanel.Controls.Add(this.lblScanInfo);
      this.hartCommandsPanel.Controls.Add(this.lblChangePollingAddress);
      this.hartCommandsPanel.Controls.Add(this.lblFromAddress);
      this.hartCommandsPanel.Controls.Add(this.tbFromAddress);
      this.hartCommandsPanel.Controls.Add(this.lblToAddress);
      this.hartCommandsPanel.Controls.Add(this.tbToAddress);
      this.hartCommandsPanel.Controls.Add(this.btnChangeAddress);
      this.hartCommandsPanel.Controls.Add(this.lblChangeAddressStatus);
      this.hartCommandsPanel.Controls.Add(this.scannedDevicesBox);
      this.hartCommandsPanel.Enabled = false;
      this.hartCommandsPanel.Location = new System.Drawing.Point(3, 80);
      this.hartCommandsPanel.Name = "hartCommandsPanel";
      this.hartCommandsPanel.Size = new System.Drawing.Size(369, 306);
      this.hartCommandsPanel.TabIndex = 151;
      // 
      // frmHARTConfigurator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(375, 389);
      this.Controls.Add(this.hartCommandsPanel);
      this.Controls.Add(this.btnCancelSensorPowerOverride);
      this.Controls.Add(this.btnOverrideSensorPowerControl);
      this.Controls.Add(this.chkExternalPower);
      this.Controls.Add(this.lblSensorPowerWarning);
      this.Controls.Add(this.SensorPowerStatus);
      this.Controls.Add(this.SensorPowerLED);
      this.Controls.Add(this.lblSensorPowerControl);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.SystemColors.WindowText;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmHARTConfigurator";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "HART Configurator";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHARTConfigurator_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmHARTConfigurator_KeyDown);
      this.scannedDevicesBox.ResumeLayout(false);
      this.hartCommandsPanel.ResumeLayout(false);
      this.hartCommandsPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
