/*
 * Extends the sentinel with HART sub-objects and a fixed table of 18 registers, and keeps both
 * filled from console output. Checkin sends "checkin" and then "hart show". CheckinParser and
 * HARTShowParser copy into the HARTDevice model and the matching register: battery state, slave
 * ID, HART identity, four process variables with units, and alarm states. CheckinCompleted is
 * raised when the last expected line of the HART output arrives. Checkins that the node reports
 * without a pending command come through ConsoleLineReceived, which reuses CheckinParser and then
 * queues "hart show".
 */
using System;
using System.Text;

namespace SFCore
{
    public class SentinelHART : Sentinel
    {
        #region Properties

        public HARTDevice HARTDevice { get; protected set; }
        public byte HARTDeviceStatus { get; protected set; }
        public SensorPower SensorPower { get; protected set; }
        public HARTAlarms HARTAlarms { get; protected set; }
        public HARTConfiguration HARTConfig { get; protected set; }
        public AdaptiveReporting AdaptiveReporting { get; protected set; }
        public Register[] Registers { get; protected set; }
        #endregion

        #region Construction

        public SentinelHART()
        {
            this.Type = SentinelType.HART;
            this.HARTDevice = new HARTDevice();
            this.SensorPower = new SensorPower(this);
            this.HARTAlarms = new HARTAlarms(this);
            this.HARTConfig = new HARTConfiguration(this);
            this.AdaptiveReporting = new AdaptiveReporting(this);

            // The parsers below use these array indexes directly, so reordering the entries breaks
            // them. For example, index 0 holds the manufacturer and type bytes, 5 to 8 the four
            // variables, 12 low battery and 17 battery voltage.
            this.Registers = new Register[18];
            // Holds two bytes: the manufacturer ID in uint8_0 and the HART device type in uint8_1.
            this.Registers[0] = new Register(Register.Type.UInt16, 4000, "HART Mfg. ID/Dev. Type");
            this.Registers[1] = new Register(Register.Type.UInt16, 4001, "HART Dev. ID[2]/Dev. ID[1]");
            this.Registers[2] = new Register(Register.Type.UInt16, 4002, "HART Dev. ID[0]/Field Status");
            this.Registers[3] = new Register(Register.Type.UInt16, 4003, "HART PV Units/SV Units");
            this.Registers[4] = new Register(Register.Type.UInt16, 4004, "HART TV Units/QV Units");
            // Each Float32 entry spans two addresses, which is why the four variables sit at 4005,
            // 4007, 4009 and 4011.
            this.Registers[5] = new Register(Register.Type.Float32, 4005, "HART Primary Variable");
            this.Registers[6] = new Register(Register.Type.Float32, 4007, "HART Secondary Variable");
            this.Registers[7] = new Register(Register.Type.Float32, 4009, "HART Tertiary Variable");
            this.Registers[8] = new Register(Register.Type.Float32, 4011, "HART Quaternary Variable");
            this.Registers[9] = new Register(Register.Type.UInt16, 4013, "HART Device Status Register");
            this.Registers[10] = new Register(Register.Type.UInt16, 4014, "HART Alarm High Alert");
            this.Registers[11] = new Register(Register.Type.UInt16, 4015, "HART Alarm Low Alert");
            this.Registers[12] = new Register(Register.Type.UInt16, 65523, "Low Battery Alarm");
            this.Registers[13] = new Register(Register.Type.UInt16, 65524, "Mainboard FW Version Major");
            this.Registers[14] = new Register(Register.Type.UInt16, 65525, "Mainboard FW Version Minor");
            this.Registers[15] = new Register(Register.Type.UInt16, 65526, "Radio FW Version Major");
            this.Registers[16] = new Register(Register.Type.UInt16, 65527, "Radio FW Version Major");
            this.Registers[17] = new Register(Register.Type.UInt16, 65532, "Battery Voltage (mV)");
        }

        public SentinelHART(Console console):this()
        {
            this.Console = console;
            // Subscribes to every console line so that checkins the node starts on its own are
            // also parsed. The parameterless constructor does not subscribe.
            this.Console.ConsoleLineReceived += new EventHandler<ConsoleLineEventArgs>(ConsoleLineReceived);
        }

        #endregion

        #region Methods

        #region Commands

        #region Info

        /// <summary>
        /// Hides the base method rather than overriding it, so these extra checks run only when it
        /// is called through a SentinelHART reference.
        /// </summary>
        public new CommandStatus ReadDeviceInfo()
        {
            this.DeviceInfoSynced = false;
            this.DeviceInfoValid = false;

            CommandStatus status = base.ReadDeviceInfo();

            if (status == CommandStatus.Succeeded)
            {
                // Synced is set on any successful reply. Valid is set only when the type, name and
                // strap code all match a HART sentinel, and only then is alarm support enabled,
                // for firmware 0.6 or later.
                this.DeviceInfoSynced = true;

                if ((this.DeviceType == Device.Type.Sentinel_HART) &&
                (this.DeviceName == "SENTINEL HART INTERFACE") &&
                (this.StrapCode == SentinelStrapCode.HART))
                {
                    this.DeviceInfoValid = true;
                    this.HARTAlarms.Supported = this.Version.Number >= 0.6m;
                }
            }

            return status;
        }

        #endregion

        /// <summary>
        /// Reads each setting in turn and returns the first status that is not success, leaving
        /// both flags false. The adaptive reporting and alarm reads are skipped when those features
        /// are unsupported, so ReadDeviceInfo should run first to set the flags.
        /// </summary>
        public CommandStatus ReadDeviceSettings()
        {
            this.DeviceSettingsSynced = false;
            this.DeviceSettingsValid = false;

            //Request the settings from the node
            CommandStatus status;
            if (CommandStatus.Succeeded != (status = this.ReadSlaveID()))
            {
                return status;
            }
            if (CommandStatus.Succeeded != (status = this.ReadCheckinInterval()))
            {
                return status;
            }
            if (CommandStatus.Succeeded != (status = this.ReadNodeName()))
            {
                return status;
            }
            if (CommandStatus.Succeeded != (status = this.SensorPower.ReadSensorOnTime()))
            {
                return status;
            }
            if (CommandStatus.Succeeded != (status = this.SensorPower.ReadSensorPowerMode()))
            {
                return status;
            }
            if (CommandStatus.Succeeded != (status = this.SensorPower.ReadSensorPowerState()))
            {
                return status;
            }
            if (this.AdaptiveReportingSupported)
            {
                if (CommandStatus.Succeeded != (status = this.AdaptiveReporting.ReadSettings()))
                {
                    return status;
                }
            }
            if (this.HARTAlarms.Supported)
            {
                if (CommandStatus.Succeeded != (status = this.HARTAlarms.ReadSettings()))
                {
                    return status;
                }
            }
            if (CommandStatus.Succeeded != (status = this.Radio.ReadSettings()))
            {
                return status;
            }
            if (CommandStatus.Succeeded != (status = this.Radio.ReadStatus()))
            {
                return status;
            }

            // Reaching this point means every read succeeded, so the returned status is Succeeded.
            this.DeviceSettingsSynced = true;
            this.DeviceSettingsValid = true;

            return status;
        }

        #region Program

        public CommandStatus ReadProgramList()
        {
            return this.SendCommand(new Command("program list", 5000, this.ProgramListParser));
        }

        /// <summary>
        /// Only the node ID line or the out-of-range slave address message ends the "program list"
        /// command. The other lines just update properties.
        /// </summary>
        private void ProgramListParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            //Sentinel response
            if (args.Line.Contains("current device type is"))
            {
                if (parts.Length >= 5)
                {
                    parts[4] = parts[4].Trim();

                    byte x;
                    // Uses the same "0x" hex extraction as the Device Type line in InfoParser.
                    if (byte.TryParse(parts[4].Substring(parts[4].IndexOf("0x") + 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out x))
                    {
                        this.DeviceType = (Device.Type)x;
                    }
                }
            }
            else if (args.Line.Contains("current wait time is"))
            {
                //Response was OK
                ushort x;
                if (parts.Length >= 6 && ushort.TryParse(parts[4].Trim(), out x))
                {
                    // The fifth word is stored into OnTime_50ms unchanged.
                    this.SensorPower.OnTime_50ms = x;
                }
            }
            else if (args.Line.Contains("current node ID"))
            {
                //Response was OK
                if (parts.Length >= 4)
                {
                    byte x;
                    // The TryParse result is ignored, so an unparseable ID sets SlaveID to 0.
                    byte.TryParse(parts[3].Trim(), out x);
                    this.SlaveID = x;
                }
                args.Success = true;
            }
            else if (args.Line.Contains("Invalid slave address needs to be in the range of 1-240"))
            {
                //Response was OK
                args.Success = true;
            }
        }

        #endregion

        #region Checkin

        public CommandStatus StartCheckin()
        {
            // Sends checkin with a zero timeout and, unlike Checkin, does not request the HART
            // data afterwards.
            return this.SendCommand(new Command("checkin", 0, this.CheckinParser));
        }

        public CommandStatus Checkin()
        {
            //Send the command to the control board to checkin with the node
            CommandStatus status;
            // The timeout starts at 10000 ms. When sensor power is neither disabled nor always on,
            // the sensor on-time is added, so an on-time of 3000 ms gives 13000 ms.
            int timeoutBuffer_msec = 10000;

            //Determine amount of time for node to be awake (in msec)
            if (!this.SensorPower.Disabled && !this.SensorPower.AlwaysOn)
            {
                timeoutBuffer_msec += this.SensorPower.OnTime_ms;
            }


            if (CommandStatus.Succeeded != (status = this.SendCommand(new Command("checkin", timeoutBuffer_msec, this.CheckinParser))))
            {
                return status;
            }

            //Retrieve the HART data from the control board
            status = this.SendCommand(new Command("hart show", 5000, this.HARTShowParser));

            return status;
        }

        /// <summary>
        /// Also called from ConsoleLineReceived for unsolicited lines, where Success marks a line
        /// as part of a checkin reply. "NO HART DEVICE FOUND" is tested before the broader "HART"
        /// match. Lines containing "HART" are accepted without ending the command.
        /// </summary>
        private void CheckinParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);


            //Sentinel response
            if (args.Line.Contains("NO HART DEVICE FOUND"))
            {
                //Response was OK
            }
            else if (args.Line.Contains("HART"))
            {
                //Response was OK
            }
            else if (args.Line.Contains("Using ID"))
            {
                //Response was OK
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                byte x;
                // The ID is the text after '='.
                if (byte.TryParse(parts[1].Trim(), out x))
                {
                    this.SlaveID = x;
                }
            }
            else if (args.Line.Contains("low batt"))
            {
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                
                byte x;
                if (byte.TryParse(parts[1].Trim(), out x))
                {
                    if (x > 0)
                    {
                        // Only the low-battery bit changes and the other bits keep their values.
                        // The whole register is then mirrored to register 12.
                        this.StatusRegister |= STATUS_REGISTER_LOW_BATTERY;
                    }
                    else
                    {
                        this.StatusRegister = (ushort)(this.StatusRegister & ~STATUS_REGISTER_LOW_BATTERY);
                    }

                    this.Registers[12].Value.uint16_0 = this.StatusRegister;
                }
            }
            else if (args.Line.Contains("battery"))
            {
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2)
                {
                    parts = parts[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    ushort value;
                    // Takes the last word after '=' and strips the parentheses and "mV", so
                    // "battery = 3.6V (3600mV)" gives 3600.
                    if (parts.Length >= 1 && ushort.TryParse(parts[parts.Length - 1].Trim(new char[] { '(', ')' }).Replace("mV", ""), out value))
                    {
                        this.BatteryVoltage_mV = value;
                        this.Registers[17].Value.uint16_0 = this.BatteryVoltage_mV;
                    }
                }

                // The battery line ends the checkin reply even when its value does not parse.
                args.Success = true;
            }
            else if (args.Line.Contains("vcc"))
            {
                args.Success = true;
            }
            else if (args.Line.Contains("No Neighbors in 5 Checkins"))
            {
                //Response was OK
                args.Success = true;
            }
            else if (args.Line.Contains("Invalid: slave address needs to be in the range of 1-240"))
            {
                //Response was OK
                args.Success = true;
            }
        }

        /// <summary>
        /// Each recognised "hart show" line updates both the HARTDevice model and its mirrored
        /// register. The reply ends in one of three ways: on "No HART devices found", on the QV
        /// line when alarms are unsupported, or on the Alarm Source line. Branches are tried in
        /// order by substring, so "DEV_STS" is handled before the variable lines.
        /// </summary>
        private void HARTShowParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            //Sentinel response
            if (args.Line.Contains("No HART devices found"))
            {
                // With no device present, the identity and status are zeroed and every variable
                // gets unit 0 and negative infinity, so earlier readings are not kept.
                this.HARTDeviceStatus = 0;
                this.Registers[9].Value.uint16_0 = 0;
                this.HARTDevice.ManufacturerID = 0;
                this.HARTDevice.DeviceType = 0;
                this.HARTDevice.DeviceID = 0;
                this.HARTDevice.FieldDeviceStatus = 0;
                foreach (HARTDevice.HARTVariable v in this.HARTDevice.Variables)
                {
                    v.Unit = 0;
                    v.Value = float.NegativeInfinity;
                }

                this.HARTAlarms.HighAlarmActive = false;
                this.HARTAlarms.LowAlarmActive = false;

                //Response was OK
                args.Success = true;
                this.OnCheckinCompleted(new EventArgs());
            }
            else if (args.Line.Contains("HART DEVICE"))
            {
                //"HART DEVICE 0  (MfrID:05  Type:00  DevID:00.7B.93)"
                if (parts.Length >= 6)
                {
                    // Status 1 marks that a device was found. Splitting the example line on spaces
                    // puts the polling address in word 2 and the "key:value" pairs in words 3 to
                    // 5. For example, "(MfrID:05" splits on ':' to give "05", which parses as 5.
                    this.HARTDeviceStatus = 1;
                    this.Registers[9].Value.uint16_0 = 1;

                    //Modbus ID of the HART device
                    byte pollingAddress;
                    if (byte.TryParse(parts[2], out pollingAddress))
                    {
                        this.HARTDevice.PollingAddress = pollingAddress;
                    }

                    //Manufacturer ID
                    byte mfrID;
                    string[] mfrIDParts = parts[3].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    // The manufacturer ID and device type are parsed as decimal text. If parsing
                    // fails, the previous value is kept.
                    if (mfrIDParts.Length >= 2 && byte.TryParse(mfrIDParts[1], out mfrID))
                    {
                        this.HARTDevice.ManufacturerID = mfrID;
                        this.Registers[0].Value.uint8_0 = mfrID;
                    }

                    //Device type
                    byte deviceType;
                    string[] deviceTypeParts = parts[4].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (deviceTypeParts.Length >= 2 && byte.TryParse(deviceTypeParts[1], out deviceType))
                    {
                        this.HARTDevice.DeviceType = deviceType;
                        this.Registers[0].Value.uint8_1 = deviceType;
                    }

                    //Device ID
                    uint deviceID;
                    string[] idParts = parts[5].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    // Dotted hex, "00.7B.93)" at the end of the line.
                    if (idParts.Length >= 2 && uint.TryParse(idParts[1].TrimEnd(')').Replace(".", ""), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out deviceID))
                    {
                        // Dots are removed and the rest is read as hex, so "00.7B.93)" becomes
                        // 0x007B93, which is 31635.
                        this.HARTDevice.DeviceID = deviceID;
                        // GetBytes follows the machine's byte order. On little-endian hardware
                        // temp[0] is the lowest byte, so 0x007B93 puts 0x00 and 0x7B into register
                        // 1 and 0x93 into the low byte of register 2.
                        byte[] temp = BitConverter.GetBytes(deviceID);
                        this.Registers[1].Value.uint8_0 = temp[2];
                        this.Registers[1].Value.uint8_1 = temp[1];
                        this.Registers[2].Value.uint8_0 = temp[0];
                    }
                }
            }
            else if (args.Line.Contains("DEV_STS"))
            {
                //"|DevID 00.7B.93 DEV_STS:0x00"
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2)
                {
                    parts[1] = parts[1].Trim();

                    byte deviceStatus;
                    // Splitting "|DevID 00.7B.93 DEV_STS:0x00" on ':' leaves "0x00" as part 1,
                    // which is read as hex after "0x".
                    if (byte.TryParse(parts[1].Substring(parts[1].IndexOf("0x") + 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out deviceStatus))
                    {
                        this.HARTDevice.FieldDeviceStatus = deviceStatus;
                        this.Registers[2].Value.uint8_1 = deviceStatus;
                    }
                }
            }
            else if (args.Line.Contains("PV"))
            {
                //"|PV 0.000000 pv_unit=12"
                parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 3)
                {
                    float pv;
                    // Invariant culture lets "0.000000" parse in any locale. The PV unit goes to
                    // the low byte of register 3 and the SV unit to its high byte.
                    if (float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out pv))
                    {
                        this.HARTDevice.Variables[0].Value = pv;
                        this.Registers[5].Value.float32 = pv;
                    }

                    byte pvUnit;
                    string[] pvUnitParts = parts[2].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pvUnitParts.Length >= 2 && byte.TryParse(pvUnitParts[1], out pvUnit))
                    {
                        this.HARTDevice.Variables[0].Unit = pvUnit;
                        this.Registers[3].Value.uint8_0 = pvUnit;
                    }
                }
            }
            else if (args.Line.Contains("SV"))
            {
                //"|SV 0.000000 sv_unit=12"
                parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 3)
                {
                    float sv;
                    if (float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out sv))
                    {
                        this.HARTDevice.Variables[1].Value = sv;
                        this.Registers[6].Value.float32 = sv;
                    }

                    byte svUnit;
                    string[] svUnitParts = parts[2].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (svUnitParts.Length >= 2 && byte.TryParse(svUnitParts[1], out svUnit))
                    {
                        this.HARTDevice.Variables[1].Unit = svUnit;
                        this.Registers[3].Value.uint8_1 = svUnit;
                    }
                }
            }
            else if (args.Line.Contains("TV"))
            {
                //"|TV 0.000000 tv_unit=12"
                parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // The TV and QV units share register 4, in its low and high bytes.
                if (parts.Length >= 3)
                {
                    float tv;
                    if (float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tv))
                    {
                        this.HARTDevice.Variables[2].Value = tv;
                        this.Registers[7].Value.float32 = tv;
                    }

                    byte tvUnit;
                    string[] tvUnitParts = parts[2].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (tvUnitParts.Length >= 2 && byte.TryParse(tvUnitParts[1], out tvUnit))
                    {
                        this.HARTDevice.Variables[2].Unit = tvUnit;
                        this.Registers[4].Value.uint8_0 = tvUnit;
                    }
                }
            }
            else if (args.Line.Contains("QV"))
            {
                //"|QV 0.000000 qv_unit=12"
                parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 3)
                {
                    float qv;
                    if (float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out qv))
                    {
                        this.HARTDevice.Variables[3].Value = qv;
                        this.Registers[8].Value.float32 = qv;
                    }

                    byte qvUnit;
                    string[] qvUnitParts = parts[2].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (qvUnitParts.Length >= 2 && byte.TryParse(qvUnitParts[1], out qvUnit))
                    {
                        this.HARTDevice.Variables[3].Unit = qvUnit;
                        this.Registers[4].Value.uint8_1 = qvUnit;
                    }
                }

                // Without alarm support, the QV line is the last one printed, so the command and
                // checkin complete here. Otherwise completion waits for the Alarm Source line.
                if (false == this.HARTAlarms.Supported)
                {
                    //No more output so we consider the parser done
                    args.Success = true;
                    this.OnCheckinCompleted(new EventArgs());
                }
            }
            else if (args.Line.Contains("Alarm High Alert"))
            {
                //|Sensor Power Mode=1
                //|Alarm High Alert=1
                //|Alarm Low Alert=0
                ushort alarmHigh;
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2 && ushort.TryParse(parts[1].Trim(), out alarmHigh))
                {
                    this.HARTAlarms.HighAlarmActive = alarmHigh > 0;
                    // Any nonzero value is stored as 1, so "Alarm High Alert=3" stores 1.
                    this.Registers[10].Value.uint16_0 = Convert.ToUInt16(alarmHigh > 0);
                }
            }
            else if (args.Line.Contains("Alarm Low Alert"))
            {
                //|Sensor Power Mode=1
                //|Alarm High Alert=1
                //|Alarm Low Alert=0
                ushort alarmLow;
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2 && ushort.TryParse(parts[1].Trim(), out alarmLow))
                {
                    this.HARTAlarms.LowAlarmActive = alarmLow > 0;
                    this.Registers[11].Value.uint16_0 = Convert.ToUInt16(alarmLow > 0);
                }
            }
            else if (args.Line.Contains("Alarm Interval"))
            {
                //|Alarm Interval=2 (2-1hour, 1-30min, 0--off)
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                byte interval;
                if (parts.Length >= 2 && byte.TryParse(parts[1].Trim(), out interval))
                {
                    // The raw number is cast directly to the enum.
                    this.HARTAlarms.Interval = (HARTAlarms.AlarmInterval)interval;
                }
            }
            else if (args.Line.Contains("Alarm Source"))
            {
                //|Alarm Source=1 (0-write on checkin, 1-write on new data)
                parts = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                byte source;
                if (parts.Length >= 2 && byte.TryParse(parts[1].Trim(), out source))
                {
                    this.HARTAlarms.Source = (HARTAlarms.AlarmSource)source;
                }
                
                //No more output so we consider the parser done
                args.Success = true;
                // When alarms are supported, Alarm Source is the final line, so the command ends
                // and the checkin is reported complete here.
                this.OnCheckinCompleted(new EventArgs());
            }
        }

        /// <summary>
        /// Lines are parsed only while no command is pending, so replies to commands this class
        /// sent are not handled twice. A line that CheckinParser marks successful, such as the
        /// battery or vcc line, queues "hart show" to fetch the data from that checkin.
        /// </summary>
        private void ConsoleLineReceived(object sender, ConsoleLineEventArgs args)
        {
            //If the checkin has not been started locally
            if (false == this.Console.CommandPending)
            {
                CommandLineEventArgs eventArgs = new CommandLineEventArgs(args.Line);
                this.CheckinParser(this, eventArgs);
                if (eventArgs.Success)//Indicates a checkin line
                {
                    //Retrieve the HART data from the control board
                    this.EnqueueCommand(new Command("hart show", 5000, this.HARTShowParser));
                }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
