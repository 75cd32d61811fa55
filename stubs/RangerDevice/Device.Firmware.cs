// Stand-in device (test tool, not product code): firmware updates. "serial_loader" powers the
// modem down and leaves the shell for the serial loader, where the console carries SMP frames
// (Shell.cs checks their framing) answered in CBOR as the library's MCUBoot reads them: echo
// control, image state, image upload and reset. The upload overwrites the image; at reset the
// loader boots it only when its header and SHA-256 check out, with the version its header gives,
// and otherwise stays in the loader. "fwupdate <file>" downloads a modem firmware delta from the
// update server while the modem is online and reboots to apply it.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using PeterO.Cbor;

namespace RangerDevice
{
    public partial class Device
    {
        const int Hint_FirmwareDownload = 3;
        const int Hint_ExitSerialLoader = 4;
        const string FirmwareServer = "http://firmware.example/downloads/S2C/";
        const int ModemDeltaSize = 543376;
        const int SlotSize = 0x70000;

        // SMP operations, groups and command ids the loader answers
        const int OpRead = 0, OpWrite = 2;
        const int GroupDefault = 0, GroupImage = 1;
        const int IdEchoControl = 1, IdReset = 5, IdImageState = 0, IdImageUpload = 1;
        const int RcOk = 0, RcInvalid = 3, RcNotSupported = 8;

        string modemRevision = "mfw_nrf9160_1.3.5";
        bool modemDownloading;

        // the image uploaded since the loader started (null: none), sized by the first chunk
        byte[] image;
        int imageReceived;

        void AddFirmwareCommands()
        {
            shell.Commands["serial_loader"] = SerialLoader;
            shell.Commands["fwupdate"] = ModemFirmwareUpdate;
        }

        void SerialLoader(string[] args)
        {
            shell.Print("Shell requested serial loader");
            if (modemState != "POWERED DOWN")
            {
                ModemTo("POWERED DOWN");
            }
            image = null;
            shell.Loader = LoaderRequest;
        }

        /// <summary>
        /// One SMP request (8-byte header: op, flags, big-endian length and group, sequence, id;
        /// then a CBOR map); the reply has op + 1 and the request's group, sequence and id.
        /// </summary>
        byte[] LoaderRequest(byte[] request)
        {
            if (request.Length < 8 || (request[2] << 8 | request[3]) != request.Length - 8)
            {
                return null;
            }
            int op = request[0], group = request[4] << 8 | request[5], id = request[7];
            CBORObject body, reply = CBORObject.NewMap();
            try
            {
                body = CBORObject.DecodeFromBytes(request.Skip(8).ToArray());
            }
            catch (CBORException)
            {
                body = null;
            }
            if (body == null || body.Type != CBORType.Map)
            {
                reply.Add("rc", RcInvalid);
            }
            else if (op == OpWrite && group == GroupDefault && id == IdEchoControl)
            {
                reply.Add("rc", RcOk);
            }
            else if (op == OpRead && group == GroupImage && id == IdImageState)
            {
                string version = (image == null) ? firmware.Substring(1, firmware.IndexOf('-') - 1) : BootableVersion(image);
                CBORObject images = CBORObject.NewArray();
                if (version != null)
                {
                    images.Add(CBORObject.NewMap().Add("slot", 0).Add("version", version));
                }
                reply.Add("images", images);
            }
            else if (op == OpWrite && group == GroupImage && id == IdImageUpload)
            {
                ImageUpload(body, reply);
            }
            else if (op == OpWrite && group == GroupDefault && id == IdReset)
            {
                reply.Add("rc", RcOk);
                string version = (image == null) ? "" : BootableVersion(image);
                // an image that does not boot keeps the device in the loader
                if (version != null)
                {
                    if (image != null)
                    {
                        firmware = "v" + version + firmware.Substring(firmware.LastIndexOf("-" + hwRev));
                    }
                    shell.Loader = null;
                    Later(50, () => { Reboot(Hint_ExitSerialLoader); shell.ShowPrompt(); });
                }
            }
            else
            {
                reply.Add("rc", RcNotSupported);
            }
            byte[] payload = reply.EncodeToBytes();
            var message = new byte[8 + payload.Length];
            message[0] = (byte)(op + 1);
            message[2] = (byte)(payload.Length >> 8);
            message[3] = (byte)payload.Length;
            message[4] = (byte)(group >> 8);
            message[5] = (byte)group;
            message[6] = request[6];
            message[7] = (byte)id;
            payload.CopyTo(message, 8);
            return message;
        }

        /// <summary>
        /// A chunk: "data", its offset "off", and at offset 0 the image length "len". A chunk at
        /// another offset than the next one expected is not written; the reply's "off" tells the
        /// sender where to go on.
        /// </summary>
        void ImageUpload(CBORObject body, CBORObject reply)
        {
            CBORObject data = body.GetOrDefault("data", null), off = body.GetOrDefault("off", null), len = body.GetOrDefault("len", null);
            if (data == null || data.Type != CBORType.ByteString || off == null || off.Type != CBORType.Integer)
            {
                reply.Add("rc", RcInvalid);
                return;
            }
            long offset = off.AsInt64Value();
            if (offset == 0)
            {
                if (len == null || len.Type != CBORType.Integer || len.AsInt64Value() <= 0 || len.AsInt64Value() > SlotSize)
                {
                    reply.Add("rc", RcInvalid);
                    return;
                }
                image = new byte[len.AsInt64Value()];
                imageReceived = 0;
            }
            byte[] chunk = data.GetByteString();
            if (image == null || (offset == imageReceived && offset + chunk.Length > image.Length))
            {
                reply.Add("rc", RcInvalid);
                return;
            }
            if (offset == imageReceived)
            {
                chunk.CopyTo(image, offset);
                imageReceived += chunk.Length;
            }
            reply.Add("rc", RcOk);
            reply.Add("off", imageReceived);
        }

        /// <summary>
        /// The version in a complete image's header ("0.1.25"; "0.1.25-3" with build number 3),
        /// or null when the loader would not boot it: incomplete, a wrong header magic, or no
        /// SHA-256 entry in the TLV area after the body that matches header and body.
        /// </summary>
        string BootableVersion(byte[] img)
        {
            if (imageReceived != img.Length || img.Length < 32 || BitConverter.ToUInt32(img, 0) != 0x96F3B83D)
            {
                return null;
            }
            long end = BitConverter.ToUInt16(img, 8) + (long)BitConverter.ToUInt32(img, 12);
            if (end + 4 > img.Length || BitConverter.ToUInt16(img, (int)end) != 0x6907)
            {
                return null;
            }
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(img, 0, (int)end);
            }
            int tlvEnd = (int)Math.Min(img.Length, end + BitConverter.ToUInt16(img, (int)end + 2));
            for (int t = (int)end + 4; t + 4 <= tlvEnd; t += 4 + BitConverter.ToUInt16(img, t + 2))
            {
                if (BitConverter.ToUInt16(img, t) == 0x10 && t + 36 <= tlvEnd && hash.SequenceEqual(img.Skip(t + 4).Take(32)))
                {
                    uint build = BitConverter.ToUInt32(img, 24);
                    return img[20] + "." + img[21] + "." + BitConverter.ToUInt16(img, 22) + (build != 0 ? "-" + build : "");
                }
            }
            return null;
        }

        /// <summary>
        /// "fwupdate mfw/mfw_111_113" fetches the delta from modem firmware 1.1.1 to 1.1.3; it
        /// applies only to a modem at 1.1.1, and the modem must stay online while it downloads.
        /// </summary>
        void ModemFirmwareUpdate(string[] args)
        {
            if (args.Length != 1)
            {
                shell.Error("Usage: fwupdate <file>");
                return;
            }
            if (modemState != "ONLINE" || modemDownloading)
            {
                shell.Error(modemDownloading ? "Firmware update already in progress" : "Modem is not online");
                return;
            }
            shell.Print("Starting Firmware Update to " + args[0]);
            Match delta = Regex.Match(args[0], @"^mfw/mfw_(\d)(\d)(\d)_(\d)(\d)(\d)$");
            string from = delta.Success ? "mfw_nrf9160_" + delta.Groups[1] + "." + delta.Groups[2] + "." + delta.Groups[3] : null;
            string to = delta.Success ? "mfw_nrf9160_" + delta.Groups[4] + "." + delta.Groups[5] + "." + delta.Groups[6] : null;
            modemDownloading = true;
            var boot = sinceBoot;
            int epoch = modemEpoch;
            Later(200, () =>
            {
                shell.Print(Log("tp_fwupdate: Downloading " + FirmwareServer + args[0] + ".fwi"));
                if (from != modemRevision)
                {
                    // no such file, or a delta for another modem firmware
                    modemDownloading = false;
                    shell.Print(Log("tp_fwupdate: Download Failed!"));
                    return;
                }
                shell.Print(Log("dfu_target_modem: Deleting firmware image, this can take several minutes..."));
                Later(300, () => DownloadDelta(to, 0, boot, epoch));
            });
        }

        void DownloadDelta(string to, int done, System.Diagnostics.Stopwatch boot, int epoch)
        {
            if (boot != sinceBoot || epoch != modemEpoch)
            {
                modemDownloading = false;
                if (boot == sinceBoot)
                {
                    shell.Print(Log("tp_fwupdate: Download Failed!"));
                }
                return;
            }
            if (done < ModemDeltaSize)
            {
                done = Math.Min(ModemDeltaSize, done + 131072);
                shell.Print(Log("download_client: Downloaded " + done + "/" + ModemDeltaSize));
                Later(150, () => DownloadDelta(to, done, boot, epoch));
                return;
            }
            shell.Print(Log("download_client: Download complete"));
            shell.Print(Log("tp_fwupdate: Download Succeeded!"));
            modemDownloading = false;
            // the modem takes the new firmware as the device restarts
            Later(500, () => { modemRevision = to; Reboot(Hint_FirmwareDownload); shell.ShowPrompt(); });
        }
    }
}
