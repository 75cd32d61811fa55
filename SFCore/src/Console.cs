/*
 * Wraps a Transport so that received bytes become console events and, in text mode, cleaned-up
 * lines, and sends Command objects one at a time from a background thread. Callers enqueue
 * commands, and the sender thread dequeues each one and writes it. The sender then blocks on
 * _command_wait until the receive path reports that the pending command has left Pending, or until
 * the timeout passes. _command_pending, _command_queue and _command_wait are shared by those two
 * paths. A disconnect stops the sender loop, cancels queued commands and marks the pending one
 * Cancelled; a later connect starts a new sender.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Threading;

namespace SFCore {
	public class Console {
		/// <summary>
		/// This is the sender loop's condition. It is cleared on disconnect so CommandSender exits,
		/// and set again only where a new sender thread is started.
		/// </summary>
		bool _command_sender_enabled;

		Thread _command_sender;

		Command _command_pending;
		ConcurrentQueue<Command> _command_queue;

		/// <summary>
		/// Signalled by DataReceived when the pending command leaves Pending, or by
		/// TransportDisconnected. SendCommand resets it before each send that waits.
		/// </summary>
		AutoResetEvent _command_wait;

		public enum DataMode { Text, Binary }

		public event EventHandler<EventArgs> ConsoleOpened;
		public event EventHandler<EventArgs> ConsoleClosed;
		public event EventHandler<ConsoleEventArgs> ConsoleOpenFailed;

		public event EventHandler<ConsoleDataEventArgs> ConsoleDataReceived;
		public event EventHandler<ConsoleDataEventArgs> ConsoleDataSent;

		public event EventHandler<ConsoleTextEventArgs> ConsoleTextReceived;
		public event EventHandler<ConsoleTextEventArgs> ConsoleTextSent;

		public event EventHandler<ConsoleLineEventArgs> ConsoleLineReceived;

		#region == Console behavior configuration options

		// - - - - - Trimming removes these characters
		// from the front and back of each line
		bool _trim_whitespace = true;
		bool _trim_line_endings = true;
		bool _trim_prompt = true;
		bool _remove_vt102_codes = true;
		#endregion

		public Logger Logger { get; set; }

		// Build received ASCII characters into lines
		StringBuilder builder = new StringBuilder();

		#region == Constructors

		/// <summary>
		/// With a null transport, no queue, wait handle or sender is created. The sender thread
		/// starts here only if the transport is already connected; otherwise TransportConnected
		/// starts it.
		/// </summary>
		public Console(Transport transport) {
			Mode = DataMode.Text;

			Logger = new Logger();

			this.Transport = transport;
			if(transport != null) {
				this.Transport.TransportConnected += TransportConnected;
				this.Transport.TransportDisconnected += TransportDisconnected;
				this.Transport.TransportConnectFailed += TransportConnectFailed;

				this.Transport.DataReceived += DataReceived;

				_command_pending = null;
				_command_queue = new ConcurrentQueue<Command>();

				_command_wait = new AutoResetEvent(false);

				if(this.Transport.Connected) {
					_command_sender_enabled = true;
					_command_sender = new Thread(CommandSender);
					_command_sender.IsBackground = true;
					_command_sender.Start();
				} else {
					_command_sender_enabled = false;
					_command_sender = null;
				}
			}
		}

		public static Console SerialConsole() {
			return new Console(new SerialTransport());
		}

		public static Console SerialConsole(string portName) {
			return new Console(new SerialTransport(portName));
		}

		public static Console SerialConsole(string portName, int baudRate) {
			return new Console(new SerialTransport(portName, baudRate));
		}

		public static Console TCPConsole() {
			return new Console(new TCPTransport());
		}

		public static Console TCPConsole(string hostname) {
			return new Console(new TCPTransport(hostname));
		}

		public static Console TCPConsole(string hostname, int port) {
			return new Console(new TCPTransport(hostname, port));
		}

		#endregion --- end of constructors

		public bool CommandPending {
			get {
				return _command_pending != null;
			}
		}

		public Transport Transport {
			get;
		}

		public DataMode Mode { get; set; }

		#region == Legacy readr/writer functions

		public bool IsOpen {
			get {
				return Transport.Connected;
			}
		}

		public bool IsClosed {
			get {
				return !Transport.Connected;
			}
		}

		public void Open() {
			if(!Transport.Connected) {
				Transport.Connect();
			}
		}

		public void Close() {
			if(Transport.Connected) {
				Transport.Disconnect();
			}
		}

		public void WriteData(byte[] data) {
			if(Transport.Connected) {
				Transport.Send(data);

				if(ConsoleDataSent != null) {
					ConsoleDataSent(this, new ConsoleDataEventArgs(data));
				}
			}
		}

		/// <summary>
		/// The text is UTF-8 encoded and passed to WriteData, so ConsoleDataSent is raised before
		/// ConsoleTextSent for the same write.
		/// </summary>
		public void WriteText(string text) {
			if(Transport.Connected) {
				byte[] data = new System.Text.UTF8Encoding().GetBytes(text);
				WriteData(data);
				if(ConsoleTextSent != null) {
					ConsoleTextSent(this, new ConsoleTextEventArgs(text));
				}
			}
		}

		const char CR_char = '\r';

		/// <summary>
		/// Only a carriage return is appended as the line ending.
		/// </summary>
		public void WriteLine(string line) {
			WriteText(line + CR_char);
		}

		#endregion --- end of Legacy reader/writer functions

		#region == Transport event handlers
		/// <summary>
		/// Starts a sender only if none is enabled, with a fresh queue and no pending command, so
		/// repeated connect events do not start a second thread.
		/// </summary>
		void TransportConnected(object sender, EventArgs args) {
			if(!_command_sender_enabled) {
				_command_pending = null;
				_command_queue = new ConcurrentQueue<Command>();
				_command_sender_enabled = true;
				_command_sender = new Thread(CommandSender);
				_command_sender.IsBackground = true;
				_command_sender.Start();
			}

			if(ConsoleOpened != null) {
				ConsoleOpened(this, new EventArgs());
			}
		}

		/// <summary>
		/// Marking the pending command Cancelled and signalling _command_wait wakes SendCommand
		/// early. SendCommand then completes the command with that status instead of waiting out
		/// its timeout.
		/// </summary>
		void TransportDisconnected(object sender, EventArgs args) {
			_command_sender_enabled = false;
			ClearCommandQueue();
			Command pending = _command_pending;
			if(pending != null) {
				pending.Status = CommandStatus.Cancelled;
				_command_wait.Set();
			}

			if(ConsoleClosed != null) {
				ConsoleClosed(this, new EventArgs());
			}
		}

		void TransportConnectFailed(object sender, Transport.TransportEventArgs args) {
			if(ConsoleOpenFailed != null) {
				ConsoleOpenFailed(this, new ConsoleEventArgs(args.Message));
			}
		}

		const string VT102_str = "\u001B[";
		const char NL_char = '\n';
		const char SP_char = ' ';
		const char PR_char = '>';
		/// <summary>
		/// In binary mode, each chunk goes straight to ConsoleDataReceived and the pending command.
		/// In text mode, the chunk is raised as UTF-8 text, then its bytes are appended to builder
		/// one char per byte until a newline completes a line. A partial line stays in builder for
		/// the next chunk.
		/// </summary>
		void DataReceived(object sender, Transport.DataEventArgs args) {
			if(Mode == DataMode.Binary) {
				if(ConsoleDataReceived != null) {
					ConsoleDataReceived(this, new ConsoleDataEventArgs(args.Data));
				}
				Command pending = _command_pending;
				if(pending != null) {
					if(CommandStatus.Pending != pending.DataReceived(args.Data)) {
						_command_wait.Set();
					}
				}
				return;
			}
			if(Mode == DataMode.Text) {
				string data = new System.Text.UTF8Encoding().GetString(args.Data);

				if(ConsoleTextReceived != null) {
					ConsoleTextReceived(this, new ConsoleTextEventArgs(data));
				}
				foreach(char c in args.Data) {
					builder.Append(c);
					if(c == NL_char) {
						string line = builder.ToString();
						builder.Clear();
						// Removal runs only while the line is at least 8 characters long, so a
						// shorter line keeps any codes it still contains.
						if(_remove_vt102_codes) {
							// remove all VT102 escape codes, 
							// which might appear at ANY character position
							//
							// Assumption: all other characters will remain intact, 
							// including whitespace

							while(line.Contains(VT102_str) && line.Length >= 8) {
								// Each removal drops the escape prefix, its parameter characters
								// and its final character, wherever the prefix occurs.
								int start = line.IndexOf(VT102_str);
								int end = start + VT102_str.Length;
								while(end < line.Length && line[end] >= '0' && line[end] <= '?') {
									end++;
								}
								if(end < line.Length && line[end] >= '@' && line[end] <= '~') {
									end++;
								}
								line = line.Remove(start, end - start);
							}
						}
						// For example, "> ok \r\n" loses "\r\n", then the leading '>' and space,
						// then the trailing space, giving "ok". TrimStart strips any leading run
						// of '>' and spaces, not just one prompt.
						if(_trim_line_endings) {
							line = line.TrimEnd(CR_char, NL_char);
						}
						if(_trim_prompt) {
							line = line.TrimStart(PR_char, SP_char);
						}
						if(_trim_whitespace) {
							line = line.Trim();
						}
						if(Logger.IsOpen) {
							Logger.Append(line, true);
						}
						if(ConsoleLineReceived != null) {
							ConsoleLineReceived(this, new ConsoleLineEventArgs(line));
						}
						// The cleaned line reaches the pending command only after logging and
						// ConsoleLineReceived. Any status other than Pending wakes the sender
						// thread.
						Command pending = _command_pending;
						if(pending != null) {
							if(CommandStatus.Pending != pending.LineReceived(line)) {
								_command_wait.Set();
							}
						}
					}
				}
			}
		}
		#endregion --- end of event handlers

		#region == Commmand Sender methods

		/// <summary>
		/// Each queued command is completed as Cancelled, which sets its CommandDone and releases
		/// any caller blocked in EnqueueCommandWait. The queue is then replaced with an empty one.
		/// </summary>
		public void ClearCommandQueue() {
			if(_command_queue != null) {
				while(!_command_queue.IsEmpty) {
					Command c;
					if(_command_queue.TryDequeue(out c)) {
						c.Completed(CommandStatus.Cancelled);
					}
				}
			}
			_command_queue = new ConcurrentQueue<Command>();
		}

		/// <summary>
		/// Returns Exception for a null command or one with neither text nor data, and NotConnected
		/// when no sender is enabled or the transport is closed. Otherwise it returns Queued
		/// without waiting. Status is set directly, so CommandQueued is not raised here.
		/// </summary>
		public CommandStatus EnqueueCommand(Command command) {
			if(command != null && (command.CommandText != null || command.CommandData != null)) {
				if(_command_sender_enabled && IsOpen) {
					command.Status = CommandStatus.Queued;
					_command_queue.Enqueue(command);
					return command.Status;
				}
				return CommandStatus.NotConnected;
			}
			return CommandStatus.Exception;
		}

		/// <summary>
		/// Same checks as EnqueueCommand, but it raises CommandQueued and then blocks the calling
		/// thread on CommandDone. It returns the final status once the sender, ClearCommandQueue or
		/// the exception path completes the command.
		/// </summary>
		public CommandStatus EnqueueCommandWait(Command command) {
			if(command != null && (command.CommandText != null || command.CommandData != null)) {
				if(_command_sender_enabled && IsOpen) {
					_command_queue.Enqueue(command);
					command.Queued();
					command.CommandDone.WaitOne();
					return command.Status;
				}
				return CommandStatus.NotConnected;
			}
			return CommandStatus.Exception;
		}

		/// <summary>
		/// Runs on the sender thread. With a timeout above zero, it waits for a reply; while the
		/// reply leaves the command Ongoing, it writes ContinueText (if not empty) and waits again,
		/// each round with the full Timeout_ms. A command with three continuations can therefore
		/// take up to four timeouts.
		/// </summary>
		private void SendCommand(Command command) {
			if(command != null && (command.CommandText != null || command.CommandData != null)) {
				if(IsOpen) {
					// Cleared so a command that is sent again does not keep replies from an
					// earlier send.
					command.ResponseLines.Clear();
					command.ResponseData.Clear();
					// The pending command is set before the send, so a reply that arrives at once
					// is matched to it.
					if(command.Timeout_ms > Command.NO_TIMEOUT) {
						_command_wait.Reset();
						_command_pending = command;
						_command_pending.Pending();
					}
					if(command.CommandText != null) {
						if(command.SendEOL) {
							WriteLine(command.CommandText);
						} else {
							WriteText(command.CommandText);
						}
					} else {
						WriteData(command.CommandData);
					}
					if(command.Timeout_ms > Command.NO_TIMEOUT) {
						if( _command_wait.WaitOne(_command_pending.Timeout_ms) ) {
							while(_command_pending.Status == CommandStatus.Ongoing) {
								// Reset before the continuation is sent, so that a signal left
								// over from the reply that caused Ongoing does not end the next
								// wait early and a quick reply to it is not lost.
								_command_wait.Reset();
								if(!string.IsNullOrEmpty(_command_pending.ContinueText)) {
									if(_command_pending.SendEOL) {
										WriteLine(_command_pending.ContinueText);
									} else {
										WriteText(_command_pending.ContinueText);
									}
								}
								if(!_command_wait.WaitOne(_command_pending.Timeout_ms)) {
									_command_pending.Status = CommandStatus.TimedOut;
									break;
								}
							}
							_command_pending.Completed(_command_pending.Status);
						} else {
							command.Completed(CommandStatus.TimedOut);
						}
						// Cleared after completion so lines arriving between commands are not
						// given to a finished one.
						_command_pending = null;
					} else {
						command.Completed(CommandStatus.Succeeded);
					}
				} else {
					command.Completed(CommandStatus.NotConnected);
				}
			} else {
				command.Completed(CommandStatus.Exception);
			}
		}

		/// <summary>
		/// Polls the queue with a 1 ms sleep rather than blocking, so the loop notices soon when
		/// _command_sender_enabled is cleared or the transport closes. An exception while sending
		/// completes that command as Exception and drops the pending reference.
		/// </summary>
		private void CommandSender() {
			while(_command_sender_enabled && IsOpen) {
				Command command = null;
				try {
					if(_command_queue.TryDequeue(out command)) {
						this.SendCommand(command);
					}
				} catch {
					// discard an exceptions during command transmit
					//
					// if we lost the port, a transport method will be called shortly
					_command_pending = null;
					if(command != null) {
						command.Completed(CommandStatus.Exception);
					}
				}
				Thread.Sleep(1);
			}
		}
		#endregion --- End of Command Sender methods
	}

	public class ConsoleDataEventArgs : EventArgs {
		public byte[] Data { get; }

		public ConsoleDataEventArgs(byte[] data) {
			this.Data = data;
		}
	}

	public class ConsoleEventArgs : EventArgs {
		public string Message { get; }

		public ConsoleEventArgs(string msg) {
			Message = msg;
		}
	}

	public class ConsoleLineEventArgs : EventArgs {
		public string Line { get; }
		public bool AuthenticationRequired { get; set; }

		public ConsoleLineEventArgs(string line) {
			Line = line;
		}
	}

	public class ConsoleTextEventArgs : EventArgs {
		public string Text { get; }

		public ConsoleTextEventArgs(string text) {
			Text = text;
		}
	}

}
