// A node over TCP: reads its info, renames it and reads the name back.
//   mono NodeExample.exe [port] [name]    (a node listening on 127.0.0.1:port, default 4001)
using SFCore;

class Program
{
    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 4001;
        Device device = Device.TCPDevice("127.0.0.1", port);
        device.Console.Open();
        var node = new SentinelHART(device.Console);
        CommandStatus status = node.ReadDeviceInfo();
        System.Console.WriteLine($"info: {status}, {node.DeviceName}, firmware {node.Version}, radio {node.Radio.Version}");
        status = node.WriteNodeName(args.Length > 1 ? args[1] : "Tank7");
        System.Console.WriteLine($"program devname: {status}");
        status = node.ReadNodeName();
        System.Console.WriteLine($"read back: {status}, {node.NodeName}");
        device.Console.Close();
        return status == CommandStatus.Succeeded ? 0 : 1;
    }
}
