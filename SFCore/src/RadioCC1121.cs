using System;
using System.Globalization;

namespace SFCore
{
    /// <summary>
    /// A class to represent LOAD radios.
    /// See the user manual for more descriptions of the LOAD network model.
    /// </summary>
    public class RadioCC1121 : Radio
    {
        /// <summary>
        /// Minimum Tx power (dBm).
        /// </summary>
        public const sbyte MIN_POWER = -20;

        /// <summary>
        /// Maximum Tx power (dBm).
        /// </summary>
        public const sbyte MAX_POWER = 14;

        private Node node;
        private sbyte power;

        /// <summary>
        /// Returns the node's current Tx power (dBm) level; -20 to 14 dBm.
        /// The property value is updated to the data on the node when the
        /// ReadConfiguration() method is called.
        /// </summary>
        public override sbyte Power
        {
            get
            {
                return power;
            }

            protected internal set
            {
                // Values outside MIN_POWER..MAX_POWER are silently ignored, so a bad reading from
                // the node leaves the previous power unchanged rather than failing.
                if (value >= MIN_POWER && value <= MAX_POWER)
                {
                    power = value;
                }
            }
        }

        /// <summary>
        /// Overridden with a false value since radio short range mode is not supported by CC1121.
        /// </summary>
        public override bool ShortRangeMode
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Overridden with a false value since radio short range mode is not supported by CC1121.
        /// </summary>
        public override bool ShortRangeModeSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the ISM channel frequency offset.
        /// Set by the ReadCalibration() method.
        /// </summary>
        public short CalibrationFreqOffset { get; protected internal set; }

        /// <summary>
        /// Creates an instance of a LOAD radio node.
        /// Any operations that read or write from the node parent will occur on the node pointed to
        /// by the parent node reference.
        /// </summary>
        public RadioCC1121(Node parentNode)
        {
            // All commands in this class are sent through this node, so the radio has no serial
            // connection of its own.
            this.node = parentNode;

            this.Version = new Version();

            this.Status = Radio.RadioStatus.Unknown;
            // -128 is the lowest sbyte value; it is used as the "no reading" RSSI until ReadStatus
            // parses a real value.
            this.RSSI = -128;

            // Power starts at the maximum until ReadConfiguration reports the node's actual
            // setting.
            this.power = MAX_POWER;

            // Network 16 matches group 0, index 0 under the 16 + 8 * group + index formula used by
            // WriteNetworkIndex.
            this.Network = 16;
            this.CorporateID = 0;
        }

        /// <summary>
        /// Read all settings from the device (group 0 only).
        /// See properties above for values written by this method.
        /// </summary>
        public override CommandStatus ReadSettings()
        {
            // All sync and valid flags are cleared first so that a failed or partial read never
            // leaves flags from an earlier read looking current.
            ConfigurationSynced = false;
            ConfigurationValid = false;
            CalibrationSynced = false;
            CalibrationValid = false;
            EncryptionKeySynced = false;
            EncryptionKeyValid = false;

            CommandStatus status;

            // Each read stops at the first non-OK status, so later steps run only after earlier
            // ones succeed.
            status = ReadConfiguration();
            if (status != CommandStatus.Succeeded)
            {
                return status;
            }

            status = ReadCalibration();
            if (status != CommandStatus.Succeeded)
            {
                return status;
            }

            // The passphrase is read only when both the radio and the node support encryption;
            // otherwise the OK status from calibration is returned.
            if (EncryptionSupported && node.EncryptionSupported)
            {
                status = ReadEncryptionPassphrase();
                return status;
            }
            else
            {
                return status;
            }
        }

        /// <summary>
        /// Read the currently configured radio settings from the node.
        /// See the user manual for descriptions of the corresponding parameters.
        /// </summary>
        public override CommandStatus ReadConfiguration()
        {
            // Only the "uart1_baud" line of the response sets this back to true, so a response cut
            // short before that line leaves the configuration unsynced.
            ConfigurationSynced = false;
            return node.SendCommand(new Command("radio show", 5000, RadioShowParser, null));
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio show command response.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The string passed along.</param>
        private void RadioShowParser(object sender, CommandLineEventArgs args)
        {
            // This space-split result is used only by the group-select branch; every other branch
            // splits again on '='.
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // The branches are tested in order and the first matching substring wins.
            // "node_address" is tested before "network" and "corporate ID", so reordering them or
            // adding a broader match earlier can route a line to the wrong field.
            if (args.Line.Contains("Radio SW"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    // Trailing '-' characters are stripped from the version text before it is
                    // parsed into a Version.
                    this.Version = new Version(line[1].Trim().TrimEnd(new char[] { '-' }));
                }
            }
            else if (args.Line.Contains("Radio group select"))
            {
                ushort groupIndex;
                if (line.Length >= 2)
                {
                    // This takes the second space-separated token, so the group number is expected
                    // right after the first word of the line.
                    if (ushort.TryParse(line[1], out groupIndex))
                    {
                        NetworkGroupIndex = groupIndex;
                    }
                }
            }
            else if (args.Line.Contains("key"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                ushort key;
                if (line.Length >= 2)
                {
                    // The key is read as hex; the configuration counts as valid only when it
                    // equals 8731 decimal. A line that fails to parse leaves ConfigurationValid
                    // unchanged, which stays false after ReadSettings.
                    if (ushort.TryParse(line[1].Trim(), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out key))
                    {
                        ConfigurationValid = (key == 8731);
                    }
                }
            }
            else if (args.Line.Contains("radio_mode"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                byte mode;
                if (line.Length >= 2)
                {
                    if (byte.TryParse(line[1].Trim(), out mode))
                    {
                        // The byte is cast to RadioMode without a range check, so an undefined
                        // numeric mode can be stored.
                        Mode = (Radio.RadioMode)mode;
                    }
                }
            }
            else if (args.Line.Contains("radio_power"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                sbyte txPower;
                if (line.Length >= 2)
                {
                    if (sbyte.TryParse(line[1].Trim(), out txPower))
                    {
                        // This goes through the Power setter, so an out-of-range value is dropped.
                        Power = txPower;
                    }
                }
            }
            else if (args.Line.Contains("node_address"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                UInt32 address;
                if (line.Length >= 2)
                {
                    if (UInt32.TryParse(line[1].Trim(), out address))
                    {
                        Address = address;
                    }
                }
            }
            else if (args.Line.Contains("network"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                ushort network;
                if (line.Length >= 2)
                {
                    if (ushort.TryParse(line[1].Trim(), out network))
                    {
                        Network = network;
                    }
                }
            }
            else if (args.Line.Contains("corporate ID"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                ushort corporateID;
                if (line.Length >= 2)
                {
                    if (ushort.TryParse(line[1].Trim(), out corporateID))
                    {
                        CorporateID = corporateID;
                    }
                }
            }
            else if (args.Line.Contains("uart1_baud"))
            {
                // The "uart1_baud" line is treated as the end of the radio show output: it marks
                // the configuration synced and completes the command.
                ConfigurationSynced = true;
                args.Success = true;
            }
        }

        /// <summary>
        /// Sends a command to set the network index byte on the network.
        /// The network index byte is combined with the corporate id byte,
        /// to form a group of 255 possible network addresses for the network.
        /// </summary>
        /// <param name="networkIndex">This byte must be between 0 and 7 inclusive.</param>
        /// <returns>Returns a CommandStatus.</returns>
        public override CommandStatus WriteNetworkIndex(byte networkIndex)
        {
            if (NetworkIndexIsValid(networkIndex))
            {
                // The sent value is the absolute network number, not the index. For example, group
                // 2 with index 3 sends 16 + 16 + 3 = 35. It uses the cached NetworkGroupIndex, so
                // that value should be current, for example from ReadConfiguration, before this is
                // called.
                return node.SendCommand(new Command("radio network " + (16 + (8 * NetworkGroupIndex) + networkIndex).ToString(),
                                        5000, RadioNetworkParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }

        /// <summary>
        /// Sends a command to set the network group index on the network.
        /// </summary>
        /// <param name="networkGroupIndex">This ushort must be between 0 and 8189 inclusive.</param>
        /// <returns>Returns a CommandStatus.</returns>
        public override CommandStatus WriteNetworkGroupIndex(ushort networkGroupIndex)
        {
            // Accepted ranges depend on node capability: 0..8189 with all groups, 0..29 with
            // expanded groups, and 0..7 always. This mirrors NetworkGroupIndexIsValid, so the two
            // must be changed together.
            if ((node.AllNetworkGroupsSupported && networkGroupIndex <= 8189) ||
                (node.ExpandedNetworkGroupsSupported && networkGroupIndex <= 29) ||
                (networkGroupIndex <= 7))
            {
                return node.SendCommand(new Command("radio group " + networkGroupIndex.ToString(),
                                        5000, RadioNetworkParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }

        /// <summary>
        /// Determines if the network group index is within range.
        /// </summary>
        /// <param name="networkGroupIndex">The network group index to test.</param>
        /// <returns>Returns true if within range.</returns>
        public override bool NetworkGroupIndexIsValid(ushort networkGroupIndex)
        {
            return ((node.AllNetworkGroupsSupported && networkGroupIndex <= 8189) ||
                    (node.ExpandedNetworkGroupsSupported && networkGroupIndex <= 29) ||
                    (networkGroupIndex <= 7));
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio network or group command response.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The string passed along.</param>
        private void RadioNetworkParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // "network group" must be checked before "network" because every group line also
            // contains "network". Group lines update the index but do not complete the command.
            if (args.Line.Contains("network group")) //confirmation of setting network group
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                ushort uwRes;
                if (line.Length >= 2)
                {
                    if (ushort.TryParse(line[1].Trim().TrimEnd(new char[] { '-' }), out uwRes))
                    {
                        NetworkGroupIndex = uwRes;
                    }
                }
            }
            else if (args.Line.Contains("network")) //confirmation of setting network
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    ushort uwResult;
                    if (ushort.TryParse(line[1].Trim().TrimEnd(new char[] { '-' }), out uwResult))
                    {
                        Network = uwResult;
                    }
                }
                // Success is set even when the value fails to parse, so any line containing
                // "network" completes the command.
                args.Success = true;
            }
        }

        /// <summary>
        /// Sends a command to set the radio mode.
        /// </summary>
        /// <param name="mode">The radio mode to set.</param>
        /// <returns>Returns a CommandStatus.</returns>
        public override CommandStatus WriteMode(Radio.RadioMode mode)
        {
            if (RadioModeIsValid(mode))
            {
                return node.SendCommand(new Command("radio mode " + ((byte)mode).ToString(),
                                        5000, RadioModeParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }

        /// <summary>
        /// Determines if the radio mode is supported by this radio.
        /// </summary>
        /// <param name="mode">The radio mode to test.</param>
        /// <returns>Returns true if supported.</returns>
        public override bool RadioModeIsValid(Radio.RadioMode mode)
        {
            return (mode == Radio.RadioMode.Node || mode == Radio.RadioMode.SleepingNode);
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio mode command response.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The string passed along.</param>
        private void RadioModeParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // A group line that comes with the mode reply updates the group index but does not
            // complete the command.
            if (args.Line.Contains("network group")) //confirmation of setting network group
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                ushort uwResult;
                if (line.Length >= 2)
                {
                    if (ushort.TryParse(line[1].Trim().TrimEnd(new char[] { '-' }), out uwResult))
                    {
                        NetworkGroupIndex = uwResult;
                    }
                }
            }
            else if (args.Line.Contains("mode")) //confirmation of setting radio mode
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    byte result;
                    if (byte.TryParse(line[1].Trim().TrimEnd(new char[] { '-' }), out result))
                    {
                        Mode = (Radio.RadioMode)result;
                    }
                }
                // Any line containing "mode" completes the command, whether or not its value
                // parses.
                args.Success = true;
            }
        }

        /// <summary>
        /// Sends a command to set the corporate ID used in the network index byte above.
        /// </summary>
        /// <param name="corporateID">This byte must be between 0 and 255 inclusive.</param>
        /// <returns>Returns a CommandStatus.</returns>
        public override CommandStatus WriteCorporateID(ushort corporateID)
        {
            if (CorporateIDIsValid(corporateID))
            {
                // The value is range-checked by CorporateIDIsValid, which is defined elsewhere.
                return node.SendCommand(new Command("radio corpid " + corporateID.ToString(),
                                        5000, RadioCorporateIDParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio corpid command response.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The string passed along.</param>
        private void RadioCorporateIDParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("network group")) //confirmation of setting network group
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                ushort uwResult;
                if (line.Length >= 2)
                {
                    if (ushort.TryParse(line[1].Trim().TrimEnd(new char[] { '-' }), out uwResult))
                    {
                        NetworkGroupIndex = uwResult;
                    }
                }
            }
            else if (args.Line.Contains("corporate ID")) //confirmation of setting corporate ID
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    ushort result;
                    if (ushort.TryParse(line[1].Trim().TrimEnd(new char[] { '-' }), out result))
                    {
                        CorporateID = result;
                    }
                }
                // Any "corporate ID" line completes the command, even when the value fails to
                // parse.
                args.Success = true;
            }
        }

        /// <summary>
        /// Read the ISM channel frequency offset of the radio.
        /// </summary>
        public override CommandStatus ReadCalibration()
        {
            // Cleared here and set again only when the "checksum" line arrives, which ends the cal
            // response.
            CalibrationSynced = false;
            return node.SendCommand(new Command("radio cal", 5000, RadioCalParser, null));
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio cal command response.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The string passed along.</param>
        private void RadioCalParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("key"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    line[1] = line[1].Trim();

                    UInt16 result;
                    // Only the text after "0x" is parsed as hex. If "0x" is absent, IndexOf
                    // returns -1, so Substring starts at index 1 and drops the first character.
                    // Calibration counts as valid only when the value equals 8193 decimal.
                    if (UInt16.TryParse(line[1].Substring(line[1].IndexOf("0x") + 2), NumberStyles.HexNumber,
                                            CultureInfo.CurrentCulture, out result))
                    {
                        CalibrationValid = (result == 8193);
                    }
                }
            }
            else if (args.Line.Contains("freq offset"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    Int16 result;
                    if (Int16.TryParse(line[1].Trim(), out result))
                    {
                        CalibrationFreqOffset = result;
                    }
                }
            }
            else if (args.Line.Contains("checksum"))
            {
                CalibrationSynced = true;
                args.Success = true;
            }
        }

        /// <summary>
        /// Read the encryption passphrase from the radio. Encryption must be enabled for this to work.
        /// </summary>
        public override CommandStatus ReadEncryptionPassphrase()
        {
            EncryptionKeySynced = false;
            // Without support on both the radio and the node, no command is sent and NotSupported
            // is returned with the key left unsynced.
            if (EncryptionSupported && node.EncryptionSupported)
            {
                return node.SendCommand(new Command("radio key",
                                        5000, RadioKeyParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        /// <summary>
        /// Encrypt your LOAD network. Ensure all radios and nodes on a net share the same passphrase.
        /// Passphrase must be 6 ASCII characters between '0' and '~'.
        /// </summary>
        public override CommandStatus WriteEncryptionPassphrase(string passphrase, bool writeOnly)
        {
            if (EncryptionSupported && node.EncryptionSupported)
            {
                // A null or empty passphrase sends "radio key e" instead of a write.
                if (String.IsNullOrEmpty(passphrase))
                {
                    return node.SendCommand(new Command("radio key e", 5000, RadioKeyParser, null));
                }
                else if (EncryptionPassphraseIsValid(passphrase))
                {
                    // writeOnly selects the 'w' prefix instead of 'r'; the passphrase is appended
                    // directly after that letter with no space.
                    if (writeOnly)
                    {
                        return node.SendCommand(new Command("radio key w" + passphrase,
                            5000, RadioKeyParser, null));
                    }
                    else
                    {
                        return node.SendCommand(new Command("radio key r" + passphrase,
                            5000, RadioKeyParser, null));
                    }
                }
                else
                {
                    return CommandStatus.InvalidArgument;
                }
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio key command response.
        /// </summary>
        private void RadioKeyParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // This matches capital "Key" only, unlike the lowercase "key" checks in the other
            // parsers.
            if (args.Line.Contains("Key"))
            {
                // The reply is split on ':', so a key that itself contains ':' is cut at the first
                // ':'.
                line = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length >= 2)
                {
                    line[1] = line[1].Trim();
                    if (line[1] == "Not Set")
                    {
                        EncryptionKey = "";
                        EncryptionKeyHidden = false;
                    }
                    else if (line[1] == "Not Readable")
                    {
                        EncryptionKey = "";
                        // An unreadable key is stored as empty and flagged as hidden, to tell it
                        // apart from a key that is not set.
                        EncryptionKeyHidden = true;
                    }
                    else
                    {
                        EncryptionKey = line[1];
                        EncryptionKeyHidden = false;
                    }
                }

                // Any "Key" line marks the key synced and valid and completes the command, even if
                // it had no ':' value to parse.
                EncryptionKeySynced = true;
                EncryptionKeyValid = true;
                args.Success = true;
            }
        }

        /// <summary>
        /// Read the radio's received signal strength (RSSI), and connection status.
        /// </summary>
        public override CommandStatus ReadStatus()
        {
            StatusSynced = false;
            // Status and RSSI are reset before sending, so a failed command leaves the Unknown and
            // -128 defaults rather than stale values.
            Status = Radio.RadioStatus.Unknown;
            RSSI = -128;
            return node.SendCommand(new Command("radio", 5000, RadioParser, null));
        }

        /// <summary>
        /// Handles serial port input from a LOAD radio command response.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The string passed along.</param>
        private void RadioParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // "NOT CONNECTED" must be tested before "CONNECTED" because the first contains the
            // second.
            if (args.Line.Contains("RSSI"))
            {
                line = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                sbyte result;
                if (line.Length >= 2)
                {
                    // The value after '=' is parsed without Trim, so surrounding spaces in the
                    // reply make the parse fail and leave RSSI at -128.
                    if (sbyte.TryParse(line[1], out result))
                    {
                        RSSI = result;
                    }
                }
            }
            else if (args.Line.Contains("NOT CONNECTED"))
            {
                Status = Radio.RadioStatus.Disconnected;
                args.Success = true;
            }
            else if (args.Line.Contains("CONNECTED"))
            {
                Status = Radio.RadioStatus.Connected;
                args.Success = true;
            }
            else if (args.Line.Contains("* invalid operand")) //invalid radio op. assume the radio doesnt support the op, not error
            {
                // An "invalid operand" reply still completes the command, and Status stays
                // Unknown.
                args.Success = true;
            }
        }
    }
}
