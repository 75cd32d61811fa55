using System.Collections.Generic;
using System.Text;
using SFCore;

namespace SFCore.Tests
{
    /// <summary>An in-memory link: records what the console sends, and feeds it device bytes.</summary>
    public class FakeTransport : Transport
    {
        public readonly List<string> Sent = new List<string>();
        /// <summary>Device bytes fed back within each Send, as a device that answers at once.</summary>
        public string Reply;
        bool connected = true;

        public override TransportType Type => TransportType.TCP;
        public override bool Connected => connected;
        public override void Connect() { connected = true; OnTransportConnected(this, System.EventArgs.Empty); }
        public override void Disconnect() { connected = false; OnTransportDisconnected(this, System.EventArgs.Empty); }
        public override void Send(byte[] data)
        {
            lock (Sent) Sent.Add(Encoding.UTF8.GetString(data));
            if (Reply != null) Feed(Reply);
        }
        public void Feed(string text) => OnDataReceived(this, new DataEventArgs(Encoding.UTF8.GetBytes(text)));
    }
}
