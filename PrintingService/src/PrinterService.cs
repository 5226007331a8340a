/*
 * Runs one printer's command queue on a dedicated background thread. Commands are validated,
 * stored through the storage service and appended to an in-memory queue; StartPrinter and the
 * cancel methods reload that queue wholesale from storage. The worker peeks at the head, connects,
 * checks the device, prints, removes the command from memory and storage, then disconnects. On
 * failure it either retries the same head after a pause or marks the command as errored and moves
 * on. Driver calls are serialized on _SyncRoot and enqueuing on _CommandSync. Enqueuing fails
 * until the worker's first status refresh.
 */
using PrintingService.Abstractions;
using PrintingService.Drivers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Extensions.Logging;
using System.Resources;
using System.Reflection;


namespace PrintingService
{
	internal class PrinterService
	{
		IPrinterDriverFactoryService _PrinterDriverFactoryService;
		IObjectSerializerService _ObjectSerializerService;
		IPrinterTypeRegistry _PrinterTypeRegistryService;
		ResourceManager _ResourceManager;
		/// <summary>
		/// Set by GetStatus on caller threads and cleared by the worker just before it refreshes,
		/// so a request arriving during a refresh causes one more refresh on the next pass.
		/// </summary>
		bool _UpdatePrinterStatusSignal = false;

		PrinterSettings _PrinterSettings;
		ILogger _Logger;
		IPrintingServiceStorage _PrintingServiceStorage;
		IPrinterDriver _Driver;
		bool _Initialized = false;
		/// <summary>
		/// Replaced, not cleared, by RebuildDocumentQueue. DequeueCommand copies the field to a
		/// local so its peek and dequeue act on the same queue instance.
		/// </summary>
		ConcurrentQueue<PrinterCommand> _Commands = new ConcurrentQueue<PrinterCommand>();
		/// <summary>
		/// _CommandSync guards enqueuing and snapshots; _SyncRoot guards driver access and queue
		/// rebuilds. Monitor locks are re-entrant, so code holding _SyncRoot can call the Driver*
		/// wrappers, which take it again.
		/// </summary>
		object _CommandSync = new object();
		object _SyncRoot = new object();
		/// <summary>
		/// Starts as NotInitialized and is changed only by DriverUpdatePrinterStatus, which never
		/// sets it back. CanReceiveCommands and CheckPrinterStopped therefore reject work only
		/// before the worker's first refresh.
		/// </summary>
		PrinterStatus _Status = PrinterStatus.NotInitialized;
		string _StatusDetails = "";
		/// <summary>
		/// Queue length captured at the last status refresh, not kept live.
		/// </summary>
		int _StatusQueueSize = 0;
		int _PrinterId;
		CancellationTokenSource _CancellationSource;
		Thread _Thread;

		public PrinterService(int printerId,
			IPrintingServiceStorage printingServiceStorage,
			IPrinterDriverFactoryService printerDriverFactoryService,
			IObjectSerializerService objectSerializerService,
			ILoggerFactory loggerFactory)
		{
			_PrinterId = printerId;
			_Logger = loggerFactory.CreateLogger("PRINTER");
			_PrintingServiceStorage = printingServiceStorage;
			_ResourceManager = new ResourceManager("PrintingService.MessagesResource", Assembly.GetExecutingAssembly());
			_PrinterDriverFactoryService = printerDriverFactoryService;
			_ObjectSerializerService = objectSerializerService;
		}

		/// <summary>
		/// Loads name and settings and creates the driver only once. A later StartPrinter reuses
		/// that driver and those settings even if storage has changed.
		/// </summary>
		void InitPrinter(int printerId)
		{
			_Logger?.LogDebug("InitPrinter - BEGIN [PrinterId: {0}]", printerId);

			if (!_Initialized)
			{
				var printer = _PrintingServiceStorage.GetPrinter(printerId);
				Name = printer.Name;
				_PrinterSettings = printer.Settings;
				_Driver = _PrinterDriverFactoryService.CreateDriver(_PrinterId, _PrinterSettings);
				_Initialized = true;
			}

			LogDebug("InitPrinter - END");
		}

		public void StartPrinter()
		{
			_Logger?.LogDebug("StartPrinter - BEGIN");
			InitPrinter(_PrinterId);
			_CancellationSource = new CancellationTokenSource();
			// Loads persisted pending commands before the worker starts, so it resumes them in the
			// order LoadCommandQueue returns.
			RebuildDocumentQueue();

			_Thread = new Thread(this.PrintingThreadStart);
			_Thread.Start();
			LogDebug("StartPrinter - END");
		}

		/// <summary>
		/// Requires a prior StartPrinter, otherwise _CancellationSource is null and Cancel throws.
		/// The worker checks the token only between passes, so Join waits for a running print or a
		/// 2000 ms back-off to finish.
		/// </summary>
		public void StopPrinter()
		{
			LogDebug("StopPrinter - BEGIN");
			_CancellationSource.Cancel();
			if (_Thread.IsAlive)
			{
				_Thread.Join();
			}
			_Thread = null;
			_CancellationSource.Dispose();
			_CancellationSource = null;
			LogDebug("StopPrinter - END");
		}

		public void CancelCommands(IEnumerable<int> commandIds)
		{
			LogDebug($"CancelCommands - BEGIN [Count: {commandIds.Count()}]");
			// The reload waits for any Driver* wrapper in progress. DriverExecuteCommand takes no
			// lock, so a reload can happen while a job prints; DequeueCommand's Id check then
			// leaves a different head in place.
			lock (_SyncRoot)
			{
				_PrintingServiceStorage.DeletePrinterCommands(_PrinterId, commandIds, PrinterCommandStatus.Cancelled);
				RebuildDocumentQueue();
			}
			LogDebug("CancelCommands - END");
		}

		public void CancelAllCommands()
		{
			LogDebug("CancelAllCommands - BEGIN");
			lock (_SyncRoot)
			{
				_PrintingServiceStorage.DeleteAllPrinterCommands(_PrinterId, PrinterCommandStatus.Cancelled);
				RebuildDocumentQueue();
			}
			LogDebug("CancelAllCommands - END");
		}

		public string Name { get; internal set; }

		public PrinterStatus Status
		{
			get
			{
				return _Status;
			}
		}

		public string StatusDetails
		{
			get
			{
				return _StatusDetails;
			}
		}

		/// <summary>
		/// Each Driver* wrapper only adds logging and takes _SyncRoot around a single driver call.
		/// </summary>
		void DriverCheckDeviceStatus()
		{
			LogDebug("DriverCheckDeviceStatus - BEGIN");
			lock (_SyncRoot)
			{
				_Driver.CheckDeviceStatus();
			}
			LogDebug("DriverCheckDeviceStatus - END");
		}

		void DriverConnect()
		{
			LogDebug("DriverConnect - BEGIN");
			lock (_SyncRoot)
			{
				_Driver.Connect();
			}
			LogDebug("DriverConnect - END");
		}

		void DriverDisconnect()
		{
			LogDebug("DriverDisconnect - BEGIN");
			lock (_SyncRoot)
			{
				_Driver.Disconnect();
			}
			LogDebug("DriverDisconnect - END");
		}

		void DriverPrintError(Exception e)
		{
			LogDebug("DriverPrintError - BEGIN");
			lock (_SyncRoot)
			{
				_Driver.PrintError(e);
			}
			LogDebug("DriverPrintError - END");
		}
		void DriverTerminate()
		{
			LogDebug("DriverTerminate - BEGIN");
			lock (_SyncRoot)
			{
				_Driver.Terminate();
			}
			LogDebug("DriverTerminate - END");
		}

		/// <summary>
		/// Stamps start and finish times only for commands with an Id, and a driver exception skips
		/// the finish stamp. Only TextDocument commands reach the driver, deserialized from
		/// cmd.Object, with 0 passed when Id is null.
		/// </summary>
		void DriverExecuteCommand(PrinterCommand cmd)
		{
			_Logger?.LogDebug("ExecuteCommand - BEGIN {0}", cmd);
			if (cmd.Id != null)
				_PrintingServiceStorage.PrinterCommandStarted(cmd.Id.Value, DateTime.Now);
			_Logger?.LogDebug("Executing command {0}. Command id: {1}", cmd.CommandType, cmd.Id);
			switch (cmd.CommandType)
			{
				case PrinterCommandType.TextDocument:
					_Driver.PrintTextDocument(cmd.Id ?? 0, _ObjectSerializerService.Deserialize<TextDocument>(cmd.Object));
					break;
			}
			if (cmd.Id != null)
				_PrintingServiceStorage.PrinterCommandFinished(cmd.Id.Value, DateTime.Now);
			LogDebug("ExecuteCommand - END");
		}

		void PrintingThreadStart()
		{
			LogDebug("PrintingThreadStart - BEGIN");
			try
			{
				PrinterCommand cmd = null;
				var token = _CancellationSource.Token;
				// This first refresh moves Status off NotInitialized, which lets the Queue*
				// methods start accepting work.
				DriverUpdatePrinterStatus();

				while (!token.IsCancellationRequested)
				{
					try
					{
						if (_UpdatePrinterStatusSignal)
						{
							_UpdatePrinterStatusSignal = false;
							DriverUpdatePrinterStatus();
						}
						// Peek, not dequeue: a job stays at the head until it succeeds, so a job
						// failing with a device error is retried on every pass and blocks the jobs
						// behind it.
						if (_Commands.TryPeek(out cmd))
						{
							DriverConnect();
							try
							{
								DriverCheckDeviceStatus();
								try
								{
									DriverExecuteCommand(cmd);
									DequeueCommand(cmd);
								}
								catch (Exception e)
								{
									LogDebug($"PrintingThreadStart - Exception during command execution\r\n{e.Message}\r\n{e.StackTrace}");
									DriverPrintError(e);
									// Rethrown after the driver prints the error, so the outer
									// handler chooses between retry and skip; the disconnect in
									// finally runs before that handler.
									throw;
								}
								_PrintingServiceStorage.DeletePrinterCommand(_PrinterId, cmd.Id.Value, PrinterCommandStatus.Completed);
							}
							finally
							{
								DriverDisconnect();
							}
						}
						else
							Thread.Sleep(200);
					}
					catch (Exception e)
					{
						// ApplicationException means an expected device failure: status is
						// refreshed and the loop waits 2000 ms before retrying; any other
						// exception is logged and the job is marked as failed and removed.
						lock (_SyncRoot)
						{
							if (e is ApplicationException)
							{
								LogDebug($"PrintingThreadStart - Command execution failed\r\n{GetExceptionDetails(e)}");
								DriverUpdatePrinterStatus();
								// The sleep happens while _SyncRoot is held, so cancel calls and
								// driver wrappers wait out these 2000 ms.
								Thread.Sleep(2000);
							}
							else
							{
								LogDebug($"FATAL PrintingThreadStart - Command execution failed\r\n{GetExceptionDetails(e)}");
								// cmd still holds the last peeked command, which may be an earlier
								// job if the failure happened elsewhere; DequeueCommand removes it
								// only if it is still the head.
								if (cmd != null)
								{
									SkipPrinterCommand(cmd, e);
									DequeueCommand(cmd);
								}
							}

						}
					}
				}
			}
			catch (Exception e)
			{
				// Reached when an exception escapes the per-pass handler or occurs before the
				// loop; the worker then stops for good.
				LogDebug("PrintingThreadStart - Abnormal termination\r\n: " + GetExceptionDetails(e));
			}
			finally
			{
				try
				{
					// Terminate failures are swallowed so the END log entry is still written.
					DriverTerminate();
				}
				catch
				{
				}
			}
			LogDebug("PrintingThreadStart - END");
		}

		/// <summary>
		/// Dequeues only when the head has cmd's Id, so a queue that was rebuilt or already
		/// advanced is left alone. Two null Ids compare equal here.
		/// </summary>
		private void DequeueCommand(PrinterCommand cmd)
		{
			var commands = _Commands;
			if (commands.TryPeek(out var head) && head.Id == cmd.Id)
				commands.TryDequeue(out head);
		}

		/// <summary>
		/// Marks the command as failed with Error 1 and a fixed description, keeps the full
		/// exception chain in ErrorDetails, and persists the result.
		/// </summary>
		private void SkipPrinterCommand(PrinterCommand command, Exception e)
		{
			command.Finished = DateTime.Now;
			command.Error = 1;
			command.Status = PrinterCommandStatus.Error;
			command.ErrorDescription = "Internal error";
			command.ErrorDetails = GetExceptionDetails(e);
			_PrintingServiceStorage.UpdatePrinterCommand(command);
		}

		/// <summary>
		/// Walks the InnerException chain, appending a message and stack trace for each level. For
		/// example, an exception with one inner exception yields two message/stack pairs, outermost
		/// first.
		/// </summary>
		string GetExceptionDetails(Exception e)
		{
			var sb = new StringBuilder();
			while (e != null)
			{
				sb.Append(e.Message);
				sb.Append("\r\n");
				sb.Append(e.StackTrace);
				sb.Append("\r\n");
				e = e.InnerException;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Prefixes printer id and Name; Name is null until InitPrinter has run.
		/// </summary>
		void LogDebug(string msg)
		{
			if (_Logger != null)
				_Logger.LogDebug("[{0}] {1}: {2}", _PrinterId, Name, msg);
		}

		/// <summary>
		/// Status climbs Error, Connected, Ready as each step succeeds. Example: connect works and
		/// the paper check throws, so status stays Connected, disconnect runs, and details become
		/// the paper exception's message. If disconnect throws, status is forced to Connected and
		/// its message replaces any earlier one.
		/// </summary>
		void DriverUpdatePrinterStatus()
		{
			LogDebug("DriverUpdatePrinterStatus - BEGIN");
			var status = PrinterStatus.Error;
			string details = "";
			lock (_SyncRoot)
			{
				try
				{
					DriverConnect();
					status = PrinterStatus.Connected;
					try
					{
						_Driver.CheckDeviceStatus();
						_Driver.CheckPaperStatus();
						status = PrinterStatus.Ready;
					}
					finally
					{
						try
						{
							DriverDisconnect();
						}
						catch
						{
							status = PrinterStatus.Connected;
							throw;
						}
					}
				}
				catch (Exception e)
				{
					LogDebug($"DriverUpdatePrinterStatus - Exception\r\n{GetExceptionDetails(e)}");
					details = e.Message;
				}
			}
			lock (_StatusDetails)
			{
				_Status = status;
				_StatusDetails = details;
				_StatusQueueSize = _Commands.Count;
			}
			LogDebug("DriverUpdatePrinterStatus - END");
		}

		private bool CheckDeviceLicencing()
		{
			return true;
		}

		/// <summary>
		/// Builds a fresh queue from storage and swaps it in, discarding whatever the in-memory
		/// queue held.
		/// </summary>
		private void RebuildDocumentQueue()
		{
			_Logger?.LogDebug("RebuildDocumentQueue - BEGIN");
			var documents = _PrintingServiceStorage.LoadCommandQueue(_PrinterId);
			_Commands = new ConcurrentQueue<PrinterCommand>();
			foreach (var d in documents)
			{
				_Commands.Enqueue(d);
			}
			_Logger?.LogDebug("RebuildDocumentQueue - END");
		}

		public bool CanReceiveCommands()
		{
			return this.Status != PrinterStatus.NotInitialized;
		}

		/// <summary>
		/// Parses every line format before storing anything and reports all failures together,
		/// numbered from 1. For example, a bad format at index 2 is reported as line format no. 3,
		/// and nothing is queued.
		/// </summary>
		public void QueueTextDocument(TextDocument textDocument)
		{
			_Logger?.LogDebug("QueueTextDocument - BEGIN [User: {0}, Description: {1}]", textDocument.User, textDocument.Description);
			lock (_CommandSync)
			{
				CheckPrinterStopped();

				var sbFormatErrors = new StringBuilder();
				var parser = new Drivers.Documents.TextDocumentLineFormatParser();
				for (int i = 0; i < textDocument.LineFormats.Count; i++)
				{
					var lineFormat = textDocument.LineFormats[i];
					try
					{
						parser.Parse(lineFormat);
					}
					catch (Exception e)
					{
						LogDebug($"QueueTextDocument - Invalid line format [Index: {i}, Format: {lineFormat}]");
						sbFormatErrors.Append($"Line format no. {i + 1} is invalid. " + $"Format: {lineFormat}, Error: {e.Message}\r\n");
					}
				}
				if (sbFormatErrors.Length > 0)
					throw new PrintingServiceException(PrintingServiceErrorCode.InvalidFormat, sbFormatErrors.ToString());
				var cmd = new PrinterCommand()
				{
					PrinterId = this._PrinterId,
					CommandType = PrinterCommandType.TextDocument,
					Object = SerializePrinterCommand(textDocument),
					Queued = DateTime.Now,
					Description = textDocument.Description,
					User = textDocument.User,
				};
				// AddPrinterCommand must assign cmd.Id, since Id.Value is read next. The command
				// is then listed in the printer's stored queue and appended in memory.
				_PrintingServiceStorage.AddPrinterCommand(cmd);
				_PrintingServiceStorage.AddPrinterCommandQueue(_PrinterId, cmd.Id.Value);
				_Commands.Enqueue(cmd);
			}
			_Logger?.LogDebug("QueueTextDocument - END");
		}

		private string SerializePrinterCommand(TextDocument textDocument)
		{
			return _ObjectSerializerService.Serialize(textDocument);
		}

		public TextDocument DeserializePrinterCommand(string commandString)
		{
			return _ObjectSerializerService.Deserialize<TextDocument>(commandString);
		}

		void CheckPrinterStopped()
		{
			if (Status == PrinterStatus.NotInitialized)
				throw new PrintingServiceException(PrintingServiceErrorCode.PrinterStopped);
		}

		/// <summary>
		/// Returns the values cached by the last refresh and only requests a new refresh through
		/// the flag, so the caller sees state from before this call.
		/// </summary>
		public void GetStatus(out PrinterStatus status, out string statusDetails, out int statusQueueSize)
		{
			lock (_StatusDetails)
			{
				_UpdatePrinterStatusSignal = true;
				status = _Status;
				statusDetails = _StatusDetails;
				statusQueueSize = _StatusQueueSize;
			}
		}

		internal void QueueCashDrawerKickOut(string user)
		{
			LogDebug("QueueCashDrawerKickOut - BEGIN");
			lock (_CommandSync)
			{
				var cmd = new PrinterCommand();
				// Checked inside the lock and before storing, so a stopped printer throws without
				// persisting anything.
				CheckPrinterStopped();
				cmd.PrinterId = this._PrinterId;
				cmd.CommandType = PrinterCommandType.CashDrawerKickOut;
				cmd.Queued = DateTime.Now;
				cmd.User = user;

				_PrintingServiceStorage.AddPrinterCommand(cmd);
				_Commands.Enqueue(cmd);
			}
			LogDebug("QueueCashDrawerKickOut - END");
		}

		/// <summary>
		/// Returns a copy, so callers can enumerate it while the worker dequeues.
		/// </summary>
		public IEnumerable<PrinterCommand> GetCommands()
		{
			lock (_CommandSync)
			{
				return _Commands.ToList();
			}
		}
	}
}
