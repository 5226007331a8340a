/*
 * Turns port settings into a printer port. Only the Bluetooth type is supported: it yields a
 * buffered Bluetooth port, and any other type throws NotSupportedException.
 */
using PrintingService.Abstractions;
using System;

namespace PrintingService.Drivers.SunmiAndroidPrinter
{
	public class SunmiAndroidPrinterPortFactory : IPrinterPortFactory
	{
		public SunmiAndroidPrinterPortFactory()
		{
		}

		public IPrinterPort Create(PrinterPortSettings printerPortSettings)
		{
			{
				if (printerPortSettings.PortType == PrinterPortType.BluetoothPort)
				{
					// Either the device name or the address may be empty, as long as the other is
					// set; Open checks this rule.
					return new BufferPort(new SunmiAndroidBluetoothPort(printerPortSettings.BluetoothPort.DeviceName, printerPortSettings.BluetoothPort.DeviceHardwareAddress), 500);
				}
				else
				{
					throw new NotSupportedException($"Cannot create device. Port type {printerPortSettings.PortType} not supported");
				}
			}
		}
	}
}
