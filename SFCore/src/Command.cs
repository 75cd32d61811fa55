/*
 * Describes one request sent through a Console and collects its reply. A command carries either
 * text or raw bytes, a timeout and an end-of-line flag, and keeps the received lines or bytes
 * together with a CommandStatus. The Console's sender thread drives it by setting Status or
 * calling Queued, then calling Pending, then LineReceived or DataReceived for each reply piece,
 * and finally Completed. Subscribed handlers decide the outcome by setting flags on the event args
 * they receive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

namespace SFCore {
	public class Command {

		public event EventHandler<EventArgs> CommandQueued;
		public event EventHandler<EventArgs> CommandPending;

		public event EventHandler<CommandLineEventArgs> CommandLineReceived;
		public event EventHandler<CommandDataEventArgs> CommandDataReceived;

		public event EventHandler<CommandCompletedEventArgs> CommandCompleted;

		public CommandStatus Status { get; protected internal set; }

		public const int DEFAULT_COMMAND_TIMEOUT_MS = 5000;
		public const bool DEFAULT_SEND_EOL = true;

		/// <summary>
		/// Every public constructor chains to this one. A command built with a null argument
		/// therefore has neither text nor data, and Console.EnqueueCommand rejects such a command
		/// with CommandStatus.Exception.
		/// </summary>
		Command() {
			Status = CommandStatus.None;
			CommandText = null;
			CommandData = null;
			ResponseLines = new List<string>();
			ResponseData = new List<byte>();
			SendEOL = DEFAULT_SEND_EOL;
			Timeout_ms = DEFAULT_COMMAND_TIMEOUT_MS;
			CommandDone = new ManualResetEvent(false);
		}

		public Command(string command_text) :
			this() {
			if(command_text != null) {
				CommandText = command_text;
			}
		}
		/// <summary>
		/// Console.SendCommand waits for a reply only when Timeout_ms is greater than this value. A
		/// timeout of zero or below is written and then completed as Succeeded at once.
		/// </summary>
		public const int NO_TIMEOUT = 0;

		public Command(string command_text, int timeout_ms) :
			this(command_text) {
			Timeout_ms = timeout_ms;
		}
		public Command(string command_text, int timeout_ms, bool sendEOL) :
			this(command_text, timeout_ms) {
			SendEOL = sendEOL;
		}

		public Command(string command_text,
						 int timeout_ms,
						 EventHandler<CommandLineEventArgs> line_received,
						 EventHandler<CommandCompletedEventArgs> completed) :
			this(command_text, timeout_ms) {
			if(line_received != null) {
				CommandLineReceived += line_received;
			}
			if(completed != null) {
				CommandCompleted += completed;
			}
		}

		public Command(string command_text, int timeout_ms, EventHandler<CommandLineEventArgs> line_received) :
			this(command_text, timeout_ms, line_received, null) {
		}

		public Command(byte[] command_data) :
			this() {
			if(command_data != null) {
				CommandData = command_data;
			}
		}

		public Command(byte[] command_data, int timeout_ms) :
			this(command_data) {
			Timeout_ms = timeout_ms;
		}

		public Command(byte[] command_data,
						 int timeout_ms,
						 EventHandler<CommandDataEventArgs> data_received,
						 EventHandler<CommandCompletedEventArgs> completed) :
			this(command_data, timeout_ms) {
			if(data_received != null) {
				CommandDataReceived += data_received;
			}
			if(completed != null) {
				CommandCompleted += completed;
			}
		}

		public Command(byte[] command_data, int timeout_ms, EventHandler<CommandDataEventArgs> data_received) :
			this(command_data, timeout_ms, data_received, null) {
		}

		/// <summary>
		/// Byte commands render as a hex dump. For example, bytes 0x01 and 0xAB with the default
		/// timeout give "[2] { 01 AB }, timeout=5000ms". A command with neither text nor data
		/// yields an empty string.
		/// </summary>
		public override string ToString() {
			if(CommandText != null) {
				return "\"" + CommandText.ToString() + "\", timeout=" + Timeout_ms.ToString() + "ms, sendEOL=" + SendEOL.ToString();
			}
			if(CommandData != null) {
				string s = "[" + CommandData.Length + "] { ";
				foreach(byte b in CommandData) {
					s += b.ToString("X2") + " ";
				}
				s += "}";
				return s + ", timeout=" + Timeout_ms.ToString() + "ms";
			}
			return string.Empty;
		}

		public string CommandText { get; private set; }
		public byte[] CommandData { get; private set; }

		public string ContinueText { get; private set; }
		public List<string> ResponseLines { get; private set; }
		public List<byte> ResponseData { get; private set; }

		public bool SendEOL { get; private set; }

		public int Timeout_ms { get; private set; }

		public ManualResetEvent CommandDone {
			get;
		}

		public void Queued() {
			Status = CommandStatus.Queued;
			if(CommandQueued != null) {
				CommandQueued(this, new EventArgs());
			}
		}

		public void Pending() {
			Status = CommandStatus.Pending;
			if(CommandPending != null) {
				CommandPending(this, new EventArgs());
			}
		}

		/// <summary>
		/// Records the line, lets CommandLineReceived handlers classify it, and maps their flags in
		/// a fixed precedence: Exception, then AuthenticationRequired, then Success, then Continue.
		/// If no flag is set, Status is left unchanged and Pending is returned, which the Console
		/// reads as keep waiting; any other result wakes its sender thread.
		/// </summary>
		public CommandStatus LineReceived(string line) {
			ResponseLines.Add(line);
			CommandLineEventArgs args = new CommandLineEventArgs(line);
			if(CommandLineReceived != null) {
				CommandLineReceived(this, args);
			}
			if(args.Exception) {
				Status = CommandStatus.Exception;
				return Status;
			}
			if(args.AuthenticationRequired) {
				Status = CommandStatus.AuthenticationRequired;
				return Status;
			}
			if(args.Success) {
				Status = CommandStatus.Succeeded;
				return Status;
			}
			if(args.Continue) {
				ContinueText = args.ContinueText;
				Status = CommandStatus.Ongoing;
				return Status;
			}
			return CommandStatus.Pending;
		}

		/// <summary>
		/// Handlers receive all bytes gathered so far, not just this chunk. After chunks of 3 and
		/// then 2 bytes, the second call passes 5 bytes, so a handler can test for a complete reply
		/// each time. Only Exception and Success end the wait; otherwise Status stays unchanged.
		/// </summary>
		public CommandStatus DataReceived(byte[] data) {
			ResponseData.AddRange(data);
			CommandDataEventArgs args = new CommandDataEventArgs(ResponseData.ToArray());
			if(CommandDataReceived != null) {
				CommandDataReceived(this, args);
			}
			if(args.Exception) {
				Status = CommandStatus.Exception;
				return Status;
			}
			if(args.Success) {
				Status = CommandStatus.Succeeded;
				return Status;
			}
			return CommandStatus.Pending;
		}

		/// <summary>
		/// CommandCompleted handlers run before CommandDone is set, so a thread blocked in
		/// EnqueueCommandWait resumes only after they return.
		/// </summary>
		public void Completed(CommandStatus status) {
			Status = status;
			CommandCompletedEventArgs args = new CommandCompletedEventArgs(Status);
			if(CommandCompleted != null) {
				CommandCompleted(this, args);
			}
			CommandDone.Set();
		}

	}

	public class CommandCompletedEventArgs : EventArgs {
		public CommandStatus Status { get; set; }

		public CommandCompletedEventArgs(CommandStatus status) {
			Status = status;
		}
	}

	public class CommandDataEventArgs : EventArgs {
		public byte[] Data { get; }
		public bool Exception { get; set; }
		public bool Success { get; set; }

		public CommandDataEventArgs(byte[] data) {
			this.Data = data;
		}
	}

	public class CommandLineEventArgs : EventArgs {
		public string Line { get; }
		public bool Exception { get; set; }
		public bool Success { get; set; }
		public bool Continue { get; set; }
		public string ContinueText { get; set; }
		public bool AuthenticationRequired { get; set; }
		public CommandLineEventArgs(string line) {
			Line = line;
		}
	}

}
