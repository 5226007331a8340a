using System;
using PrintingService.Abstractions;
using PrintingService.Drivers.Utils;

namespace PrintingService.Drivers
{
    /// <summary>
    /// Builds the Windows ports from a printer's port settings; they run only on Windows.
    /// </summary>
    public class WinPrinterPortFactory : IPrinterPortFactory
    {
        public IPrinterPort Create(PrinterPortSettings printerPortSettings)
        {
            switch (printerPortSettings.PortType)
            {
                case PrinterPortType.USB:
                    // The interface classes WinUsbDeviceManager enumerates; TexMicro paths end in \TM.
                    if (printerPortSettings.UsbPort.UsbType == UsbPortType.TexMicro)
                        return new WinUsbPort { DeviceId = printerPortSettings.UsbPort.UsbId, InterfaceGuid = new Guid("{5DD901C0-BCF4-11D1-9738-008029E6A5B3}"), NameSuffix = "\\TM" };
                    return new WinUsbPort { DeviceId = printerPortSettings.UsbPort.UsbId, InterfaceGuid = new Guid("{28D78FAD-5A12-11D1-AE5B-0000F803A8C2}") };
                case PrinterPortType.ComPort:
                    return new WinComPort { PortName = printerPortSettings.ComPort.PortName, BaudRate = printerPortSettings.ComPort.BaudRate };
                case PrinterPortType.LptPort:
                    return new WinLptPort { PortName = printerPortSettings.LptPort.PortName };
                case PrinterPortType.File:
                    return new WinFilePort { FileName = printerPortSettings.FilePort.FileName };
                case PrinterPortType.NamedPipe:
                    return new NamedPipePort { PipeName = printerPortSettings.NamedPipe.PipeName };
                default:
                    throw new NotSupportedException($"Cannot create device. Port type {printerPortSettings.PortType} not supported");
            }
        }
    }
}
