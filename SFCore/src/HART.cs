/*
 * Drives the HART features of a Ranger through text commands and parses the reply lines into the
 * shared state. Each public method sends one command through ranger.SendCommand with a line
 * parser, which gets the reply one line at a time through CommandLineEventArgs. The parser updates
 * the bitmaps, flags and Devices table, and sets Success or Exception on the arguments when it
 * meets a closing line. Scans and address changes raise DeviceScanned for each address result.
 * Report lines, whether from the report command or passed to HARTReportParser, fill the per-device
 * metrics, and HARTReportParser also raises MetricReported after each update.
 */
using System;

namespace SFCore
{
	public partial class HART
	{
		// Methods
		public CommandStatus Refresh()
		{
			// Reads the current settings, and HARTShowParser handles each reply line; 5000 is the
			// timeout argument passed by every fixed-length command here.
			return ranger.SendCommand(new Command("hart show", 5000, HARTShowParser));
		}

		/// <summary>
		/// Lines are split on ':' and matched by prefix, and lines without a colon are ignored;
		/// only the text between the first and second colon reaches the checks below.
		/// </summary>
		private void HARTShowParser(object sender, CommandLineEventArgs args)
		{
			string[] split_line = args.Line.Split(new char[] { ':' });
			if (split_line.Length >= 2)
			{
                if (args.Line.StartsWith("HART Config Mode:"))
				{
                    // The text after the colon is split on spaces: the first word is the on/off
                    // state and the second-to-last word is a count of seconds, so the words "On",
                    // "300", "s" give a 300-second timeout.
                    string[] split_line2 = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    ConfigModeOn = split_line2[0].Trim() == "On";
                    if (ConfigModeOn)
                    {
                        // A count that does not parse leaves the earlier ConfigModeTimeout in
                        // place, and when the mode is off the timeout is not touched at all.
                        try { ConfigModeTimeout = new TimeSpan(0, 0, int.Parse(split_line2[split_line2.Length - 2].Trim())); }
                        catch { }
                    }
                    // Stamped whether the mode is on or off, so it marks the last reply line
                    // rather than the last change.
                    ConfigModeTimeoutLastSynced = DateTime.Now; 
				}
                else if (args.Line.StartsWith("HART Multimaster Support:"))
				{
                    // Any text other than exactly "Enabled" after trimming reads as disabled.
                    MultimasterSupport = split_line[1].Trim() == "Enabled";
				}
                else if (args.Line.StartsWith("HART Device Bitmap:"))
				{
					try
					{
                        // The bitmap is read as hex; for example "00A5" gives 0x00A5, which marks
                        // addresses 0, 2, 5 and 7 active.
                        DeviceBitmap = Convert.ToUInt16(split_line[1].Trim(), 16);

                        // Drops the cached device entries for addresses that the new bitmap marks
                        // inactive; entries for active addresses are kept as they are.
                        for (int pa = 0; pa < Devices.Length; ++pa)
                        {
                            if (!DeviceIsActive(pa))
                                Devices[pa] = null;
                        }
					}
					catch { }

					// Only this line sets Success, and it does so even when the hex conversion
					// threw, in which case DeviceBitmap and Devices keep their earlier contents.
					args.Success = true;
				}
			}
		}
		
		/// <summary>
		/// String.Format writes the ushort in decimal, while the reply bitmap is read back as hex;
		/// for example 0x00A5 is sent as "hart devices 165".
		/// </summary>
		public CommandStatus SetDeviceBitmap(ushort bitmap)
		{
			return ranger.SendCommand(new Command(String.Format("hart devices {0}", bitmap), 5000, HARTDevicesParser));
		}

		/// <summary>
		/// Sends the factory_reset keyword in place of a number, and the reply is parsed the same
		/// way as for an explicit bitmap.
		/// </summary>
		public CommandStatus SetDeviceBitmapFactoryDefault()
		{
            return ranger.SendCommand(new Command("hart devices factory_reset", 5000, HARTDevicesParser));
		}

		/// <summary>
		/// Same bitmap handling as in HARTShowParser: the hex value replaces DeviceBitmap, entries
		/// for inactive addresses are nulled, and Success is set even if the conversion threw.
		/// Every other line is ignored.
		/// </summary>
		private void HARTDevicesParser(object sender, CommandLineEventArgs args)
		{
			string[] split_line = args.Line.Split(new char[] { ':' });
            if (split_line.Length >= 2)
            {
                if (args.Line.StartsWith("HART Device Bitmap:"))
                {
                    try
                    {
                        DeviceBitmap = Convert.ToUInt16(split_line[1].Trim(), 16);

                        for (int pa = 0; pa < Devices.Length; ++pa)
                        {
                            if (!DeviceIsActive(pa))
                                Devices[pa] = null;
                        }
                    }
                    catch { }

                    args.Success = true;
                }
            }
		}

		public CommandStatus SetMultimasterSupport(bool enable)
		{
			// Convert.ToInt32 turns the flag into 1 or 0, so the command reads "hart multimaster
			// 1" or "hart multimaster 0".
			return ranger.SendCommand(new Command(String.Format("hart multimaster {0}", Convert.ToInt32(enable)), 5000, HARTMultimasterParser));
		}

		public CommandStatus SetMultimasterSupportFactoryDefault()
		{
			return ranger.SendCommand(new Command("hart multimaster factory_reset", 5000, HARTMultimasterParser));
		}

		/// <summary>
		/// Success is set only on the "HART Multimaster Support:" line, after MultimasterSupport
		/// has been updated from it; other lines change nothing.
		/// </summary>
		private void HARTMultimasterParser(object sender, CommandLineEventArgs args)
		{
			string[] split_line = args.Line.Split(new char[] { ':' });
            if (split_line.Length >= 2)
            {
                if (args.Line.StartsWith("HART Multimaster Support:"))
				{
                    MultimasterSupport = split_line[1].Trim() == "Enabled";
					args.Success = true;
				}
			}
		}

        /// <summary>
        /// Raised once for each address result from a scan or an address change, for found and
        /// not-found addresses alike; handlers read ScannedDeviceWasDiscovered to tell the two
        /// apart.
        /// </summary>
        public event EventHandler<HARTDeviceEventArgs> DeviceScanned;

        public CommandStatus ScanPollingAddresses(byte start_address, byte end_address)
        {
            // Both ends are clamped to 0-15 and the end is raised to at least the start; for
            // example start 20, end 3 becomes 15, 15, and start 4, end 2 becomes 4, 4.
            start_address = Math.Min(start_address, (byte)HART.MAX_HART_ID);
            end_address = Math.Min(Math.Max(start_address, end_address), (byte)HART.MAX_HART_ID);

            // Cleared before sending, so afterwards the bitmap shows only addresses found by this
            // scan, and bits outside the scanned range stay 0.
            ScannedDeviceBitmap = 0;
            // The timeout grows with the range at 5000 plus 1000 per address; addresses 3 to 7
            // give 5000 + 1000 * 5 = 10000.
            return ranger.SendCommand(new Command(String.Format("hart scan {0} {1}", start_address, end_address), 5000 + 1000 * (end_address - start_address + 1), HARTScanParser));
        }

        /// <summary>
        /// Each result line ends with the polling address as its last space-separated word, and a
        /// line whose last word is not a byte is skipped with no event. Only "Scan Complete" sets
        /// Success, and no line here sets Exception.
        /// </summary>
        private void HARTScanParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.StartsWith("Discovered HART Polling Address"))
            {
                string[] split_line1 = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                byte polling_address;
                if (Byte.TryParse(split_line1[split_line1.Length - 1], out polling_address))
                {
                    // Sets bit n for a discovered address n; for example address 5 ORs in 0x0020.
                    ScannedDeviceBitmap |= (ushort)(1 << polling_address);
                    // The event is raised after the bit is updated, so a handler reading
                    // ScannedDeviceWasDiscovered sees the new state.
                    DeviceScanned?.Invoke(this, new HARTDeviceEventArgs(polling_address));
                }
            }
            else if (args.Line.StartsWith("Failed Discovering HART Polling Address"))
            {
                string[] split_line1 = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                byte polling_address;
                if (Byte.TryParse(split_line1[split_line1.Length - 1], out polling_address))
                {
                    // Clears bit n with a mask of all the other bits; for example address 5 ANDs
                    // with 0xFFDF.
                    ScannedDeviceBitmap &= (ushort)(~(1 << polling_address));
                    DeviceScanned?.Invoke(this, new HARTDeviceEventArgs(polling_address));
                }
            }
            else if (args.Line.StartsWith("Scan Complete"))
                args.Success = true;
        }

        /// <summary>
        /// Both addresses must lie in 0-15, or InvalidArgument is returned and no command is sent;
        /// the reply goes to HARTAddressParser.
        /// </summary>
        public CommandStatus ChangePollingAddress(byte current_address, byte new_address)
        {
            if (current_address <= HART.MAX_HART_ID && new_address <= HART.MAX_HART_ID)
                return ranger.SendCommand(new Command(String.Format("hart address {0} {1}", current_address, new_address), 5000, HARTAddressParser));
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Handles the address-change reply, which can contain discovery result lines in the same
        /// form as a scan. A failed discovery or a "Failed Changing" line sets Exception, and a
        /// "Changed" line sets Success.
        /// </summary>
        private void HARTAddressParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.StartsWith("Discovered HART Polling Address"))
            {
                string[] split_line1 = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                byte polling_address;
                if (Byte.TryParse(split_line1[split_line1.Length - 1], out polling_address))
                {
                    // As in the scan parser, a discovered address sets its bit in
                    // ScannedDeviceBitmap, which this command does not clear first.
                    ScannedDeviceBitmap |= (ushort)(1 << polling_address);
                    DeviceScanned?.Invoke(this, new HARTDeviceEventArgs(polling_address));
                }
            }
            else if (args.Line.StartsWith("Failed Discovering HART Polling Address"))
            {
                string[] split_line1 = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                byte polling_address;
                if (Byte.TryParse(split_line1[split_line1.Length - 1], out polling_address))
                {
                    ScannedDeviceBitmap &= (ushort)(~(1 << polling_address));
                    DeviceScanned?.Invoke(this, new HARTDeviceEventArgs(polling_address));
                }

                // Unlike the scan parser, a failed discovery here sets Exception, after the bit
                // has been cleared and the event raised.
                args.Exception = true;
            }
            else if (args.Line.StartsWith("Changed HART Polling Address"))
            {
                // The old address is the third word from the end and the new address is the last
                // word, with one word between them.
                string[] split_line1 = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                byte current_polling_address, new_polling_address;
                if (Byte.TryParse(split_line1[split_line1.Length - 3], out current_polling_address) && Byte.TryParse(split_line1[split_line1.Length-1], out new_polling_address))
                {
                    // The old bit is cleared and reported before the new bit is set, so when both
                    // addresses are equal the bit ends up set; each step raises its own
                    // DeviceScanned.
                    ScannedDeviceBitmap &= (ushort)(~(1 << current_polling_address));
                    DeviceScanned?.Invoke(this, new HARTDeviceEventArgs(current_polling_address));

                    ScannedDeviceBitmap |= (ushort)(1 << new_polling_address);
                    DeviceScanned?.Invoke(this, new HARTDeviceEventArgs(new_polling_address));
                }

                // Success is set even if either address fails to parse, in which case the bitmap
                // and the events are skipped.
                args.Success = true;
            }
            else if (args.Line.StartsWith("Failed Changing HART Polling Address"))
                args.Exception = true;
        }

		/// <summary>
		/// A fresh Devices array is assigned before sending, so the table holds only devices named
		/// in this report, and each address stays null until one of its lines arrives.
		/// </summary>
		public CommandStatus ReportShow()
		{
            Devices = new HARTDevice[NUM_HART_DEVICES];
            return ranger.SendCommand(new Command("hart report show", 5000, HARTReportShowParser));
		}

        /// <summary>
        /// Lines are split on '=': the left part names the device and metric, and the right part is
        /// the value or an error. Lines without '=' are only checked for the end marker, which sets
        /// Success.
        /// </summary>
        private void HARTReportShowParser(object sender, CommandLineEventArgs args)
        {
            string[] split_line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (split_line.Length >= 2)
            {
                if (args.Line.StartsWith("HART"))
                {
                    // The two characters after the "HART" prefix are the decimal polling address,
                    // so a key starting "HART07" gives 7; addresses above 15 are ignored.
                    byte polling_address = byte.Parse(split_line[0].Substring(4, 2));
                    if (polling_address <= HART.MAX_HART_ID)
                    {
                        // An entry is created on the first line for its address and reused after
                        // that, so later lines update the same metric objects.
                        if (Devices[polling_address] == null)
                            Devices[polling_address] = new HARTDevice();
                        Devices[polling_address].PollingAddress = polling_address;

                        string valueOrStatusString;
                        // An error value keeps the number after the word "error": "error 135"
                        // parses as 135 = 0x87, FRAME_CHECKSUM_ERROR, and the value text becomes
                        // "Checksum Error". Any other value resets the device status to SUCCESS
                        // and uses the trimmed text, so Status reflects only the latest line.
                        if (split_line[1].Contains("error"))
                        {
                            int.TryParse(split_line[1].Replace("error", ""), out int device_status);
                            Devices[polling_address].Status = (REQUEST_STATUS)device_status;
                            valueOrStatusString = Devices[polling_address].StatusString;
                        }
                        else
                        {
                            Devices[polling_address].Status = REQUEST_STATUS.SUCCESS;
                            valueOrStatusString = split_line[1].Trim();
                        }

                        // The keys are tested against the whole line and the first match wins. A
                        // Discovery line carries one result that is copied into every metric of
                        // the device, overwriting values from earlier lines.
                        if (args.Line.Contains("Discovery"))
                        {
                            foreach (Metric m in Devices[polling_address].Metrics)
                            {
                                m.status = Devices[polling_address].Status;
                                m.value = valueOrStatusString;
                            }
                        }
                        else if (args.Line.Contains("Tag"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TAG].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TAG].value = valueOrStatusString;
                        }
                        else if (args.Line.Contains("Manufacturer ID"))
                        {
                            // Each metric branch follows the same pattern: store the status, store
                            // the raw text or status text as the value, then on success try to
                            // rewrite the value in a normalized form.
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // byte.Parse rewrites the value in canonical decimal, for example
                                // "007" becomes "7"; text that does not parse as a byte stays as
                                // received.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID].value = byte.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("Device Type"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE].value = byte.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("Device ID"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // Device ID is parsed as a uint, so values up to 4294967295 are
                                // kept in decimal form, and text that does not parse stays as
                                // received.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID].value = uint.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("Device Status"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // The value is read as hex and rewritten with a 0x prefix and at
                                // least two uppercase digits, so "4" becomes "0x04" and "1f"
                                // becomes "0x1F".
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS].value = "0x" + Convert.ToUInt32(valueOrStatusString, 16).ToString("X2"); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("Loop Current"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // The value is split on spaces: the first word is the number, and
                                // the rest of the trimmed text after the first space is the units,
                                // so "4.02 mA" gives value "4.02" and units "mA". Parsing uses the
                                // invariant culture, but ToString uses the current culture's
                                // number format.
                                string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
                                catch { } // failed to parse, don't convert
                                // A value with no second word clears units left from an earlier
                                // line; units are still set when the float parse fails, and on an
                                // error status they are left untouched.
                                if (values.Length >= 2)
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
                                else
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].units = "";
                            }
                        }
                        else if (args.Line.Contains("PV Units"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // Units codes are stored as decimal numbers, not as unit names.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }

                        else if (args.Line.Contains("PV Value"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // Same number-and-units split as the Loop Current branch.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
                                catch { } // failed to parse, don't convert
                                if (values.Length >= 2)
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
                                else
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].units = "";
                            }
                        }
                        else if (args.Line.Contains("SV Units"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // Same byte normalization as the PV Units branch.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("SV Value"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // Same number-and-units split as the Loop Current branch.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
                                catch { } // failed to parse, don't convert
                                if (values.Length >= 2)
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
                                else
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].units = "";
                            }
                        }

                        else if (args.Line.Contains("TV Units"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // Same byte normalization as the PV Units branch.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("TV Value"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // Same number-and-units split as the Loop Current branch.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
                                catch { } // failed to parse, don't convert
                                if (values.Length >= 2)
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
                                else
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].units = "";
                            }
                        }
                        else if (args.Line.Contains("QV Units"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                // Same byte normalization as the PV Units branch.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
                                catch { } // failed to parse, don't convert
                            }
                        }
                        else if (args.Line.Contains("QV Value"))
                        {
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].value = valueOrStatusString;

                            if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
                            {
                                string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // Same number-and-units split as the Loop Current branch; this is
                                // the last key tested, so a line matching none of the keys still
                                // updates the device status but no metric.
                                try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
                                catch { } // failed to parse, don't convert
                                if (values.Length >= 2)
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
                                else
                                    Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].units = "";
                            }
                        }
                    }
                }
            }
            else if (args.Line.StartsWith("End of Reported HART Metrics"))
                args.Success = true;
        }

        /// <summary>
        /// Raised only by HARTReportParser, after each metric update; a Discovery line raises it
        /// once for each of the 14 metrics.
        /// </summary>
        public event EventHandler<HARTMetricEventArgs> MetricReported;	// Data Event for Data Event Handling

        // Status and Other Parsers used in the Data Event Callback function
		internal void HARTReportParser(object sender, CommandLineEventArgs args)
		{
			// Accepts only lines that split into exactly two non-empty parts and contain the
			// "tp_hart:" marker, and ignores everything else, including the report end marker;
			// this parser never sets Success or Exception.
			string[] split_line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
			if (split_line.Length == 2 && args.Line.Contains("tp_hart:"))
			{
                // Everything up to and including the marker is cut away and the rest trimmed, so
                // "x tp_hart: HART03 Tag" becomes "HART03 Tag", which is the same key form the
                // report command's lines use.
                split_line[0] = split_line[0].Substring(split_line[0].IndexOf("tp_hart:")).Replace("tp_hart:", "").Trim();
                if (split_line[0].StartsWith("HART"))
				{
					// Same two-digit address decoding as HARTReportShowParser, and addresses above
					// 15 are ignored.
					byte polling_address = byte.Parse(split_line[0].Substring(4, 2));
                    if (polling_address <= HART.MAX_HART_ID)
					{
						// Unlike ReportShow, this path never replaces the Devices array, so
						// entries persist between reports and are updated in place.
						if (Devices[polling_address] == null)
							Devices[polling_address] = new HARTDevice();
						Devices[polling_address].PollingAddress = polling_address;

						string valueOrStatusString;
						// Same error decoding as HARTReportShowParser: the number after "error"
						// becomes the device status, and its text becomes the value.
						if (split_line[1].Contains("error"))
						{
							int.TryParse(split_line[1].Replace("error", ""), out int device_status);
							Devices[polling_address].Status = (REQUEST_STATUS)device_status;
							valueOrStatusString = Devices[polling_address].StatusString;
						}
						else
                        {
                            Devices[polling_address].Status = REQUEST_STATUS.SUCCESS;
                            valueOrStatusString = split_line[1].Trim();
						}
						
						// The key checks and conversions match those of HARTReportShowParser; each
						// branch then raises MetricReported with the device's polling address and
						// the updated metric.
						if (args.Line.Contains("Discovery"))
						{
							foreach (Metric m in Devices[polling_address].Metrics)
							{
								m.status = Devices[polling_address].Status;
								m.value  = valueOrStatusString;
								// Raised inside the loop after each metric is updated, so handlers
								// get one event per metric in index order.
								MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, m));
							}
						}
						else if (args.Line.Contains("Tag"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TAG].status = Devices[polling_address].Status;
                            Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TAG].value  = valueOrStatusString;
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TAG]));
						}
						else if (args.Line.Contains("Manufacturer ID"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID].value = byte.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							// Raised after the optional byte conversion, so the event carries the
							// canonical text when parsing succeeded and the raw text when it did
							// not.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_MFG_ID]));
						}
						else if (args.Line.Contains("Device Type"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE].value = byte.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_TYPE]));
						}
						else if (args.Line.Contains("Device ID"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID].value = uint.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_ID]));
						}
						else if (args.Line.Contains("Device Status"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								// Same hex rewrite with a 0x prefix as the report command parser.
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS].value = "0x" + Convert.ToUInt32(valueOrStatusString, 16).ToString("X2"); }
								catch { } // failed to parse, don't convert
							}
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_DEV_STS]));
						}
						else if (args.Line.Contains("Loop Current"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
								catch { } // failed to parse, don't convert
								if (values.Length >= 2)
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
								else
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT].units = "";
							}
							// Raised whether or not the float parse succeeded; on a failed parse
							// the value stays as the raw text while units are still set.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_LOOP_CURRENT]));
						}
						else if (args.Line.Contains("PV Units"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							// Units code events carry the decimal code, not a unit name.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_UNITS]));
						}

						else if (args.Line.Contains("PV Value"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
								catch { } // failed to parse, don't convert
								if (values.Length >= 2)
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
								else
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE].units = "";
							}
							// Raised after both value and units have been updated, so handlers can
							// read them together.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_PV_VALUE]));
						}
						else if (args.Line.Contains("SV Units"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_UNITS]));
						}
						else if (args.Line.Contains("SV Value"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
								catch { } // failed to parse, don't convert
								if (values.Length >= 2)
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
								else
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE].units = "";
							}
							// Same value-and-units event as the PV Value branch.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_SV_VALUE]));
						}

						else if (args.Line.Contains("TV Units"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_UNITS]));
						}
						else if (args.Line.Contains("TV Value"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
								catch { } // failed to parse, don't convert
								if (values.Length >= 2)
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
								else
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE].units = "";
							}
							// Same value-and-units event as the PV Value branch.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_TV_VALUE]));
						}
						else if (args.Line.Contains("QV Units"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS].value = byte.Parse(valueOrStatusString).ToString(); }
								catch { } // failed to parse, don't convert
							}
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_UNITS]));
						}
						else if (args.Line.Contains("QV Value"))
						{
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].status = Devices[polling_address].Status;
							Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].value  = valueOrStatusString;

							if (Devices[polling_address].Status == REQUEST_STATUS.SUCCESS)
							{
								string[] values = split_line[1].Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
								try { Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].value = float.Parse(values[0].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(); }
								catch { } // failed to parse, don't convert
								if (values.Length >= 2)
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].units = split_line[1].Trim().Substring(split_line[1].Trim().IndexOf(' ') + 1);
								else
									Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE].units = "";
							}
							// Last branch; a tp_hart line matching none of the keys updates the
							// device status but raises no event.
							MetricReported?.Invoke(this, new HARTMetricEventArgs(Devices[polling_address].PollingAddress, Devices[polling_address].Metrics[HARTDevice.HART_METRIC_QV_VALUE]));
						}
					}
				}
			}
		}
	}
}
