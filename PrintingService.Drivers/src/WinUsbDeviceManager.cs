/*
 * Lists USB devices exposed under two device interface GUIDs as UsbPortInfo entries.
 */
using System;
using System.Collections.Generic;
using PrintingService.Abstractions;

namespace PrintingService.Drivers
{
    public class WinUsbDeviceManager : IUsbDeviceManager
    {
        public IEnumerable<UsbPortInfo> EnumerateUsbDevices()
        {
            // Devices of the first interface are reported with their path unchanged as
            // unidirectional printer ports; DeviceId is the path segment holding "VID", or null if
            // none does.
            var usbPrinters = WinUsbPort.EnumUsbDevices(new Guid("{28D78FAD-5A12-11D1-AE5B-0000F803A8C2}"));
            foreach (var usbPrinter in usbPrinters)
            {
                yield return new UsbPortInfo
                {
                    DeviceId = WinUsbPort.ExtractDeviceId(usbPrinter),
                    DevicePath = usbPrinter,
                    PortType = UsbPortType.UnidirectionalPrinterUsb
                };
            }

            // Devices of the second interface get "\TM" appended to their path and the TexMicro
            // port type; this enumeration runs only if the caller reads past the first group.
            var usbTexMicro = WinUsbPort.EnumUsbDevices(new Guid("{5DD901C0-BCF4-11D1-9738-008029E6A5B3}"));
            foreach (var usbTxm in usbTexMicro)
            {
                yield return new UsbPortInfo
                {
                    DeviceId = WinUsbPort.ExtractDeviceId(usbTxm),
                    DevicePath = usbTxm + "\\TM",
                    PortType = UsbPortType.TexMicro
                };
            }
        }
    }
}
