/*
 * Wraps a TcpClient as a Transport. Connect enables keepalive, waits up to a timeout for an
 * asynchronous connect, and starts a background reader that polls the socket every millisecond.
 * The reader raises DataReceived for each available chunk. A socket that polls readable with zero
 * bytes available is treated as a remote close. Hostname and Port can only change while
 * disconnected, and the parameterless Connect uses DefaultConnectTimeout_ms.
 */
using System;
using System.Net.Sockets;
using System.Threading;
namespace SFCore
{
    public class TCPTransport : Transport
    {
        public const int DefaultConnectTimeout_ms = 8000;

        private TcpClient _tcp;
        private bool _reader_enabled;
        private Thread _reader;
        private string _hostname;
        private int _portNumber;


        /// <summary>
        /// A single TcpClient is created here and every later Connect uses its socket. The setters
        /// accept the defaults because nothing is connected yet.
        /// </summary>
        public TCPTransport()
        {
            _tcp = new TcpClient();
            Hostname = "192.168.1.100";
            Port = 10002;
        }
        public TCPTransport(string hostname) : this()
        {
            Hostname = hostname;
        }
        public TCPTransport(string hostname, int port) : this()
        {
            Hostname = hostname;
            Port = port;
        }

        public override TransportType Type
        {
            get
            {
                return TransportType.TCP;
            }
        }

        public override bool Connected
        {
            get
            {
                // Socket.Connected reflects the last I/O operation, so it can lag behind a dropped
                // peer until the reader's poll notices.
                return _tcp.Client.Connected;
            }
        }

        public string Hostname
        {
            get
            {
                return _hostname;
            }
            set
            {
                // Ignored while connected, as is the Port setter below.
                if (!Connected)
                {
                    _hostname = value;
                }
            }
        }
        public int Port
        {
            get
            {
                return _portNumber;
            }
            set
            {
                if(!Connected)
                {
                    _portNumber = value;
                }
            }
        }

        public override void Connect()
        {
            Connect(DefaultConnectTimeout_ms);
        }
        public void Connect(int timeout_ms)
        {
            if(!Connected)
            {
                try
                {
                    // Keepalive is set on the socket before the connect attempt starts.
                    _tcp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    IAsyncResult ar = _tcp.Client.BeginConnect(Hostname, Port, null, null);
                    // The wait result is ignored. EndConnect completes the attempt and throws on
                    // failure, which the catch turns into TransportConnectFailed.
                    ar.AsyncWaitHandle.WaitOne(timeout_ms);
                    _tcp.Client.EndConnect(ar);
                    if(_tcp.Client.Connected)
                    {
                        if (!_reader_enabled)
                        {
                            // Joins an earlier reader so only one thread reads the stream. The
                            // Join is skipped on the reader thread itself to avoid a deadlock.
                            if (_reader != null && _reader != Thread.CurrentThread)
                            {
                                _reader.Join();
                            }
                            _reader_enabled = true;
                            if (_reader != Thread.CurrentThread)
                            {
                                _reader = new Thread(TCPReader);
                                _reader.IsBackground = true;
                                _reader.Start();
                            }
                        }
                        OnTransportConnected(this, new EventArgs());
                    }
                    else
                    {
                        OnTransportConnectFailed(this, new TransportEventArgs("Failed to connect to " + Hostname + ":" + Port.ToString()));
                    }
                }
                catch(Exception ex)
                {
                    OnTransportConnectFailed(this, new TransportEventArgs(ex.Message));
                }
            }
        }
        public override void Disconnect()
        {
            // Cleared first so the reader loop ends on its next pass.
            _reader_enabled = false;
            if (Connected)
            {
                // Passing true lets the same socket be reused by a later Connect.
                _tcp.Client.Disconnect(true);
                OnTransportDisconnected(this, new EventArgs());
            }
        }
        public override void Send(byte[] data)
        {
            if(Connected)
            {
                // DataSent follows the stream write returning, which does not mean the peer has
                // received the data.
                _tcp.GetStream().Write(data, 0 , data.Length);
                OnDataSent(this, new DataEventArgs(data));
            }
        }
        private void TCPReader()
        {
            while(_reader_enabled)
            {
                // Read and handler exceptions are swallowed so the loop survives them.
                try
                {
                    if (Connected)
                    {
                        // Polling readable with nothing available signals an orderly close by the
                        // peer. Unlike the serial reader, this loop keeps running while
                        // disconnected, so a later Connect finds _reader_enabled still set and
                        // reuses this thread.
                        if (_tcp.Client.Poll(0, SelectMode.SelectRead) &&
                            _tcp.Client.Available == 0)
                        {
                            if (Connected)
                            {
                                _tcp.Client.Disconnect(true);
                                OnTransportDisconnected(this, new EventArgs());
                            }
                        }
                        else
                        {
                            // Reads the count available at each moment, so a message may span
                            // several DataReceived events.
                            while (_tcp.Available > 0)
                            {
                                byte[] temp = new byte[_tcp.Available];
                                _tcp.GetStream().Read(temp, 0, temp.Length);
                                OnDataReceived(this, new DataEventArgs(temp));
                            }
                        }
                    }
                }
                catch
                {

                }
                Thread.Sleep(1);
            }
        }
    }
}
