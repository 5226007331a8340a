/*
 * Prints text documents to a port built from the printer's port settings. Connect creates and
 * opens the port once and keeps it for later calls. PrintTextDocument passes that open port to a
 * text document printer through the graphics executer, so Connect must run first. Only Terminate
 * and PrintError release the port. Disconnect, the status checks and the drawer kickout do
 * nothing.
 */
using PrintingService.Abstractions;
using PrintingService.Drivers.SunmiAndroidPrinter.Abstractions;
using Microsoft.Extensions.Logging;
using System;
using PrintingService.Drivers.Documents;

namespace PrintingService.Drivers.SunmiAndroidPrinter
{
	public class SunmiAndroidPrinterDriver : PrinterDriver<SunmiAndroidPrinterSettings>
	{ 
		private readonly IPrinterPortFactory _PrinterPortFactory;

		private IPrintingServiceStorage _PrintingServiceStorage;
		private ILoggerFactory _LoggerFactory;

		private IPrinterPort _PrinterPort;

		public SunmiAndroidPrinterDriver(int printerId, SunmiAndroidPrinterSettings printerSettings,
			IPrintingServiceStorage persistenceManager, IPrinterPortFactory printerPortFactory, ILoggerFactory loggerFactory)
			: base(printerId, printerSettings, loggerFactory)
		{
			_PrinterPortFactory = printerPortFactory;
			_PrintingServiceStorage = persistenceManager;
			_LoggerFactory = loggerFactory;
		}

		public override void CashDrawerKickout()
		{
		}

		public override void CheckDeviceStatus()
		{
		}

		public override void CheckPaperStatus()
		{
		}

		public override void Connect()
		{
			if (_PrinterPort == null)
			{
				_PrinterPort = _PrinterPortFactory.Create(Settings.PortSettings);

				try
				{
					_PrinterPort.Open();
				}
				catch
				{
					// Clearing the field makes the next Connect build a fresh port instead of
					// keeping one that never opened.
					_PrinterPort = null;
					throw;
				}
			}
		}

		public override void Disconnect()
		{
		}

		public override void PrintError(Exception e)
		{
			InternalDisconnect();
		}

		public override void Terminate()
		{
			InternalDisconnect();
		}

		private void InternalDisconnect()
		{
			if (_PrinterPort != null)
			{
				try
				{
					_PrinterPort.Close(); ;
				}
				finally
				{
					// The reference is dropped even if Close throws, so a later Connect always
					// creates a new port.
					_PrinterPort = null;
				}
			}
		}

		public override void PrintTextDocument(int printerCommandId, TextDocument document)
		{
			// A new executer is built around the current port on every call. Without a prior
			// Connect, that port is null.
			new TextDocumentPrinter(
				printerCommandId,
				document,
				true,
				true,
				false,
				new SunmiAndroidGraphicsPrinterCommandExecuter(_PrinterPort, Settings),
				_PrintingServiceStorage,
				_LoggerFactory).PrintDocument();
		}
	}
}
