/*
 * Runs SDI-12 work against a connected Ranger from one dialog: sensor power control, acknowledge,
 * address query and change, measurement reads, and a transparent-mode terminal. Each command
 * button checks its input, stores a new frmBusyWait in the shared busyWait field, starts a
 * background task and shows busyWait modally. The task repeats its wake-and-command steps until
 * busyWait.Done accepts the status, and passes every control update back through Invoke. Power and
 * transparent-mode state come back through the parent's FillSensorPower, called on each timer tick
 * and after power or mode tasks. Measurement values and terminal replies arrive through
 * ranger.SDI12 events, which the constructor subscribes and FormClosing removes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFCore;
using System.Threading.Tasks;
using System.Text;

namespace rucksack
{
  /// <summary>
  /// Dialog for SDI-12 work on a connected Ranger: sensor power override, acknowledge, address
  /// query and change, measurement reads, and a raw-command terminal shown only in transparent
  /// mode.
  /// </summary>
  public class frmSDI12Configure : Form
  {
    /// <summary>
    /// Used to refresh the power display, so all refreshes go through the parent's FillSensorPower.
    /// </summary>
    private frmMain          parent;
    /// <summary>
    /// Progress dialog for the operation in flight. Each click replaces it before its task starts,
    /// and the task reaches it only through this field. ShowDialog keeps the form from taking
    /// another click while the dialog is open.
    /// </summary>
    private frmBusyWait      busyWait;
    /// <summary>
    /// Connection used by every command and every state check; the form never creates or disposes
    /// it.
    /// </summary>
    private Ranger           ranger;
    /// <summary>
    /// A Forms timer, so its Tick runs on the UI thread. FormClosing stops it.
    /// </summary>
    private System.Windows.Forms.Timer timeoutTimer;
    protected internal Label lblChangeSDI12SensorAddress;
    private Label            lblFromAddress;
    private Label            lblToAddress;
    private Button           btnChangeAddress;
    private TextBox          tbFromAddress;
    private Button           btnCancelSensorPowerOverride;
    private Button           btnOverrideSensorPowerControl;
    private Panel            SensorPowerLED;
    private Label            lblSensorPowerControl;
    private Button           btnDetect;
    private Label            lblSensorAddress;
    protected internal Label lblAcknowledgeActive;
    private TextBox          tbAddress;
    protected internal Label lblAcknowledgeActiveStatus;
    private TextBox          tbToAddress;
    private Label            SensorPowerStatus;
    protected internal Label lblChangeAddressStatus;
    private Button           btnQuery;
    protected internal Label lblSensorPowerWarning;
    protected internal Label lblAddressQuery;
    protected internal Label lblAddressQueryStatus;
    private Label            lblAddressQueryInfo;
    private CheckBox         chkExternalPower;
    protected internal Label lblReadSensor;
    private Button           btnReadSensor;
    private TextBox          tbReadAddress;
    private Label            lblReadAddress;
    private Label            lblMeasureRequest;
    private ComboBox         cbMeasureRequest;
    /// <summary>
    /// Index of the next measurement row to fill; ClearSensorData resets it to zero.
    /// </summary>
    private Int32            dataCount;
    protected internal Label lblReadSensorStatus;
    private ListView         lviSensorData;
    private ColumnHeader     ValuePosition;
    private ColumnHeader     Value;
    private GroupBox         sensorDataBox;
    private Panel            sdi12CommandsPanel;
    private Panel            transparentPanel;
    protected internal Label lblTransparentMode;
    private Label            label1;
    private Panel            transparentTerminalPanel;
    private RichTextBoxEx    terminalText;
    protected internal Label lblTransparentModeTerminal;

    /// <summary>
    /// Window size when the form is first shown, captured before it is collapsed.
    /// </summary>
    private Size fullSize;
    /// <summary>
    /// Collapsed size used while the terminal is hidden: fullSize with its width scaled by
    /// WIDTH_scale.
    /// </summary>
    private Size halfWidthSize;
    /// <summary>
    /// Share of the full width kept when the terminal is hidden. It is a decimal, so the product is
    /// truncated only by the int cast in the Shown handler.
    /// </summary>
    private decimal WIDTH_scale = 0.545M;
    /// <summary>
    /// Size used when the terminal is shown. It starts as fullSize and then keeps whatever size the
    /// user last left the widened window at.
    /// </summary>
    private Size transparentSize;
    /// <summary>
    /// True while the window is widened for the terminal, so resizing happens only when transparent
    /// mode turns on or off.
    /// </summary>
    private bool bTransparentSize = false;

    public frmSDI12Configure(Ranger ranger, frmMain parent)
    {
      // The designer controls must exist before the skin, the field setup and the text assignments
      // below touch them.
      this.InitializeComponent();
      Skin.ApplySkin(this);

      this.ranger = ranger;
      this.parent = parent;

      // Double buffering limits flicker when AddSensorData rewrites rows one at a time while a
      // read is running.
      ControlExtensions.DoubleBuffered(this.lviSensorData, true);
      this.dataCount = 0;

      // Setting these texts raises the TextChanged and SelectedIndexChanged handlers, which call
      // ranger.SDI12, so they must come after ranger is assigned.
      this.tbAddress.Text = "0";
      this.tbFromAddress.Text = "0";
      this.tbToAddress.Text = "1";

      this.tbReadAddress.Text = "0";
      this.cbMeasureRequest.SelectedIndex = 0;

      // Ticks every 1000 ms so the override countdown and power state stay current while the form
      // is open.
      this.timeoutTimer = new System.Windows.Forms.Timer();
      this.timeoutTimer.Interval = 1000;
      this.timeoutTimer.Tick += new EventHandler(timeoutTimer_Tick);
      this.timeoutTimer.Start();

      // Calls this form's own refresh once, so the LED, buttons and panels show the current power
      // state before the first tick.
      this.FillSensorPower();

      // These three subscriptions are removed in FormClosing; any new one needs a matching removal
      // there.
      this.ranger.SDI12.ReadResponded += new EventHandler<SFCore.SDI12AsyncResponseArgs>(ReadResponse);

      this.ranger.SDI12.TransparentModeChanged += new System.EventHandler<System.EventArgs>(this.TransparentModeChange);
      this.ranger.SDI12.TransparentCommandResponded += new EventHandler<SFCore.SDI12AsyncResponseArgs>(this.TransparentCommandResponse);
    }

    /// <summary>
    /// Runs after the form is first displayed, so Size already includes the designer layout and DPI
    /// scaling that the collapsed width is taken from.
    /// </summary>
    private void frmSDI12Configure_Shown(object sender, EventArgs e)
    {
      // collapse teminal:
      this.fullSize = this.Size;
      this.transparentSize = this.fullSize;
      // The collapsed width is 54.5% of the designer width, truncated by the int cast; a
      // 730-pixel-wide window becomes 397. Setting the same size as both minimum and maximum stops
      // the user resizing it while the terminal is hidden.
      this.halfWidthSize = new Size((int)(this.fullSize.Width * this.WIDTH_scale), this.fullSize.Height);
      this.Size = this.MaximumSize = this.MinimumSize = this.halfWidthSize;
    }

    /// <summary>
    /// Sends each refresh through the parent's FillSensorPower, as the parent field's note asks.
    /// Invoke called from the UI thread, where a Forms timer ticks, runs the call directly.
    /// </summary>
    private void timeoutTimer_Tick(object sender, EventArgs e)
    {
      this.Invoke(new VoidDelegate(this.parent.FillSensorPower));
    }

    // FORM SENSOR POWER SECTION
    public void FillSensorPower()
    {
      // The tick box wins over anything the Ranger reports, and both override buttons are disabled
      // because the device's power switch plays no part.
      if (this.chkExternalPower.Checked)
      {
        this.SensorPowerLED.BackColor = Color.LimeGreen;
        this.SensorPowerStatus.Text = "ON - External Power";
        this.lblSensorPowerWarning.Visible = false;

        this.btnOverrideSensorPowerControl.Enabled = false;
        this.btnCancelSensorPowerOverride.Enabled = false;
        this.sdi12CommandsPanel.Enabled = !this.ranger.SDI12.TransparentMode;
      }
      else if (this.ranger.Sensor.SensorPowerOverrideOn)
      {
        this.SensorPowerLED.BackColor = Color.LimeGreen;
        // Only whole seconds since the last sync are subtracted. Example: a 5:00 timeout last
        // synced 12.7 s ago shows 4:48.
        TimeSpan remain = this.ranger.Sensor.SensorPowerOverrideTimeout - new TimeSpan(0, 0, (int)(DateTime.Now - this.ranger.Sensor.SensorPowerOverrideTimeoutLastSynced).TotalSeconds);
        this.SensorPowerStatus.Text = "ON - " + this.ranger.Sensor.SensorVoltage.ToString() + " VDC  (Override ON for " + Ranger.FormatTimeSpan(remain) + ")";
        this.lblSensorPowerWarning.Visible = false;

        this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Extend by 5:00";
        // Extending is offered only while less than 55 minutes remain. Example: at 54:59 the
        // button is enabled, at 55:00 it is not.
        this.btnOverrideSensorPowerControl.Enabled = (remain.TotalMinutes < 55.0);
        this.btnCancelSensorPowerOverride.Enabled = true;
        this.sdi12CommandsPanel.Enabled = !this.ranger.SDI12.TransparentMode;
      }
      else if (this.ranger.Sensor.SensorPowerOn)
      {
        this.SensorPowerLED.BackColor = Color.LimeGreen;
        this.SensorPowerStatus.Text = "ON - " + this.ranger.Sensor.SensorVoltage.ToString() + " VDC";
        this.lblSensorPowerWarning.Visible = false;

        this.btnOverrideSensorPowerControl.Enabled = false;
        this.btnCancelSensorPowerOverride.Enabled = false;
        this.sdi12CommandsPanel.Enabled = true;
      }
      else
      {
        // The LED goes back to the control colour, the warning shows and every SDI-12 command is
        // blocked until power comes on.
        this.SensorPowerLED.BackColor = SystemColors.Control;
        this.SensorPowerStatus.Text = "OFF";
        this.lblSensorPowerWarning.Visible = true;

        this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Turn ON for 5:00";
        this.btnOverrideSensorPowerControl.Enabled = true;
        this.btnCancelSensorPowerOverride.Enabled = false;
        this.sdi12CommandsPanel.Enabled = false;
      }
      // The combo box is owner-drawn (combobox_DrawItem), so its text colour is set here to look
      // disabled along with the panel.
      this.cbMeasureRequest.ForeColor = (this.sdi12CommandsPanel.Enabled ? SystemColors.WindowText : SystemColors.GrayText);

      // Runs last because it reads the same override and external-power state that decided the
      // panel states above.
      this.FillTransparentMode();
    }

    /// <summary>
    /// The same call turns the override on or extends it; only the button text differs between
    /// those states. The returned task is not awaited, and its refresh updates the display when it
    /// ends.
    /// </summary>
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
        // Transparent mode is switched off together with the override, since it is only offered
        // while override or external power is on. Both calls start tasks and return at once.
        if (this.ranger.SDI12.TransparentMode) { this.SDI12TransparentModeTask(false); } // disable transparent mode
        this.SetSensorPowerTask(false);
      }
    }

    /// <summary>
    /// Runs on a pool thread: it wakes the console, sends the power request and refreshes the
    /// display. Only the SensorPowerControl status is returned. A failed wake is not checked here,
    /// and every caller discards the task.
    /// </summary>
    private Task<CommandStatus> SetSensorPowerTask(Boolean on)
    {
      return Task.Factory.StartNew(() =>
      {
        if (this.ranger.IsConnected)
        {
          this.ranger.WakeAndResetConsole();
          CommandStatus status = this.ranger.Sensor.SensorPowerControl(on);
          // Runs on a pool thread, so the refresh must be marshalled to the UI thread.
          this.parent.Invoke(new VoidDelegate(this.parent.FillSensorPower));
          return status;
        }
        else
        {
          return CommandStatus.NotConnected;
        }
      });
    }
    // END FORM SENSOR POWER SECTION

    private void updateStatus(Label statusLabel, Color color, String msg)
    {
      statusLabel.ForeColor = color;
      statusLabel.Text = msg;
    }

    // Sensor Detect
    private void btnDetectSensor_Click(object sender, EventArgs e)
    {
      if (this.ranger.IsConnected)
      {
        // The panel is disabled when the sensor has no power, so this guard only catches a state
        // change since the last refresh.
        if (this.ranger.Sensor.SensorPowerOn || this.chkExternalPower.Checked)
        {
          // Clears any earlier result, so a stale "Active" is not left showing while the new check
          // runs.
          updateStatus(this.lblAcknowledgeActiveStatus, SystemColors.WindowText, "");
          Char addr;

          // Char.TryParse needs exactly one character. Empty text or "10" fails.
          if (Char.TryParse(this.tbAddress.Text.Trim(), out addr))
          {
            // busyWait is assigned before the task starts because the task reads this field.
            // ShowDialog blocks here but keeps pumping messages, so the task's Invoke calls into
            // busyWait still run.
            busyWait = new frmBusyWait(this.ranger);
            this.SDI12DetectSensorTask(addr);
            this.busyWait.ShowDialog(this);
          }
          else
          {
            updateStatus(this.lblAcknowledgeActiveStatus, Color.Red, "Unreadable Address");
          }
        }
      }
    }

    /// <summary>
    /// The address has already passed Char.TryParse in the click handler. Only DetectSensor's
    /// status reaches busyWait.Done and the result label; the wake status is not kept.
    /// </summary>
    private Task<CommandStatus> SDI12DetectSensorTask(Char addr)
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status;
        if (this.ranger.IsConnected)
        {
          // The whole wake-and-detect sequence repeats for as long as busyWait.Done returns false
          // for the status.
          do
          {
            // Each pass sets the busy dialog back to the marquee and the first message, so a retry
            // looks like a fresh attempt.
            this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
            ranger.WakeAndResetConsole();

            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "SDI12 Detecting Sensor");
            status = this.ranger.SDI12.DetectSensor(addr);
          } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

          // Any status other than Succeeded is reported as Inactive, in plain text colour rather
          // than red, because no answer is a normal result.
          if (CommandStatus.Succeeded == status)
          {
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblAcknowledgeActiveStatus, Color.Green, "Sensor Address " + addr.ToString() + " Active");
          }
          else
          {
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblAcknowledgeActiveStatus, SystemColors.WindowText, "Sensor Address " + addr.ToString() + " Inactive");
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
    /// Example: "0" parses, and if addressIsValid accepts it the box stays white; "10" fails
    /// Char.TryParse and turns red. Whether a single character is a valid address is decided by
    /// addressIsValid alone.
    /// </summary>
    private void tbAddress_TextChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblAcknowledgeActiveStatus, SystemColors.WindowText, "");
      if (!String.IsNullOrEmpty(this.tbAddress.Text.Trim()))
      {
        Char addr;
        // Empty text stays white rather than red, but btnDetect_refresh still disables the button.
        if (!Char.TryParse(this.tbAddress.Text.Trim(), out addr) || !this.ranger.SDI12.addressIsValid(addr))
        {
          this.tbAddress.BackColor = System.Drawing.Color.Red;
        }
        else
        {
          this.tbAddress.BackColor = System.Drawing.Color.White;
        }
      }
      else
      {
        this.tbAddress.BackColor = System.Drawing.Color.White;
      }
      this.btnDetect_refresh();
    }

    /// <summary>
    /// Enabled only for one character that addressIsValid accepts. The &amp;&amp; chain
    /// short-circuits, so addr is read only after TryParse has assigned it.
    /// </summary>
    private void btnDetect_refresh()
    {
      Char addr;
      this.btnDetect.Enabled =    !String.IsNullOrEmpty(this.tbAddress.Text.Trim())
                                  && Char.TryParse(this.tbAddress.Text.Trim(), out addr)
                                  && this.ranger.SDI12.addressIsValid(addr);
    }

    // Sensor Address Change
    private void btnChangeAddress_Click(object sender, EventArgs e)
    {
      // Same guards as the detect button: a connection, then sensor power or the external-power
      // tick box. If either fails, the click does nothing and shows no message.
      if (this.ranger.IsConnected)
      {
        if (this.ranger.Sensor.SensorPowerOn || this.chkExternalPower.Checked)
        {
          updateStatus(this.lblChangeAddressStatus, SystemColors.WindowText, "");
          Char fromAddr;
          if (Char.TryParse(this.tbFromAddress.Text.Trim(), out fromAddr))
          {
            Char toAddr;
            if (Char.TryParse(this.tbToAddress.Text.Trim(), out toAddr))
            {
              // The button is already disabled for equal addresses; this check also covers a click
              // that arrives before the refresh.
              if (fromAddr == toAddr)
              {
                updateStatus(this.lblChangeAddressStatus, Color.Red, "Identical Addresses");
                return;
              }

              busyWait = new frmBusyWait(this.ranger);
              this.SDI12ChangeAddressTask(fromAddr, toAddr);
              this.busyWait.ShowDialog(this);
            }
            else
            {
              updateStatus(this.lblChangeAddressStatus, Color.Red, "Unreadable 'To' Address");
            }
          }
          else
          {
            updateStatus(this.lblChangeAddressStatus, Color.Red, "Unreadable 'From' Address");
          }
        }
      }
    }

    /// <summary>
    /// On each pass it wakes the console, checks that a sensor answers at the 'from' address,
    /// checks the 'to' address, asks the user to confirm a duplicate, and then sends the change.
    /// Any failed step leaves its status for busyWait.Done, which decides whether the whole pass
    /// runs again.
    /// </summary>
    private Task<CommandStatus> SDI12ChangeAddressTask(Char fromAddress, Char toAddress)
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status;
        if (this.ranger.IsConnected)
        {
          // Error text shown if the loop ends without success, unless a later step replaces it.
          string errorMessage = "Change Address Failed";

          do
          {
            this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
            // Each pass starts again from the wake step, so a retry chosen in busyWait re-checks
            // both addresses.
            status = ranger.WakeAndResetConsole();

            if (CommandStatus.Succeeded == status)
            {
              this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Checking for SDI12 Sensor Address " + fromAddress.ToString());
              // A sensor must answer at the 'from' address, otherwise there is nothing to
              // readdress.
              status = ranger.SDI12.DetectSensor(fromAddress);

              if (CommandStatus.Succeeded == status)
              {
                this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Checking for SDI12 Sensor Address " + toAddress.ToString());
                status = ranger.SDI12.DetectSensor(toAddress);

                // A sensor already answering at the 'to' address needs the user's consent. The
                // dialog is owned by this form, so it has to be shown on the UI thread through
                // Invoke.
                if (CommandStatus.Succeeded == status && !(bool)this.Invoke(new CharDelegateWithResponse(this.ShowDuplicateAddrWarning), toAddress))
                {
                  status = CommandStatus.Cancelled;
                  this.Invoke(new LabelColorStringDelegate(updateStatus), lblChangeAddressStatus, SystemColors.WindowText, "Change Address Cancelled");
                }

                // A failed check of the 'to' address means no sensor answers there, so every
                // status except Cancelled goes on to the change.
                if (CommandStatus.Cancelled != status)
                {
                  this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Changing SDI12 Sensor Address from " + fromAddress.ToString() + " to " + toAddress.ToString());
                  // ChangeAddress's status replaces the detection status, so from here on
                  // busyWait.Done and the final label see only the result of the change.
                  status = ranger.SDI12.ChangeAddress(fromAddress, toAddress);

                  if (CommandStatus.Succeeded == status)
                  {
                    errorMessage = "Change Address Failed";
                  }
                }
              }
              else
              {
                // Only a missing 'from' sensor gets its own message; a failed wake keeps the
                // default text.
                errorMessage = "'From' Device Unvailable";
              }
            }

          } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

          // The label is set once, after busyWait.Done has ended the loop, so retries do not
          // flicker success and failure messages.
          if (CommandStatus.Succeeded == status)
          {
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblChangeAddressStatus, Color.Green, "Change Address Succeeded");
          }
          else
          {
            // A cancel has already shown "Change Address Cancelled" and must not be overwritten
            // with an error.
            if (CommandStatus.Cancelled != status)
            {
              this.Invoke(new LabelColorStringDelegate(updateStatus), lblChangeAddressStatus, Color.Red, errorMessage);
            }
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
    /// Returns true only when the user picks Yes. The default button is No, and closing the dialog
    /// any other way also counts as No.
    /// </summary>
    private bool ShowDuplicateAddrWarning(Char addr)
    {
      Boolean result = false;

      DialogResult dlgResult;
      frmDialog dlg = new frmDialog(
        "There will be multiple sensors with address: " + addr.ToString()
        + "\r\n\nDo you want to continue?",
        "Duplicate Address",
        MessageBoxButtons.YesNo,
        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

      // Called through Invoke from the change-address task, so that worker thread waits here until
      // the user answers.
      dlgResult = dlg.ShowDialog(this);

      if (DialogResult.Yes == dlgResult) { result = true; }

      return result;
    }

    /// <summary>
    /// From and To boxes each colour themselves but share btnChangeAddress_refresh, because the
    /// button depends on both values together.
    /// </summary>
    private void tbFromAddress_TextChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblChangeAddressStatus, SystemColors.WindowText, "");
      if (!String.IsNullOrEmpty(this.tbFromAddress.Text.Trim()))
      {
        Char addr;
        if (!Char.TryParse(this.tbFromAddress.Text.Trim(), out addr) || !this.ranger.SDI12.addressIsValid(addr))
        {
          this.tbFromAddress.BackColor = System.Drawing.Color.Red;
        }
        else
        {
          this.tbFromAddress.BackColor = System.Drawing.Color.White;
        }
      }
      else
      {
        this.tbFromAddress.BackColor = System.Drawing.Color.White;
      }
      this.btnChangeAddress_refresh();
    }

    /// <summary>
    /// Same checks as the 'from' box, applied to the 'to' box.
    /// </summary>
    private void tbToAddress_TextChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblChangeAddressStatus, SystemColors.WindowText, "");
      if (!String.IsNullOrEmpty(this.tbToAddress.Text.Trim()))
      {
        Char addr;
        if (!Char.TryParse(this.tbToAddress.Text.Trim(), out addr) || !this.ranger.SDI12.addressIsValid(addr))
        {
          this.tbToAddress.BackColor = System.Drawing.Color.Red;
        }
        else
        {
          this.tbToAddress.BackColor = System.Drawing.Color.White;
        }
      }
      else
      {
        this.tbToAddress.BackColor = System.Drawing.Color.White;
      }
      this.btnChangeAddress_refresh();
    }

    /// <summary>
    /// Example: from "0" and to "1", both accepted by addressIsValid, enable the button, while "0"
    /// to "0" does not. Definite assignment holds because each comparison comes after its TryParse
    /// in the short-circuit chain.
    /// </summary>
    private void btnChangeAddress_refresh()
    {
      Char fromAddr, toAddr;
      this.btnChangeAddress.Enabled = !String.IsNullOrEmpty(this.tbFromAddress.Text.Trim())
                                      && Char.TryParse(this.tbFromAddress.Text.Trim(), out fromAddr) && this.ranger.SDI12.addressIsValid(fromAddr)
                                      && !String.IsNullOrEmpty(this.tbToAddress.Text.Trim())
                                      && Char.TryParse(this.tbToAddress.Text.Trim(), out toAddr) && this.ranger.SDI12.addressIsValid(toAddr)
                                      && fromAddr != toAddr;
    }

    // Address Query
    private void btnQuery_Click(object sender, EventArgs e)
    {
      // The query takes no address input, so no parsing step comes before the task.
      if (this.ranger.IsConnected)
      {
        if (this.ranger.Sensor.SensorPowerOn || this.chkExternalPower.Checked)
        {
          updateStatus(this.lblAddressQueryStatus, SystemColors.WindowText, "");

          busyWait = new frmBusyWait(this.ranger);
          this.SDI12QueryTask();
          this.busyWait.ShowDialog(this);
        }
      }
    }

    /// <summary>
    /// Same wake-and-retry shape as the detect task. Query reports one status, and on success the
    /// found address is read from AddressQueried.
    /// </summary>
    private Task<CommandStatus> SDI12QueryTask()
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status;
        if (this.ranger.IsConnected)
        {
          do
          {
            this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
            ranger.WakeAndResetConsole();

            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Querying SDI-12 Address");
            // On success the found address is read from AddressQueried; the info label asks for a
            // single sensor on the bus.
            status = this.ranger.SDI12.Query();
          } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

          if (CommandStatus.Succeeded == status)
          {
            // AddressQueried is read on the worker thread while the message is built, before the
            // Invoke that shows it.
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblAddressQueryStatus, Color.Green, "Sensor Found at Address " + this.ranger.SDI12.AddressQueried.ToString());
          }
          else
          {
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblAddressQueryStatus, SystemColors.WindowText, "Sensor Not Found");
          }
        }
        else
        {
          status = CommandStatus.NotConnected;
        }
        return status;
      });
    }

    // Read Sensor
    private void btnReadSensor_Click(object sender, EventArgs e)
    {
      // The read clears the table before the task starts, so rows from the last read never mix
      // with the new values.
      if (this.ranger.IsConnected)
      {
        if (this.ranger.Sensor.SensorPowerOn || this.chkExternalPower.Checked)
        {
          updateStatus(this.lblReadSensorStatus, SystemColors.WindowText, "");
          Char addr;

          if (Char.TryParse(this.tbReadAddress.Text.Trim(), out addr))
          {
            // The index is read before ClearSensorData, which resets the combo box to the first
            // item and blanks the address. SetRequestInfo then puts both back. Reordering these
            // steps would read the wrong request.
            int mIndex = this.cbMeasureRequest.SelectedIndex;
            this.ClearSensorData();
            // ClearSensorData empties the address box, which raises tbReadAddress_TextChanged and
            // disables the read button. Putting the text back here raises it again and enables the
            // button.
            this.SetRequestInfo(addr, mIndex);

            busyWait = new frmBusyWait(this.ranger);
            this.SDI12ReadSensorTask(addr, mIndex);
            this.busyWait.ShowDialog(this);
          }
          else
          {
            updateStatus(this.lblReadSensorStatus, Color.Red, "Unreadable Sensor Address");
          }
        }
      }
    }

    /// <summary>
    /// The measured values come back through the ReadResponded event, not through this task's
    /// status.
    /// </summary>
    private Task<CommandStatus> SDI12ReadSensorTask(Char address, Int32 measureRequestIndex)
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status = CommandStatus.Succeeded;
        if (this.ranger.IsConnected)
        {
          do
          {
            this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
            // Unlike the detect and query tasks, a failed wake skips the read, and the wake status
            // goes to busyWait.Done.
            status = ranger.WakeAndResetConsole();

            if (CommandStatus.Succeeded == status)
            {
              this.Invoke(new StringDelegate(busyWait.DisplayMessage), "SDI12 Reading Sensor: " + address.ToString() + ", M" + measureRequestIndex.ToString() + "!");
              status = this.ranger.SDI12.ReadSensor(address, measureRequestIndex);
            }
          } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));
        }
        else
        {
          status = CommandStatus.NotConnected;
        }
        return status;
      });
    }

    /// <summary>
    /// Each call carries one response string. handleReadResponse tells failures, the empty end
    /// marker and value lines apart.
    /// </summary>
    private void ReadResponse(object sender, SFCore.SDI12AsyncResponseArgs e)
    {
      // Invoke lets the handler run from whatever thread raises the event and still touch controls
      // safely.
      this.Invoke(new StringDelegate(this.handleReadResponse), e.Response);
    }
    /// <summary>
    /// Always runs on the UI thread through ReadResponse. A value line fills rows in order through
    /// AddSensorData.
    /// </summary>
    private void handleReadResponse(string response)
    {
      // A failure reply has its reason after a colon. For example, "Failed SDI12 Read: timeout"
      // shows "FAIL: timeout". busyWait is then told the read ended with Exception.
      if (response.StartsWith("Failed SDI12 Read"))
      {
        String[] messages = response.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
        updateStatus(this.lblReadSensorStatus, Color.Red, "FAIL: " + messages[1].Trim());
        this.Invoke(new TaskDoneDelegate(busyWait.Done), CommandStatus.Exception);
        return;
      }

      // An empty response marks the end of a successful read.
      if ("" == response)
      {
        updateStatus(this.lblReadSensorStatus, Color.Green, "Read Sensor Succeeded");
        return;
      }

      // Piece 0 is the text before the first sign and is skipped; each value keeps a minus sign.
      // For example, "0+1.23-4.5" adds "1.23" and "-4.5".
      String[] data = System.Text.RegularExpressions.Regex.Split(response, "(?=[+-])");
      // Starts at 1 because Regex.Split with a lookahead keeps each sign at the front of the next
      // piece, leaving only the prefix before the first sign at index 0.
      for (Int32 i = 1; i < data.Length; i++)
      {
        this.AddSensorData(data[i].TrimStart('+'));
      }
    }

    /// <summary>
    /// ClearSensorData and SetRequestInfo also raise this handler, so the read status is cleared
    /// and the button state rechecked every time the address is set in code.
    /// </summary>
    private void tbReadAddress_TextChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblReadSensorStatus, SystemColors.WindowText, "");
      if (!String.IsNullOrEmpty(this.tbReadAddress.Text.Trim()))
      {
        Char addr;
        if (!Char.TryParse(this.tbReadAddress.Text.Trim(), out addr) || !this.ranger.SDI12.addressIsValid(addr))
        {
          this.tbReadAddress.BackColor = System.Drawing.Color.Red;
        }
        else
        {
          this.tbReadAddress.BackColor = System.Drawing.Color.White;
        }
      }
      else
      {
        this.tbReadAddress.BackColor = System.Drawing.Color.White;
      }
      this.btnReadSensor_refresh();
    }

    /// <summary>
    /// Picking another request clears the last read result, which belonged to the old request.
    /// </summary>
    private void cbMeasureRequest_SelectedIndexChanged(object sender, EventArgs e)
    {
      updateStatus(this.lblReadSensorStatus, SystemColors.WindowText, "");
      this.btnReadSensor_refresh();
    }

    /// <summary>
    /// SelectedIndex is -1 when no item is chosen, and that disables the button along with a bad
    /// address.
    /// </summary>
    private void btnReadSensor_refresh()
    {
      Char addr;
      this.btnReadSensor.Enabled =   !String.IsNullOrEmpty(this.tbReadAddress.Text.Trim())
                                  && Char.TryParse(this.tbReadAddress.Text.Trim(), out addr)
                                  && this.ranger.SDI12.addressIsValid(addr)
                                  && !(0 > this.cbMeasureRequest.SelectedIndex);
    }

    /// <summary>
    /// The unsubscriptions match the three in the constructor one for one. They come before the
    /// device calls below, so no event can reach this closing form.
    /// </summary>
    private void frmSDI12Configure_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The timer is stopped first so no tick tries to Invoke on a closing form.
      this.timeoutTimer.Stop();
      // Removing a new delegate instance works because delegates compare equal by target and
      // method.
      this.ranger.SDI12.ReadResponded -= new EventHandler<SFCore.SDI12AsyncResponseArgs>(ReadResponse);
      this.ranger.SDI12.TransparentModeChanged -= new System.EventHandler<System.EventArgs>(this.TransparentModeChange);
      this.ranger.SDI12.TransparentCommandResponded -= new EventHandler<SFCore.SDI12AsyncResponseArgs>(this.TransparentCommandResponse);
      // Runs synchronously because the form is going away. Only an active override is switched
      // off; normal power control is left alone.
      if (this.ranger.IsConnected)
      {
        if (this.ranger.SDI12.TransparentMode) { this.ranger.SDI12.TransparentModeEnable(false); } // disable transparent mode
        if (this.ranger.Sensor.SensorPowerOverrideOn) { this.ranger.Sensor.SensorPowerControl(false); }
      }
    }

    /// <summary>
    /// Ctrl+T opens the parent's terminal from anywhere in this dialog.
    /// </summary>
    private void frmSDI12Configure_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is set, so the form sees this shortcut even when a child control has focus.
      if (Keys.Control == e.Modifiers && Keys.T == e.KeyCode)
      {
        this.parent.ShowTerminal();
      }
    }

    /// <summary>
    /// Both tasks run on their own, so the refresh at the end may show the state before they
    /// finish; each task refreshes again when its call returns.
    /// </summary>
    private void chkExternalPower_CheckedChanged(object sender, EventArgs e)
    {
      // With external power the override is not needed, so an active one is turned off.
      if (this.chkExternalPower.Checked)
      {
        if (this.ranger.Sensor.SensorPowerOverrideOn)
        {
          // turn off override if on
          this.SetSensorPowerTask(false);
        }
      }
      else
      {
        // Transparent mode needs override or external power, so unchecking ends it.
        if (this.ranger.SDI12.TransparentMode)
        {
          // disable transparent mode
          this.SDI12TransparentModeTask(false);
        }
      }
      // Runs whether or not a task was started, so ticking or unticking the box updates the panels
      // at once.
      this.parent.FillSensorPower();
    }

    /// <summary>
    /// Resets the request inputs as well as the table. A caller that needs the old selection must
    /// read it first, as btnReadSensor_Click does.
    /// </summary>
    public void ClearSensorData()
    {
      this.tbReadAddress.Text = "";
      this.cbMeasureRequest.SelectedIndex = 0;

      this.dataCount = 0;
      // Rows are blanked, not removed: AddSensorData writes into the nine fixed designer rows.
      if (0 != this.lviSensorData.Items.Count)
      {
        foreach (ListViewItem item in this.lviSensorData.Items)
        {
          item.SubItems[1].Text = "";
        }
      }
    }

    /// <summary>
    /// Puts the request back after ClearSensorData. Setting SelectedIndex raises
    /// cbMeasureRequest_SelectedIndexChanged, which clears the status and rechecks the button.
    /// </summary>
    public void SetRequestInfo(Char readAddress, Int32 measureRequestIndex)
    {
      this.tbReadAddress.Text = readAddress.ToString();
      this.cbMeasureRequest.SelectedIndex = measureRequestIndex;
    }

    /// <summary>
    /// Example: after ClearSensorData the first value goes to row "1" (index 0) and the second to
    /// row "2". It must run on the UI thread; handleReadResponse calls it there.
    /// </summary>
    public void AddSensorData(String data)
    {
      // Only nine rows exist, so dataCount must stay below 9.
      this.lviSensorData.Items[this.dataCount++].SubItems[1].Text = data;
    }

    /// <summary>
    /// Needed because the combo box uses OwnerDrawFixed; without this handler its items would not
    /// be drawn. The highlight colour comes from Skin, and the text colour comes from e.ForeColor.
    /// </summary>
    private void combobox_DrawItem(object sender, DrawItemEventArgs e)
    {
      ComboBox combo = sender as ComboBox;
      // Index is -1 when there is no item to draw.
      if (e.Index >= 0) // Make sure the item index is not -1
      {
        if (e.State.HasFlag(DrawItemState.Selected))
        {
          // Change the colors of the ComboBox if item is selected
          e.Graphics.FillRectangle(new SolidBrush(Skin.MenuHighlightColor), e.Bounds);
        }
        else
        {
          e.Graphics.FillRectangle(new SolidBrush(combo.BackColor), e.Bounds);
        }
        // NoPrefix keeps an '&' in an item from being drawn as an underlined mnemonic.
        TextRenderer.DrawText(e.Graphics,
                      ((System.Windows.Forms.ComboBox)sender).Items[e.Index].ToString(),
                      e.Font,
                      e.Bounds,
                      e.ForeColor,
                      TextFormatFlags.NoPrefix);
        // Draws the focus outline only when e.State marks the item as focused.
        e.DrawFocusRectangle();
      }
    }

    // Transparent Mode
    private Button btnTransparentMode;
    protected internal Label lblTransparentModeStatus;

    /// <summary>
    /// Clears the last message first, then asks for the opposite of the device's current mode, so
    /// one button both enables and disables.
    /// </summary>
    private void btnTransparentMode_Click(object sender, EventArgs e)
    {
      if (this.ranger.IsConnected)
      {
        updateStatus(this.lblTransparentModeStatus, SystemColors.WindowText, "");
        // toggle enable/disable based on current mode
        this.SDI12TransparentModeTask(!this.ranger.SDI12.TransparentMode);
      }
    }

    /// <summary>
    /// Runs on a pool thread. After the mode request it refreshes the terminal layout and the power
    /// display through Invoke, then reports only a failure in red; a success shows its result
    /// through the button text and the terminal panel.
    /// </summary>
    private Task<CommandStatus> SDI12TransparentModeTask(Boolean enable)
    {
      return Task.Factory.StartNew(() =>
      {
        if (this.ranger.IsConnected)
        {
          this.ranger.WakeAndResetConsole();
          CommandStatus status = this.ranger.SDI12.TransparentModeEnable(enable);

          this.Invoke(new VoidDelegate(FillTransparentMode));
          this.Invoke(new VoidDelegate(this.parent.FillSensorPower));

          if (CommandStatus.Succeeded != status)
          {
            // Example: a failed request with enable false shows "Disabling Transparent Mode
            // Failed".
            String errorMessage = (enable ? "Enabling" : "Disabling") + " Transparent Mode Failed";
            this.Invoke(new LabelColorStringDelegate(updateStatus), lblTransparentModeStatus, Color.Red, errorMessage);
          }
          return status;
        }
        else
        {
          return CommandStatus.NotConnected;
        }
      });
    }

    /// <summary>
    /// Called at the end of every FillSensorPower, so it runs on each timer tick. The terminal
    /// shows only while the device reports transparent mode and the transparent panel is enabled.
    /// </summary>
    private void FillTransparentMode()
    {
      // Transparent mode is only offered with override or external power; plain scheduled power is
      // not enough.
      this.transparentPanel.Enabled = this.ranger.Sensor.SensorPowerOverrideOn || this.chkExternalPower.Checked;

      if (this.ranger.SDI12.TransparentMode && this.transparentPanel.Enabled)
      {
        // transparent mode on
        this.btnTransparentMode.Text = "Disable Transparent Mode";

        this.transparentTerminalPanel.Visible = true;
        // This method runs on every timer tick, so the guard keeps the window from being resized
        // again while the user is resizing it.
        if (!this.bTransparentSize)
        {
          // MinimumSize is set to the saved widened size, so the user cannot shrink the window
          // below it while the terminal is open.
          this.Size = this.MinimumSize = this.transparentSize;
          // A zero size means no maximum, so the widened window can be resized freely.
          this.MaximumSize = new Size(); // default MaximumSize
          this.terminalText.Focus();
          this.terminalText.Select(this.terminalText.Text.Length, 0);  // Set cursor to end
          this.bTransparentSize = true;
        }
      }
      else
      {
        // transparent mode off
        this.btnTransparentMode.Text = "Enable Transparent Mode";

        this.transparentTerminalPanel.Visible = false;
        if (this.bTransparentSize)
        {
          // The user's widened size is kept so the terminal reopens at that size.
          this.transparentSize = this.Size;
          // Size, MaximumSize and MinimumSize are set to the collapsed size together, locking the
          // window again as the Shown handler does.
          this.Size = this.MaximumSize = this.MinimumSize = this.halfWidthSize;
          this.bTransparentSize = false;
        }
      }
    }

    /// <summary>
    /// Raised by ranger.SDI12, possibly off the UI thread, so the refresh is marshalled through
    /// Invoke like the timer path.
    /// </summary>
    public void TransparentModeChange(object sender, EventArgs e)
    {
      this.Invoke(new VoidDelegate(this.parent.FillSensorPower));
    }

    /// <summary>
    /// Characters typed since the last prompt. The text box only displays them; Enter sends the
    /// buffer's contents, not the box's text.
    /// </summary>
    private StringBuilder cmdBuffer = new StringBuilder();

    /// <summary>
    /// Called after each Enter, so the next command starts empty whether or not anything was sent.
    /// </summary>
    private void clearCommandBuffer()
    {
      cmdBuffer.Clear();
    }

    // Backspaces/deletes not as simple: Updating the textbox text only will restore the text next time it is appended to by keypress or through the 'SetDefaultPrompt' method.
    // Doing it this way also sets the default have the textbox already focused, so not keypress is need to initiate input.

    private void rtbTerminalWindow_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Printable keys are always added at the end of the text and of cmdBuffer. The key is marked
      // handled so the box does not also insert it at the caret.
      if (!Char.IsControl(e.KeyChar))
      {
        // user can't edit the text except for these handled code.
        // Always append at the end.
        terminalText.Select(terminalText.TextLength, 0);
        terminalText.AppendText(e.KeyChar.ToString());
        this.cmdBuffer.Append(e.KeyChar);
        e.Handled = true;
      }
    }

    /// <summary>
    /// KeyDown fires before KeyPress, so setting SuppressKeyPress here stops both KeyPress and the
    /// box's own handling of that key.
    /// </summary>
    private void rtbTerminalWindow_KeyDown(object sender, KeyEventArgs e)
    {
      // Any key in the terminal clears an old status message.
      if (!String.IsNullOrEmpty(this.lblTransparentModeStatus.Text))
      {
        updateStatus(this.lblTransparentModeStatus, SystemColors.WindowText, "");
      }

      switch (e.Modifiers)
      {
        case Keys.None:
          switch (e.KeyCode)
          {
            case Keys.Enter:
              terminalText.Select(terminalText.TextLength, 0);

              // Only a non-empty command is sent; Enter on an empty line just prints a new prompt.
              if (!String.IsNullOrEmpty(cmdBuffer.ToString()))
                transparentCommandSend(cmdBuffer.ToString());

              // Cleared before the prompt is written, so a response arriving later appends after a
              // clean line.
              this.clearCommandBuffer();
              // Adds a new line and prompt right away; the response handler later adds its own
              // text and another prompt.
              terminalText.AppendText("\r\n>");
              e.Handled = true;
              // The key press is suppressed so the box does not insert its own line break after
              // the prompt.
              e.SuppressKeyPress = true;
              break;
            case Keys.Back:
            case Keys.Delete:
              // The caret is moved to the end first, so an unhandled Back removes the last typed
              // character.
              terminalText.Select(terminalText.TextLength, 0);
              if (cmdBuffer.Length > 0)
              {
                // Example: buffer "0I" becomes "0", and because the key is not handled the box
                // also deletes the "I" shown at the end.
                cmdBuffer.Remove(cmdBuffer.Length - 1, 1);
              }
              else
              {
                // With an empty buffer the key is swallowed, so the ">" prompt and earlier output
                // cannot be erased.
                e.Handled = true;
                e.SuppressKeyPress = true;
              }
              break;
            default:
              break;
          }
          break;
        case Keys.Control:
          switch (e.KeyCode)
          {
            case Keys.C:
              // Copies only a selection and otherwise lets the key pass, so Ctrl+C never changes
              // cmdBuffer.
              if (terminalText.SelectedText.Length > 0)
              {
                Clipboard.SetText(terminalText.SelectedText);
                e.Handled = true;
                e.SuppressKeyPress = true;
              }
              break;
            case Keys.V:
              // The paste is suppressed after it is done here, so the box does not insert the
              // clipboard text at the caret as well.
              if (Clipboard.ContainsText())
              {
                // Pasted text always goes to the end and into cmdBuffer, matching typed input.
                this.terminalText.Select(terminalText.TextLength, 0);
                this.terminalText.AppendText(Clipboard.GetText());
                this.cmdBuffer.Append(Clipboard.GetText());
                e.Handled = true;
                e.SuppressKeyPress = true;
              }
              break;
            default:
              break;
          }
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// With no power it shows a red status instead of sending, and the command is already cleared
    /// from cmdBuffer by the Enter handler.
    /// </summary>
    private void transparentCommandSend(String cmd)
    {
      if (this.ranger.IsConnected)
      {
        // Plain power is accepted here, unlike the panel check in FillTransparentMode.
        if (this.ranger.Sensor.SensorPowerOn || this.chkExternalPower.Checked)
        {
          this.SDI12TransparentCommandTask(cmd);
        }
        else
        {
          updateStatus(this.lblTransparentModeStatus, Color.Red, "Check Sensor Power");
        }
      }
    }

    /// <summary>
    /// Each send wakes the console first. The reply arrives through the TransparentCommandResponded
    /// event, and this task's status is not read by the caller.
    /// </summary>
    private Task<CommandStatus> SDI12TransparentCommandTask(String cmd)
    {
      return Task.Factory.StartNew(() =>
      {
        CommandStatus status;
        if (this.ranger.IsConnected)
        {
          this.ranger.WakeAndResetConsole();
          status = this.ranger.SDI12.TransparentCommand(cmd);
        }
        else
        {
          status = CommandStatus.NotConnected;
        }
        return status;
      });
    }

    /// <summary>
    /// Raised by ranger.SDI12; Invoke moves the terminal update onto the UI thread.
    /// </summary>
    public void TransparentCommandResponse(object sender, SFCore.SDI12AsyncResponseArgs e)
    {
      this.Invoke(new StringDelegate(this.handleTransparentCommandResponse), e.Response);
    }

    /// <summary>
    /// Writes each reply in bold green, then a normal prompt, so the terminal alternates between
    /// user input and device output.
    /// </summary>
    private void handleTransparentCommandResponse(string response)
    {
      // The caret is moved to the end first, because the style set next applies to text appended
      // at the selection.
      this.terminalText.SelectionStart = this.terminalText.Text.Length;
      this.terminalText.SelectionLength = 0;

      terminalText.SelectionColor = Color.LimeGreen;
      // A new bold Font is made from the terminal's font for each reply and applied to the text
      // added next.
      terminalText.SelectionFont = new Font(terminalText.Font, FontStyle.Bold);
      terminalText.AppendText(response);

      // The normal style is restored before the prompt is appended, so only the response is green
      // and bold.
      terminalText.SelectionColor = terminalText.ForeColor;
      terminalText.SelectionFont = terminalText.Font;
      terminalText.AppendText("\r\n>");
    }


    /// <summary>
    /// Control.Invoke needs a concrete delegate type, so each Invoke call shape has one declared
    /// here.
    /// </summary>
    private delegate void VoidDelegate();
    private delegate void StringDelegate(String s);
    private delegate void LabelColorStringDelegate(Label l, Color c, String s);
    /// <summary>
    /// Returns Boolean so the task loops can cast the object returned by Invoke to bool and use it
    /// as their loop condition.
    /// </summary>
    private delegate Boolean TaskDoneDelegate(CommandStatus status);
    /// <summary>
    /// Lets the change-address task pass the 'to' address to ShowDuplicateAddrWarning on the UI
    /// thread and get back the user's answer.
    /// </summary>
    private delegate Boolean CharDelegateWithResponse(Char c);

    /// <summary>
    /// InitializeComponent never assigns this container, so it stays null and Dispose only reaches
    /// the base call.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Disposes the container only when called with disposing true; the base call then disposes the
    /// form and its child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout: the commands and transparent panels sit on the left, and the
    /// terminal panel starts at x 375. The Shown handler later hides the terminal panel by
    /// narrowing the window. The nine list rows created here, each reading "Unknown", are the fixed
    /// slots that AddSensorData writes and ClearSensorData blanks.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "1"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "2"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "3"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "4"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "5"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "6"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "7"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "8"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "9"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSDI12Configure));
      this.lblChangeSDI12SensorAddress = new System.Windows.Forms.Label();
      this.lblFromAddress = new System.Windows.Forms.Label();
      this.lblToAddress = new System.Windows.Forms.Label();
      this.btnChangeAddress = new System.Windows.Forms.Button();
      this.tbFromAddress = new System.Windows.Forms.TextBox();
      this.btnCancelSensorPowerOverride = new System.Windows.Forms.Button();
      this.btnOverrideSensorPowerControl = new System.Windows.Forms.Button();
      this.SensorPowerLED = new System.Windows.Forms.Panel();
      this.lblSensorPowerControl = new System.Windows.Forms.Label();
      this.btnDetect = new System.Windows.Forms.Button();
      this.lblSensorAddress = new System.Windows.Forms.Label();
      this.lblAcknowledgeActive = new System.Windows.Forms.Label();
      this.tbAddress = new System.Windows.Forms.TextBox();
      this.lblAcknowledgeActiveStatus = new System.Windows.Forms.Label();
      this.tbToAddress = new System.Windows.Forms.TextBox();
      this.SensorPowerStatus = new System.Windows.Forms.Label();
      this.lblChangeAddressStatus = new System.Windows.Forms.Label();
      this.btnQuery = new System.Windows.Forms.Button();
      this.lblSensorPowerWarning = new System.Windows.Forms.Label();
      this.lblAddressQuery = new System.Windows.Forms.Label();
      this.lblAddressQueryStatus = new System.Windows.Forms.Label();
      this.lblAddressQueryInfo = new System.Windows.Forms.Label();
      this.chkExternalPower = new System.Windows.Forms.CheckBox();
      this.lblReadSensor = new System.Windows.Forms.Label();
      this.btnReadSensor = new System.Windows.Forms.Button();
      this.tbReadAddress = new System.Windows.Forms.TextBox();
      this.lblReadAddress = new System.Windows.Forms.Label();
      this.lblMeasureRequest = new System.Windows.Forms.Label();
      this.cbMeasureRequest = new System.Windows.Forms.ComboBox();
      this.lblReadSensorStatus = new System.Windows.Forms.Label();
      this.lviSensorData = new System.Windows.Forms.ListView();
      this.ValuePosition = new System.Windows.Forms.ColumnHeader();
      this.Value = new System.Windows.Forms.ColumnHeader();
      this.sensorDataBox = new System.Windows.Forms.GroupBox();
      this.sdi12CommandsPanel = new System.Windows.Forms.Panel();
      this.transparentPanel = new System.Windows.Forms.Panel();
      this.lblTransparentModeStatus = new System.Windows.Forms.Label();
      this.btnTransparentMode = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.lblTransparentMode = new System.Windows.Forms.Label();
      this.transparentTerminalPanel = new System.Windows.Forms.Panel();
      this.lblTransparentModeTerminal = new System.Windows.Forms.Label();
      this.terminalText = new rucksack.RichTextBoxEx();
      this.sensorDataBox.SuspendLayout();
      this.sdi12CommandsPanel.SuspendLayout();
      this.transparentPanel.SuspendLayout();
      this.transparentTerminalPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblChangeSDI12SensorAddress
      // 
      this.lblChangeSDI12SensorAddress.AutoSize = true;
      this.lblChangeSDI12SensorAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblChangeSDI12SensorAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblChangeSDI12SensorAddress.Location = new System.Drawing.Point(3, 228);
      this.lblChangeSDI12SensorAddress.Margin = new System.Windows.Forms.Padding(3);
      this.lblChangeSDI12SensorAddress.Name = "lblChangeSDI12SensorAddress";
      this.lblChangeSDI12SensorAddress.Size = new System.Drawing.Size(152, 17);
      this.lblChangeSDI12SensorAddress.TabIndex = 103;
      this.lblChangeSDI12SensorAddress.Text = "Change Sensor Address";
      // 
      // lblFromAddress
      // 
      this.lblFromAddress.AutoSize = true;
      this.lblFromAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFromAddress.ForeColor = System.Drawing.Color.Black;
      this.lblFromAddress.Location = new System.Drawing.Point(13, 255);
      this.lblFromAddress.Name = "lblFromAddress";
      this.lblFromAddress.Size = new System.Drawing.Size(35, 15);
      this.lblFromAddress.TabIndex = 104;
      this.lblFromAddress.Text = "From";
      // 
      // lblToAddress
      // 
      this.lblToAddress.AutoSize = true;
      this.lblToAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblToAddress.ForeColor = System.Drawing.Color.Black;
      this.lblToAddress.Location = new System.Drawing.Point(99, 255);
      this.lblToAddress.Name = "lblToAddress";
      this.lblToAddress.Size = new System.Drawing.Size(19, 15);
      this.lblToAddress.TabIndex = 106;
      this.lblToAddress.Text = "To";
      // 
      // btnChangeAddress
      // 
      this.btnChangeAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnChangeAddress.Enabled = false;
      this.btnChangeAddress.FlatAppearance.BorderSize = 0;
      this.btnChangeAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnChangeAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnChangeAddress.ForeColor = System.Drawing.Color.White;
      this.btnChangeAddress.Location = new System.Drawing.Point(13, 281);
      this.btnChangeAddress.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnChangeAddress.Name = "btnChangeAddress";
      this.btnChangeAddress.Size = new System.Drawing.Size(161, 25);
      this.btnChangeAddress.TabIndex = 5;
      this.btnChangeAddress.Text = "Change Address (aAb!)";
      this.btnChangeAddress.UseVisualStyleBackColor = false;
      this.btnChangeAddress.Click += new System.EventHandler(this.btnChangeAddress_Click);
      // 
      // tbFromAddress
      // 
      this.tbFromAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbFromAddress.Location = new System.Drawing.Point(54, 251);
      this.tbFromAddress.Name = "tbFromAddress";
      this.tbFromAddress.Size = new System.Drawing.Size(33, 23);
      this.tbFromAddress.TabIndex = 3;
      this.tbFromAddress.TextChanged += new System.EventHandler(this.tbFromAddress_TextChanged);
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
      // SensorPowerLED
      // 
      this.SensorPowerLED.BackColor = System.Drawing.SystemColors.Control;
      this.SensorPowerLED.ForeColor = System.Drawing.Color.White;
      this.SensorPowerLED.Location = new System.Drawing.Point(147, 10);
      this.SensorPowerLED.Name = "SensorPowerLED";
      this.SensorPowerLED.Size = new System.Drawing.Size(12, 12);
      this.SensorPowerLED.TabIndex = 115;
      // 
      // lblSensorPowerControl
      // 
      this.lblSensorPowerControl.AutoSize = true;
      this.lblSensorPowerControl.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSensorPowerControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblSensorPowerControl.Location = new System.Drawing.Point(6, 6);
      this.lblSensorPowerControl.Name = "lblSensorPowerControl";
      this.lblSensorPowerControl.Size = new System.Drawing.Size(140, 17);
      this.lblSensorPowerControl.TabIndex = 116;
      this.lblSensorPowerControl.Text = "Sensor Power Control";
      // 
      // btnDetect
      // 
      this.btnDetect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnDetect.Enabled = false;
      this.btnDetect.FlatAppearance.BorderSize = 0;
      this.btnDetect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnDetect.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDetect.ForeColor = System.Drawing.Color.White;
      this.btnDetect.Location = new System.Drawing.Point(13, 53);
      this.btnDetect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnDetect.Name = "btnDetect";
      this.btnDetect.Size = new System.Drawing.Size(161, 25);
      this.btnDetect.TabIndex = 1;
      this.btnDetect.Text = "Acknowledge Active (a!)";
      this.btnDetect.UseVisualStyleBackColor = false;
      this.btnDetect.Click += new System.EventHandler(this.btnDetectSensor_Click);
      // 
      // lblSensorAddress
      // 
      this.lblSensorAddress.AutoSize = true;
      this.lblSensorAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSensorAddress.ForeColor = System.Drawing.Color.Black;
      this.lblSensorAddress.Location = new System.Drawing.Point(13, 27);
      this.lblSensorAddress.Name = "lblSensorAddress";
      this.lblSensorAddress.Size = new System.Drawing.Size(87, 15);
      this.lblSensorAddress.TabIndex = 121;
      this.lblSensorAddress.Text = "Sensor Address";
      // 
      // lblAcknowledgeActive
      // 
      this.lblAcknowledgeActive.AutoSize = true;
      this.lblAcknowledgeActive.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAcknowledgeActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblAcknowledgeActive.Location = new System.Drawing.Point(3, 3);
      this.lblAcknowledgeActive.Margin = new System.Windows.Forms.Padding(3);
      this.lblAcknowledgeActive.Name = "lblAcknowledgeActive";
      this.lblAcknowledgeActive.Size = new System.Drawing.Size(130, 17);
      this.lblAcknowledgeActive.TabIndex = 120;
      this.lblAcknowledgeActive.Text = "Acknowledge Active";
      // 
      // tbAddress
      // 
      this.tbAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbAddress.Location = new System.Drawing.Point(106, 23);
      this.tbAddress.Name = "tbAddress";
      this.tbAddress.Size = new System.Drawing.Size(49, 23);
      this.tbAddress.TabIndex = 0;
      this.tbAddress.TextChanged += new System.EventHandler(this.tbAddress_TextChanged);
      // 
      // lblAcknowledgeActiveStatus
      // 
      this.lblAcknowledgeActiveStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAcknowledgeActiveStatus.ForeColor = System.Drawing.Color.Black;
      this.lblAcknowledgeActiveStatus.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.lblAcknowledgeActiveStatus.Location = new System.Drawing.Point(13, 82);
      this.lblAcknowledgeActiveStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblAcknowledgeActiveStatus.Name = "lblAcknowledgeActiveStatus";
      this.lblAcknowledgeActiveStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblAcknowledgeActiveStatus.Size = new System.Drawing.Size(161, 15);
      this.lblAcknowledgeActiveStatus.TabIndex = 124;
      this.lblAcknowledgeActiveStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tbToAddress
      // 
      this.tbToAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbToAddress.Location = new System.Drawing.Point(124, 251);
      this.tbToAddress.Name = "tbToAddress";
      this.tbToAddress.Size = new System.Drawing.Size(33, 23);
      this.tbToAddress.TabIndex = 4;
      this.tbToAddress.TextChanged += new System.EventHandler(this.tbToAddress_TextChanged);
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
      // lblChangeAddressStatus
      // 
      this.lblChangeAddressStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblChangeAddressStatus.ForeColor = System.Drawing.Color.Black;
      this.lblChangeAddressStatus.Location = new System.Drawing.Point(13, 310);
      this.lblChangeAddressStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblChangeAddressStatus.Name = "lblChangeAddressStatus";
      this.lblChangeAddressStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblChangeAddressStatus.Size = new System.Drawing.Size(161, 15);
      this.lblChangeAddressStatus.TabIndex = 127;
      this.lblChangeAddressStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnQuery
      // 
      this.btnQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnQuery.FlatAppearance.BorderSize = 0;
      this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnQuery.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnQuery.ForeColor = System.Drawing.Color.White;
      this.btnQuery.Location = new System.Drawing.Point(13, 168);
      this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnQuery.Name = "btnQuery";
      this.btnQuery.Size = new System.Drawing.Size(161, 25);
      this.btnQuery.TabIndex = 2;
      this.btnQuery.Text = "Address Query (?!)";
      this.btnQuery.UseVisualStyleBackColor = false;
      this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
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
      // lblAddressQuery
      // 
      this.lblAddressQuery.AutoSize = true;
      this.lblAddressQuery.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAddressQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblAddressQuery.Location = new System.Drawing.Point(3, 112);
      this.lblAddressQuery.Margin = new System.Windows.Forms.Padding(3);
      this.lblAddressQuery.Name = "lblAddressQuery";
      this.lblAddressQuery.Size = new System.Drawing.Size(99, 17);
      this.lblAddressQuery.TabIndex = 137;
      this.lblAddressQuery.Text = "Address Query";
      // 
      // lblAddressQueryStatus
      // 
      this.lblAddressQueryStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAddressQueryStatus.ForeColor = System.Drawing.Color.Black;
      this.lblAddressQueryStatus.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.lblAddressQueryStatus.Location = new System.Drawing.Point(13, 197);
      this.lblAddressQueryStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblAddressQueryStatus.Name = "lblAddressQueryStatus";
      this.lblAddressQueryStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblAddressQueryStatus.Size = new System.Drawing.Size(161, 15);
      this.lblAddressQueryStatus.TabIndex = 138;
      this.lblAddressQueryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblAddressQueryInfo
      // 
      this.lblAddressQueryInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAddressQueryInfo.ForeColor = System.Drawing.Color.Black;
      this.lblAddressQueryInfo.Location = new System.Drawing.Point(13, 135);
      this.lblAddressQueryInfo.Name = "lblAddressQueryInfo";
      this.lblAddressQueryInfo.Size = new System.Drawing.Size(161, 29);
      this.lblAddressQueryInfo.TabIndex = 139;
      this.lblAddressQueryInfo.Text = "Connect only one sensor to the SDI-12 bus for a query.";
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
      // lblReadSensor
      // 
      this.lblReadSensor.AutoSize = true;
      this.lblReadSensor.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblReadSensor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblReadSensor.Location = new System.Drawing.Point(184, 3);
      this.lblReadSensor.Margin = new System.Windows.Forms.Padding(3);
      this.lblReadSensor.Name = "lblReadSensor";
      this.lblReadSensor.Size = new System.Drawing.Size(83, 17);
      this.lblReadSensor.TabIndex = 141;
      this.lblReadSensor.Text = "Read Sensor";
      // 
      // btnReadSensor
      // 
      this.btnReadSensor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnReadSensor.FlatAppearance.BorderSize = 0;
      this.btnReadSensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnReadSensor.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnReadSensor.ForeColor = System.Drawing.Color.White;
      this.btnReadSensor.Location = new System.Drawing.Point(188, 281);
      this.btnReadSensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnReadSensor.Name = "btnReadSensor";
      this.btnReadSensor.Size = new System.Drawing.Size(175, 25);
      this.btnReadSensor.TabIndex = 8;
      this.btnReadSensor.Text = "Read Sensor (aMn!)";
      this.btnReadSensor.UseVisualStyleBackColor = false;
      this.btnReadSensor.Click += new System.EventHandler(this.btnReadSensor_Click);
      // 
      // tbReadAddress
      // 
      this.tbReadAddress.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbReadAddress.Location = new System.Drawing.Point(314, 23);
      this.tbReadAddress.Name = "tbReadAddress";
      this.tbReadAddress.Size = new System.Drawing.Size(49, 23);
      this.tbReadAddress.TabIndex = 6;
      this.tbReadAddress.TextChanged += new System.EventHandler(this.tbReadAddress_TextChanged);
      // 
      // lblReadAddress
      // 
      this.lblReadAddress.AutoSize = true;
      this.lblReadAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblReadAddress.ForeColor = System.Drawing.Color.Black;
      this.lblReadAddress.Location = new System.Drawing.Point(190, 27);
      this.lblReadAddress.Name = "lblReadAddress";
      this.lblReadAddress.Size = new System.Drawing.Size(87, 15);
      this.lblReadAddress.TabIndex = 144;
      this.lblReadAddress.Text = "Sensor Address";
      // 
      // lblMeasureRequest
      // 
      this.lblMeasureRequest.AutoSize = true;
      this.lblMeasureRequest.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMeasureRequest.ForeColor = System.Drawing.Color.Black;
      this.lblMeasureRequest.Location = new System.Drawing.Point(190, 52);
      this.lblMeasureRequest.Name = "lblMeasureRequest";
      this.lblMeasureRequest.Size = new System.Drawing.Size(125, 15);
      this.lblMeasureRequest.TabIndex = 146;
      this.lblMeasureRequest.Text = "Measurement Request";
      // 
      // cbMeasureRequest
      // 
      this.cbMeasureRequest.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbMeasureRequest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbMeasureRequest.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbMeasureRequest.FormattingEnabled = true;
      this.cbMeasureRequest.Items.AddRange(new object[] {
            "M!",
            "M1!",
            "M2!",
            "M3!",
            "M4!",
            "M5!",
            "M6!",
            "M7!",
            "M8!",
            "M9!"});
      this.cbMeasureRequest.Location = new System.Drawing.Point(314, 49);
      this.cbMeasureRequest.Name = "cbMeasureRequest";
      this.cbMeasureRequest.Size = new System.Drawing.Size(49, 24);
      this.cbMeasureRequest.TabIndex = 7;
      this.cbMeasureRequest.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
      this.cbMeasureRequest.SelectedIndexChanged += new System.EventHandler(this.cbMeasureRequest_SelectedIndexChanged);
      // 
      // lblReadSensorStatus
      // 
      this.lblReadSensorStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblReadSensorStatus.ForeColor = System.Drawing.Color.Black;
      this.lblReadSensorStatus.Location = new System.Drawing.Point(188, 310);
      this.lblReadSensorStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblReadSensorStatus.Name = "lblReadSensorStatus";
      this.lblReadSensorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblReadSensorStatus.Size = new System.Drawing.Size(175, 15);
      this.lblReadSensorStatus.TabIndex = 148;
      this.lblReadSensorStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lviSensorData
      // 
      this.lviSensorData.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lviSensorData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ValuePosition,
            this.Value});
      this.lviSensorData.FullRowSelect = true;
      this.lviSensorData.GridLines = true;
      this.lviSensorData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lviSensorData.HideSelection = false;
      listViewItem1.UseItemStyleForSubItems = false;
      listViewItem2.UseItemStyleForSubItems = false;
      listViewItem3.UseItemStyleForSubItems = false;
      listViewItem4.UseItemStyleForSubItems = false;
      listViewItem5.UseItemStyleForSubItems = false;
      listViewItem6.UseItemStyleForSubItems = false;
      listViewItem7.UseItemStyleForSubItems = false;
      listViewItem8.UseItemStyleForSubItems = false;
      listViewItem9.UseItemStyleForSubItems = false;
      this.lviSensorData.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9});
      this.lviSensorData.Location = new System.Drawing.Point(2, 21);
      this.lviSensorData.Name = "lviSensorData";
      this.lviSensorData.Size = new System.Drawing.Size(171, 171);
      this.lviSensorData.TabIndex = 0;
      this.lviSensorData.TabStop = false;
      this.lviSensorData.UseCompatibleStateImageBehavior = false;
      this.lviSensorData.View = System.Windows.Forms.View.Details;
      // 
      // ValuePosition
      // 
      this.ValuePosition.Width = 40;
      // 
      // Value
      // 
      this.Value.Width = 130;
      // 
      // sensorDataBox
      // 
      this.sensorDataBox.Controls.Add(this.lviSensorData);
      this.sensorDataBox.Location = new System.Drawing.Point(188, 79);
      this.sensorDataBox.Name = "sensorDataBox";
      this.sensorDataBox.Size = new System.Drawing.Size(175, 195);
      this.sensorDataBox.TabIndex = 150;
      this.sensorDataBox.TabStop = false;
      this.sensorDataBox.Text = "Measurement Data";
      // 
      // sdi12CommandsPanel
      // 
      this.sdi12CommandsPanel.Controls.Add(this.tbReadAddress);
      this.sdi12CommandsPanel.Controls.Add(this.cbMeasureRequest);
      this.sdi12CommandsPanel.Controls.Add(this.lblAcknowledgeActive);
      this.sdi12CommandsPanel.Controls.Add(this.sensorDataBox);
      this.sdi12CommandsPanel.Controls.Add(this.lblToAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblReadSensorStatus);
      this.sdi12CommandsPanel.Controls.Add(this.lblFromAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblChangeSDI12SensorAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblMeasureRequest);
      this.sdi12CommandsPanel.Controls.Add(this.btnChangeAddress);
      this.sdi12CommandsPanel.Controls.Add(this.tbFromAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblReadAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblSensorAddress);
      this.sdi12CommandsPanel.Controls.Add(this.btnReadSensor);
      this.sdi12CommandsPanel.Controls.Add(this.btnDetect);
      this.sdi12CommandsPanel.Controls.Add(this.lblReadSensor);
      this.sdi12CommandsPanel.Controls.Add(this.tbAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblAcknowledgeActiveStatus);
      this.sdi12CommandsPanel.Controls.Add(this.lblAddressQueryInfo);
      this.sdi12CommandsPanel.Controls.Add(this.tbToAddress);
      this.sdi12CommandsPanel.Controls.Add(this.lblAddressQueryStatus);
      this.sdi12CommandsPanel.Controls.Add(this.lblChangeAddressStatus);
      this.sdi12CommandsPanel.Controls.Add(this.lblAddressQuery);
      this.sdi12CommandsPanel.Controls.Add(this.btnQuery);
      this.sdi12CommandsPanel.Enabled = false;
      this.sdi12CommandsPanel.Location = new System.Drawing.Point(3, 80);
      this.sdi12CommandsPanel.Name = "sdi12CommandsPanel";
      this.sdi12CommandsPanel.Size = new System.Drawing.Size(369, 331);
      this.sdi12CommandsPanel.TabIndex = 151;
      // 
      // transparentPanel
      // 
      this.transparentPanel.Controls.Add(this.lblTransparentModeStatus);
      this.transparentPanel.Controls.Add(this.btnTransparentMode);
      this.transparentPanel.Controls.Add(this.label1);
      this.transparentPanel.Controls.Add(this.lblTransparentMode);
      this.transparentPanel.Enabled = false;
      this.transparentPanel.Location = new System.Drawing.Point(3, 414);
      this.transparentPanel.Name = "transparentPanel";
      this.transparentPanel.Size = new System.Drawing.Size(369, 94);
      this.transparentPanel.TabIndex = 152;
      // 
      // lblTransparentModeStatus
      // 
      this.lblTransparentModeStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTransparentModeStatus.ForeColor = System.Drawing.Color.Black;
      this.lblTransparentModeStatus.Location = new System.Drawing.Point(179, 60);
      this.lblTransparentModeStatus.Margin = new System.Windows.Forms.Padding(3);
      this.lblTransparentModeStatus.Name = "lblTransparentModeStatus";
      this.lblTransparentModeStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblTransparentModeStatus.Size = new System.Drawing.Size(184, 17);
      this.lblTransparentModeStatus.TabIndex = 142;
      this.lblTransparentModeStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnTransparentMode
      // 
      this.btnTransparentMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.btnTransparentMode.FlatAppearance.BorderSize = 0;
      this.btnTransparentMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnTransparentMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnTransparentMode.ForeColor = System.Drawing.Color.White;
      this.btnTransparentMode.Location = new System.Drawing.Point(13, 56);
      this.btnTransparentMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnTransparentMode.Name = "btnTransparentMode";
      this.btnTransparentMode.Size = new System.Drawing.Size(161, 25);
      this.btnTransparentMode.TabIndex = 0;
      this.btnTransparentMode.Text = "Enable Transparent Mode";
      this.btnTransparentMode.UseVisualStyleBackColor = false;
      this.btnTransparentMode.Click += new System.EventHandler(this.btnTransparentMode_Click);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(10, 23);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(353, 29);
      this.label1.TabIndex = 140;
      this.label1.Text = "Type and send standard and extended SDI-12 commands to sensor.\r\nReport polling is" +
    " disabled in Transparent Mode.";
      // 
      // lblTransparentMode
      // 
      this.lblTransparentMode.AutoSize = true;
      this.lblTransparentMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTransparentMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblTransparentMode.Location = new System.Drawing.Point(3, 3);
      this.lblTransparentMode.Margin = new System.Windows.Forms.Padding(3);
      this.lblTransparentMode.Name = "lblTransparentMode";
      this.lblTransparentMode.Size = new System.Drawing.Size(119, 17);
      this.lblTransparentMode.TabIndex = 104;
      this.lblTransparentMode.Text = "Transparent Mode";
      // 
      // transparentTerminalPanel
      // 
      this.transparentTerminalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.transparentTerminalPanel.Controls.Add(this.lblTransparentModeTerminal);
      this.transparentTerminalPanel.Controls.Add(this.terminalText);
      this.transparentTerminalPanel.Location = new System.Drawing.Point(375, 0);
      this.transparentTerminalPanel.Name = "transparentTerminalPanel";
      this.transparentTerminalPanel.Size = new System.Drawing.Size(339, 508);
      this.transparentTerminalPanel.TabIndex = 153;
      this.transparentTerminalPanel.Visible = false;
      // 
      // lblTransparentModeTerminal
      // 
      this.lblTransparentModeTerminal.AutoSize = true;
      this.lblTransparentModeTerminal.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTransparentModeTerminal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
      this.lblTransparentModeTerminal.Location = new System.Drawing.Point(3, 3);
      this.lblTransparentModeTerminal.Margin = new System.Windows.Forms.Padding(3);
      this.lblTransparentModeTerminal.Name = "lblTransparentModeTerminal";
      this.lblTransparentModeTerminal.Size = new System.Drawing.Size(174, 17);
      this.lblTransparentModeTerminal.TabIndex = 105;
      this.lblTransparentModeTerminal.Text = "Transparent Mode Terminal";
      // 
      // terminalText
      // 
      this.terminalText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.terminalText.BackColor = System.Drawing.Color.Black;
      this.terminalText.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.terminalText.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.terminalText.ForeColor = System.Drawing.Color.White;
      this.terminalText.HideSelection = false;
      this.terminalText.Location = new System.Drawing.Point(0, 24);
      this.terminalText.Name = "terminalText";
      this.terminalText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
      this.terminalText.Size = new System.Drawing.Size(339, 484);
      this.terminalText.TabIndex = 0;
      this.terminalText.Text = ">";
      this.terminalText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbTerminalWindow_KeyDown);
      this.terminalText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtbTerminalWindow_KeyPress);
      // 
      // frmSDI12Configure
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(714, 508);
      this.Controls.Add(this.transparentTerminalPanel);
      this.Controls.Add(this.transparentPanel);
      this.Controls.Add(this.sdi12CommandsPanel);
      this.Controls.Add(this.chkExternalPower);
      this.Controls.Add(this.lblSensorPowerWarning);
      this.Controls.Add(this.SensorPowerStatus);
      this.Controls.Add(this.btnCancelSensorPowerOverride);
      this.Controls.Add(this.btnOverrideSensorPowerControl);
      this.Controls.Add(this.SensorPowerLED);
      this.Controls.Add(this.lblSensorPowerControl);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.SystemColors.WindowText;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSDI12Configure";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "SDI-12 Configure";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSDI12Configure_FormClosing);
      this.Shown += new System.EventHandler(this.frmSDI12Configure_Shown);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSDI12Configure_KeyDown);
      this.sensorDataBox.ResumeLayout(false);
      this.sdi12CommandsPanel.ResumeLayout(false);
      this.sdi12CommandsPanel.PerformLayout();
      this.transparentPanel.ResumeLayout(false);
      this.transparentPanel.PerformLayout();
      this.transparentTerminalPanel.ResumeLayout(false);
      this.transparentTerminalPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
