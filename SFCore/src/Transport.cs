/*
 * Abstract base for byte transports. Subclasses implement connect, disconnect and send, and report
 * lifecycle and data through protected On* methods that raise the matching public events. Events
 * run on whatever thread calls the On* method. In the shown subclasses, that means DataReceived
 * and reader-detected disconnects arrive on the background reader thread.
 */
using System;

namespace SFCore
{
    public abstract class Transport
    {
        public enum TransportType
        {
            Serial,
            TCP
        }
        /// <summary>
        /// Carries the failure text for TransportConnectFailed, either a built message or an
        /// exception's Message.
        /// </summary>
        public class TransportEventArgs : EventArgs
        {
            public string Message { get; }
            public TransportEventArgs(string msg)
            {
                Message = msg;
            }
        }
        public class DataEventArgs : EventArgs
        {
            /// <summary>
            /// Holds the exact array reference the subclass passed, not a copy.
            /// </summary>
            public byte[] Data { get; }
            public DataEventArgs(byte[] data)
            {
                Data = data;
            }
        }

        public abstract TransportType Type { get; }
        public abstract bool Connected { get; }
        public abstract void Connect();
        public abstract void Disconnect();
        public abstract void Send(byte[] data);

        public event EventHandler<EventArgs> TransportConnected;
        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers a no-op. Virtual, so
        /// subclasses can intercept before handlers run.
        /// </summary>
        protected virtual void OnTransportConnected(object sender, EventArgs e)
        {
            TransportConnected?.Invoke(sender, e);
        }

        public event EventHandler<EventArgs> TransportDisconnected;
        protected virtual void OnTransportDisconnected(object sender, EventArgs e)
        {
            TransportDisconnected?.Invoke(sender, e);
        }

        public event EventHandler<TransportEventArgs> TransportConnectFailed;
        protected virtual void OnTransportConnectFailed(object sender, TransportEventArgs e)
        {
            TransportConnectFailed?.Invoke(sender, e);
        }

        public event EventHandler<DataEventArgs> DataReceived;
        protected virtual void OnDataReceived(object sender, DataEventArgs e)
        {
            DataReceived?.Invoke(sender, e);
        }

        public event EventHandler<DataEventArgs> DataSent;
        protected virtual void OnDataSent(object sender, DataEventArgs e)
        {
            DataSent?.Invoke(sender, e);
        }
    }
}
