/*
 * Wraps a SerialPort as a Transport. Connect opens the port and starts a background reader thread
 * that polls every millisecond and raises DataReceived with whatever bytes are buffered. Send
 * writes, then busy-waits until the output buffer drains before raising DataSent. The
 * _reader_enabled flag is shared between callers and the reader thread. Disconnect clears it so
 * the loop exits, and Connect joins an earlier reader before starting a new one.
 */
using System;
using System.Threading;
using System.IO.Ports;
namespace SFCore
{
    public class SerialTransport : Transport
    {
        private SerialPort _port;
        private bool _reader_enabled;
        private Thread _reader;

        /// <summary>
        /// The port is only configured here, not opened. DTR starts low and RTS high.
        /// </summary>
        public SerialTransport()
        {
            _port = new SerialPort();
            _port.PortName = "COM1";
            _port.BaudRate = 9600;
            _port.Parity = Parity.None;
            _port.StopBits = StopBits.One;
            _port.DataBits = 8;
            _port.Handshake = Handshake.None;
            _port.DtrEnable = false;
            _port.RtsEnable = true;
        }
        /// <summary>
        /// Chains to the default constructor, so every setting other than the name keeps its
        /// default.
        /// </summary>
        public SerialTransport(string portName) : this()
        {
            _port.PortName = portName;
        }
        public SerialTransport(string portName, int baudRate) : this()
        {
            _port.PortName = portName;
            _port.BaudRate = baudRate;
        }

        public override Transport.TransportType Type 
        { 
            get
            {
                return Transport.TransportType.Serial;
            }
        }

        public override bool Connected
        {
            get { return _port.IsOpen; }
        }

        public string PortName
        {
            get
            {
                return _port.PortName;
            }
            set
            {
                // A rename while the port is open is silently ignored, so close it first. BaudRate
                // below has no such guard and goes straight to the port.
                if (!Connected)
                {
                    _port.PortName = value;
                }
            }
        }
        public int BaudRate
        {
            get
            {
                return _port.BaudRate;
            }
            set
            {
                _port.BaudRate = value;
            }
        }

        /// <summary>
        /// Does nothing if the port is already open. Open failures, thrown or not, reach callers
        /// only through TransportConnectFailed, never as exceptions.
        /// </summary>
        public override void Connect()
        {
            if (!Connected)
            {
                try
                {
                    _port.Open();
                    if (Connected)
                    {
                        if (!_reader_enabled)
                        {
                            // Waits for a previous reader to leave its loop, so two readers never
                            // drain the same port. This is skipped on the reader thread itself,
                            // because joining it would deadlock.
                            if (_reader != null && _reader != Thread.CurrentThread)
                            {
                                _reader.Join();
                            }
                            _reader_enabled = true;
                            // When Connect runs on the reader thread, setting the flag is enough:
                            // that thread keeps looping as the reader.
                            if (_reader != Thread.CurrentThread)
                            {
                                _reader = new Thread(SerialReader);
                                _reader.IsBackground = true;
                                _reader.Start();
                            }
                        }
                        OnTransportConnected(this, new EventArgs());
                    }
                    else
                    {
                        OnTransportConnectFailed(this, new TransportEventArgs("Failed to open " + _port.PortName));
                    }
                }
                catch (Exception ex)
                {
                    OnTransportConnectFailed(this, new TransportEventArgs(ex.Message));
                }
            }
        }
        public override void Disconnect()
        {
            // Cleared before the open check, so the reader stops even if the port already closed.
            // The thread is not joined here.
            _reader_enabled = false;
            if (Connected)
            {
                _port.Close();
                OnTransportDisconnected(this, new EventArgs());
            }
        }
        public override void Send(byte[] data)
        {
            if(Connected)
            {
                _port.Write(data, 0, data.Length);
                // Blocks the caller until the driver's output buffer is empty, so DataSent fires
                // only after every byte has left it.
                while(_port.BytesToWrite > 0)
                {
                    // just wait for all bytes to be sent
                    // this can take a while on slow serial interfaces
                }
                OnDataSent(this, new DataEventArgs(data));
            }
        }
        private void SerialReader()
        {
            while (_reader_enabled)
            {
                // Exceptions from reading or from DataReceived handlers are swallowed and polling
                // continues.
                try
                {
                    if (Connected)
                    {
                        // Each pass reads exactly the count buffered at that moment, so one
                        // logical message may arrive split across several DataReceived events.
                        while(_port.BytesToRead > 0)
                        {
                            byte[] temp = new byte[_port.BytesToRead];
                            _port.Read(temp, 0, temp.Length);
                            OnDataReceived(this , new DataEventArgs(temp));
                        }
                    }
                    else
                    {
                        // The port closed without going through Disconnect, so the reader reports
                        // it and ends its own loop.
                        OnTransportDisconnected(this, new EventArgs());
                        _reader_enabled = false;
                    }
                }
                catch
                {

                }
                // Yields the CPU between polls so the loop does not spin.
                Thread.Sleep(1);
            }
        }



    }
}
