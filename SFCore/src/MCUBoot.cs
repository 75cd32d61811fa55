/*
 * Drives firmware management on a device through the Ranger console using a layered serial
 * protocol. Each request is a CBOR map behind an 8-byte management header, framed with a length
 * and CRC-16, Base64 encoded, and sent between two start bytes and a newline. The public commands
 * build a request, switch the console to binary mode, send it through Ranger.SendCommand with a
 * parser callback, and switch back to text. Each parser unwraps the reply layer by layer and marks
 * success only when op, group, id and the shared sequence number match the last request. Image
 * upload loops over blocks while its parser advances the shared offset and raises progress events.
 */
using System;
using System.Text;
using PeterO.Cbor;

namespace SFCore
{
    public class MCUBoot
    {
        /// <summary>
        /// Carries upload progress as a percentage of the image, computed in ImageUploadParser.
        /// </summary>
        public class ProgressEventArgs : EventArgs
        {
            public decimal Progress { get; }

            public ProgressEventArgs(decimal progress)
            {
                Progress = progress;
            }
        }

        private Ranger ranger;
        /// <summary>
        /// The two bytes that open every packet; both building and parsing check for them.
        /// </summary>
        private const byte SERIAL_PKT_START1 = 6;
        private const byte SERIAL_PKT_START2 = 9;
        private const byte SERIAL_DATA_START1 = 4;
        private const byte SERIAL_DATA_START2 = 20;
        private const int SERIAL_WRAPPER_SIZE = 2;
        private const int SERIAL_MAX_SIZE = 512;

        /// <summary>
        /// Each response op is its request op plus one, and the parsers check for that value.
        /// </summary>
        private const byte NMGR_OP_READ = 0;
        private const byte NMGR_OP_READ_RSP = 1;
        private const byte NMGR_OP_WRITE = 2;
        private const byte NMGR_OP_WRITE_RSP = 3;
        private const UInt16 MGMT_GROUP_ID_DEFAULT = 0;
        private const UInt16 MGMT_GROUP_ID_IMAGE = 1;
        private const byte NMGR_ID_CONS_ECHO_CTRL = 1;
        private const byte NMGR_ID_RESET = 5;
        private const byte IMGMGR_NMGR_ID_STATE = 0;
        private const byte IMGMGR_NMGR_ID_UPLOAD = 1;
        /// <summary>
        /// Header layout: op, flags, 16-bit length, 16-bit group, sequence, command id.
        /// </summary>
        private const int NMGR_HDR_SIZE = 8;
        private const int NMGR_WRAPPER_SIZE = 4;

        /// <summary>
        /// Stays true while ImageUpload loops; CancelImageUpload clears it so the loop stops before
        /// the next block.
        /// </summary>
        public bool UploadingImage { get; private set; }
        public event EventHandler<ProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Total image size, sent once with the first block and used as the progress denominator.
        /// </summary>
        private long image_length;
        /// <summary>
        /// Sequence number of the last request; build_nmp_message increments it and the parsers
        /// accept only replies carrying the same value. As a byte it wraps from 255 to 0.
        /// </summary>
        private byte sequence;
        /// <summary>
        /// Next image byte to send; the device's reply sets it in ImageUploadParser, not the
        /// sending loop.
        /// </summary>
        private long offset;
        /// <summary>
        /// Upper bound on a framed packet's length, which therefore also caps the raw data per
        /// block.
        /// </summary>
        private const int MAX_IMAGE_DATA_BLOCK_SIZE = 512;

        public MCUBoot(Ranger ranger)
        {
            this.ranger = ranger;
        }

        /// <summary>
        /// Frames a management message: a 16-bit big-endian length counting the message plus its
        /// 2-byte CRC, then the message, then its CRC-16 big-endian. This payload is Base64 encoded
        /// and wrapped with the two start bytes and a trailing newline. A 10-byte message gives a
        /// 14-byte payload with length field 12, 20 Base64 characters, and a 23-byte packet.
        /// </summary>
        private byte[] build_nmp_serial_packet(byte[] message)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] payload = new byte[message.Length + 4];
            byte[] length = BitConverter.GetBytes((UInt16)(message.Length + 2));
            byte[] crc = BitConverter.GetBytes(Crc16Ccitt.ComputeChecksum(message));
            // GetBytes yields host byte order; writing index 1 first puts the value out big-endian
            // on a little-endian host, matching the swaps done when parsing.
            payload[0] = length[1];
            payload[1] = length[0];
            Buffer.BlockCopy(message, 0, payload, 2, message.Length);
            payload[message.Length + 2] = crc[1];
            payload[message.Length + 3] = crc[0];
            // message is base64 encoded
            byte[] data = encoding.GetBytes(Convert.ToBase64String(payload));
            // encoded message put into serial packet
            byte[] nmp_serial_packet = new byte[data.Length + 2 + 1];
            nmp_serial_packet[0] = SERIAL_PKT_START1;
            nmp_serial_packet[1] = SERIAL_PKT_START2;
            Buffer.BlockCopy(data, 0, nmp_serial_packet, 2, data.Length);
            nmp_serial_packet[nmp_serial_packet.Length - 1] = (byte)'\n';

            return nmp_serial_packet;
        }

        /// <summary>
        /// Reverses the framing for a reply, which must start with the two start bytes and end with
        /// a newline then a carriage return. The text between those is Base64 decoded. The leading
        /// length must equal the decoded size minus 2, and the trailing CRC must match the message.
        /// Any exception, such as a too-short array or bad Base64, is swallowed and yields false
        /// with a null message.
        /// </summary>
        private bool parse_nmp_serial_packet(byte[] packet, out byte[] nmp_message)
        {
            try
            {
                if ((packet[0] == SERIAL_PKT_START1) &&
                    (packet[1] == SERIAL_PKT_START2) &&
                    (packet[packet.Length - 2] == (byte)'\n') &&
                    (packet[packet.Length - 1] == (byte)'\r'))
                {
                    ASCIIEncoding encoding = new ASCIIEncoding();

                    // Base64 decode
                    byte[] rsp = Convert.FromBase64CharArray(encoding.GetChars(packet), 2, packet.Length - 4);

                    // length is given in Big Endian format
                    Array.Reverse(rsp, 0, 2);
                    var length = BitConverter.ToUInt16(rsp, 0);

                    // crc is given in Big Endian format
                    Array.Reverse(rsp, rsp.Length - 2, 2);
                    var crc = BitConverter.ToUInt16(rsp, rsp.Length - 2);

                    // The message is the decoded data without its 2-byte length in front and its
                    // 2-byte CRC behind.
                    byte[] msg = new byte[rsp.Length - 4];
                    Buffer.BlockCopy(rsp, 2, msg, 0, rsp.Length - 4);

                    if ((length == rsp.Length - 2) && (crc == Crc16Ccitt.ComputeChecksum(msg)))
                    {
                        nmp_message = msg;
                        return true;
                    }
                }
            }
            catch { }

            nmp_message = null;
            return false;
        }

        /// <summary>
        /// Prepends the 8-byte header to a CBOR payload with flags set to 0, writing the low two
        /// bytes of the payload length and of the group in big-endian order. Incrementing the
        /// shared sequence here gives every built request a new number, which its parser later
        /// compares against the reply.
        /// </summary>
        private byte[] build_nmp_message(byte op, UInt16 group, byte id, byte[] payload)
        {
            byte[] message = new byte[payload.Length + NMGR_HDR_SIZE];
            byte[] length = BitConverter.GetBytes(payload.Length);
            byte[] good = BitConverter.GetBytes(group);
            message[0] = op;
            message[1] = 0;
            message[2] = length[1];
            message[3] = length[0];
            message[4] = good[1];
            message[5] = good[0];
            message[6] = ++sequence;   // sequence, increment for every new request
            message[7] = id;
            Buffer.BlockCopy(payload, 0, message, NMGR_HDR_SIZE, payload.Length);
            return message;
        }

        /// <summary>
        /// Splits a reply into header fields and payload. It is accepted only when the header's
        /// length equals the number of bytes after the header. The byte swaps happen in place on
        /// the given array, so parsing the same array again would read swapped fields. Input
        /// shorter than the header, or with a mismatched length, returns false with every output
        /// zeroed and the payload null.
        /// </summary>
        private bool parse_nmp_message(byte[] message, out byte op, out UInt16 group, out byte seq, out byte id, out byte[] payload)
        {
            if (message.Length >= NMGR_HDR_SIZE)
            {
                op = message[0];
                Array.Reverse(message, 2, 2);  // length is given in Big Endian format
                var length = BitConverter.ToUInt16(message, 2);
                Array.Reverse(message, 4, 2);  // group is given in Big Endian format
                group = BitConverter.ToUInt16(message, 4);
                seq = message[6];
                id = message[7];
                if (length == message.Length - NMGR_HDR_SIZE)
                {
                    payload = new byte[length];
                    Buffer.BlockCopy(message, NMGR_HDR_SIZE, payload, 0, length);
                    return true;
                }
            }

            op = 0;
            group = 0;
            seq = 0;
            id = 0;
            payload = null;
            return false;
        }

        /// <summary>
        /// Sends a bare newline with a zero timeout and no parser, discarding the returned status.
        /// </summary>
        public void Clear_Command()
        {
            ranger.SendCommand(new Command(new byte[] { (byte)'\n' }, 0));
        }

        /// <summary>
        /// Sends a write to the default group's echo-control command with an empty CBOR map as
        /// payload. The console is in binary mode only for the duration of SendCommand and returns
        /// to text afterwards, whatever the status.
        /// </summary>
        public CommandStatus ConsoleEchoControl()
        {
            CBORObject cbor = CBORObject.NewMap();
            byte[] packet = build_nmp_serial_packet(build_nmp_message(NMGR_OP_WRITE, MGMT_GROUP_ID_DEFAULT, NMGR_ID_CONS_ECHO_CTRL, cbor.EncodeToBytes()));
            ranger.Console.Mode = ConsoleVT102.DataMode.Binary;
            var status = ranger.SendCommand(new Command(packet, 1000, ConsoleEchoControlParser));
            ranger.Console.Mode = ConsoleVT102.DataMode.Text;
            return status;
        }

        /// <summary>
        /// Sets Success only when the reply unwraps cleanly and is a write response for the default
        /// group with the current sequence and the echo-control id. Its CBOR map must also hold an
        /// integer rc of 0. Any other reply leaves Success unchanged.
        /// </summary>
        private void ConsoleEchoControlParser(object sender, CommandDataEventArgs args)
        {
            byte[] nmp_message;
            byte nmpop, seq, id;
            UInt16 group;
            byte[] payload;

            if (parse_nmp_serial_packet(args.Data, out nmp_message))
            {
                if (parse_nmp_message(nmp_message, out nmpop, out group, out seq, out id, out payload))
                {
                    if ((nmpop == NMGR_OP_WRITE_RSP) &&
                        (group == MGMT_GROUP_ID_DEFAULT) &&
                        (seq == sequence) &&
                        (id == NMGR_ID_CONS_ECHO_CTRL))
                    {
                        if (payload != null)
                        {
                            var cbor = CBORObject.DecodeFromBytes(payload);
                            if (cbor.Type == PeterO.Cbor.CBORType.Map)
                            {
                                CBORObject value;

                                value = cbor.GetOrDefault("rc", null);
                                if ((value != null) && (value.Type == PeterO.Cbor.CBORType.Integer) && value.IsNumber && value.AsNumber().IsZero())
                                {
                                    args.Success = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same request path as ConsoleEchoControl, aimed at the reset command.
        /// </summary>
        public CommandStatus Reset()
        {
            CBORObject cbor = CBORObject.NewMap();
            byte[] packet = build_nmp_serial_packet(build_nmp_message(NMGR_OP_WRITE, MGMT_GROUP_ID_DEFAULT, NMGR_ID_RESET, cbor.EncodeToBytes()));
            ranger.Console.Mode = ConsoleVT102.DataMode.Binary;
            var status = ranger.SendCommand(new Command(packet, 1000, ResetParser));
            ranger.Console.Mode = ConsoleVT102.DataMode.Text;
            return status;
        }

        /// <summary>
        /// Applies the same checks as ConsoleEchoControlParser, but for the reset id.
        /// </summary>
        private void ResetParser(object sender, CommandDataEventArgs args)
        {
            byte[] nmp_message;
            byte nmpop, seq, id;
            UInt16 group;
            byte[] payload;

            if (parse_nmp_serial_packet(args.Data, out nmp_message))
            {
                if (parse_nmp_message(nmp_message, out nmpop, out group, out seq, out id, out payload))
                {
                    if ((nmpop == NMGR_OP_WRITE_RSP) &&
                        (group == MGMT_GROUP_ID_DEFAULT) &&
                        (seq == sequence) &&
                        (id == NMGR_ID_RESET))
                    {
                        if (payload != null)
                        {
                            var cbor = CBORObject.DecodeFromBytes(payload);
                            if (cbor.Type == PeterO.Cbor.CBORType.Map)
                            {
                                CBORObject value;

                                value = cbor.GetOrDefault("rc", null);
                                if ((value != null) && (value.Type == PeterO.Cbor.CBORType.Integer) && value.IsNumber && value.AsNumber().IsZero())
                                {
                                    args.Success = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the image group's state command, waiting longer than the default-group commands
        /// do.
        /// </summary>
        public CommandStatus ImageList()
        {
            CBORObject cbor = CBORObject.NewMap();
            byte[] packet = build_nmp_serial_packet(build_nmp_message(NMGR_OP_READ, MGMT_GROUP_ID_IMAGE, IMGMGR_NMGR_ID_STATE, cbor.EncodeToBytes()));
            ranger.Console.Mode = ConsoleVT102.DataMode.Binary;
            var status = ranger.SendCommand(new Command(packet, 5000, ImageListParser));
            ranger.Console.Mode = ConsoleVT102.DataMode.Text;
            return status;
        }

        /// <summary>
        /// Success here needs only an images entry that is a CBOR array; its contents are not read.
        /// </summary>
        private void ImageListParser(object sender, CommandDataEventArgs args)
        {
            byte[] nmp_message;
            byte nmpop, seq, id;
            UInt16 group;
            byte[] payload;

            if (parse_nmp_serial_packet(args.Data, out nmp_message))
            {
                if (parse_nmp_message(nmp_message, out nmpop, out group, out seq, out id, out payload))
                {
                    if ((nmpop == NMGR_OP_READ_RSP) &&
                        (group == MGMT_GROUP_ID_IMAGE) &&
                        (seq == sequence) &&
                        (id == IMGMGR_NMGR_ID_STATE))
                    {
                        if (payload != null)
                        {
                            var cbor = CBORObject.DecodeFromBytes(payload);
                            if (cbor.Type == PeterO.Cbor.CBORType.Map)
                            {
                                CBORObject value;

                                value = cbor.GetOrDefault("images", null);
                                if ((value != null) && (value.Type == PeterO.Cbor.CBORType.Array))
                                {
                                    args.Success = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the image block by block and returns the status of the last send. A null or
        /// empty image returns InvalidArgument without touching the console mode.
        /// </summary>
        public CommandStatus ImageUpload(byte[] image_data)
        {
            var status = CommandStatus.InvalidArgument;

            if ((image_data != null) && (image_data.Length != 0))
            {
                UploadingImage = true;
                image_length = image_data.Length;
                offset = 0;
                ranger.Console.Mode = ConsoleVT102.DataMode.Binary;
                // Stops when the device-reported offset reaches the end or CancelImageUpload
                // clears the flag. Only ImageUploadParser moves the offset, taking it from the
                // reply, so a reply that repeats an offset makes the next block resend from there.
                while ((offset < image_data.Length) && UploadingImage)
                {
                    long length;

                    // Determine length
                    if (image_data.Length - offset > MAX_IMAGE_DATA_BLOCK_SIZE)
                    {
                        length = MAX_IMAGE_DATA_BLOCK_SIZE;
                    }
                    else
                    {
                        length = image_data.Length - offset;
                    }

                    byte[] packet;
                    // Shrinks the block until the framed packet fits the limit. Base64 turns 3
                    // bytes into 4, so the excess packet bytes times 3/4 approximates the raw
                    // bytes to drop. For example, a 600-byte packet is 88 bytes over, so the block
                    // loses 66 bytes before retrying.
                    do
                    {
                        CBORObject cbor;

                        byte[] image_block = new byte[length];
                        Buffer.BlockCopy(image_data, (int)offset, image_block, 0, (int)length);

                        cbor = CBORObject.NewMap();
                        cbor.Add("data", image_block);
                        if (offset == 0)
                        {
                            // need to include image length
                            cbor.Add("len", image_length);
                        }
                        // Every block states its offset so the device can place it.
                        cbor.Add("off", offset);

                        packet = build_nmp_serial_packet(build_nmp_message(NMGR_OP_WRITE, MGMT_GROUP_ID_IMAGE, IMGMGR_NMGR_ID_UPLOAD, cbor.EncodeToBytes()));
                        if (packet.Length > MAX_IMAGE_DATA_BLOCK_SIZE)
                            length -= (packet.Length - MAX_IMAGE_DATA_BLOCK_SIZE) * 3 / 4;
                    }
                    while (packet.Length > MAX_IMAGE_DATA_BLOCK_SIZE);

                    // A failed or timed-out block ends the upload, and the console still returns
                    // to text mode below.
                    status = ranger.SendCommand(new Command(packet, 10000, ImageUploadParser));
                    if (status != CommandStatus.Succeeded)
                    {
                        break;
                    }
                }
                ranger.Console.Mode = ConsoleVT102.DataMode.Text;
                UploadingImage = false;
            }
            return status;
        }

        /// <summary>
        /// Beyond the rc of 0 check, requires an integer off, stores it as the next offset, and
        /// raises ProgressChanged with off * 100 / image length; 1024 of 4096 bytes reports 25.
        /// Success is set only after both values pass their checks.
        /// </summary>
        private void ImageUploadParser(object sender, CommandDataEventArgs args)
        {
            byte[] nmp_message;
            byte nmpop, seq, id;
            UInt16 group;
            byte[] payload;

            if (parse_nmp_serial_packet(args.Data, out nmp_message))
            {
                if (parse_nmp_message(nmp_message, out nmpop, out group, out seq, out id, out payload))
                {
                    if ((nmpop == NMGR_OP_WRITE_RSP) &&
                        (group == MGMT_GROUP_ID_IMAGE) &&
                        (seq == sequence) &&
                        (id == IMGMGR_NMGR_ID_UPLOAD))
                    {
                        if (payload != null)
                        {
                            var cbor = CBORObject.DecodeFromBytes(payload);
                            if (cbor.Type == PeterO.Cbor.CBORType.Map)
                            {
                                CBORObject value;

                                value = cbor.GetOrDefault("rc", null);
                                if ((value != null) && (value.Type == PeterO.Cbor.CBORType.Integer) && value.IsNumber && value.AsNumber().IsZero())
                                {
                                    value = cbor.GetOrDefault("off", null);
                                    if ((value != null) && (value.Type == PeterO.Cbor.CBORType.Integer) && value.IsNumber)
                                    {
                                        offset = value.AsInt64Value();
                                        ProgressChanged?.Invoke(this, new ProgressEventArgs(((decimal)offset * 100) / (decimal)image_length));
                                        args.Success = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only clears the flag: a block already sent runs to completion, and the loop exits before
        /// sending the next one.
        /// </summary>
        public void CancelImageUpload()
        {
            UploadingImage = false;
        }
    }
}
