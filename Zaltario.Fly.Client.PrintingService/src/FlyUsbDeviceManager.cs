/*
 * Supplies the printing server's USB device list, which is always an empty sequence, so no USB
 * port is ever reported.
 */
using System.Collections.Generic;
using System.Linq;
using PrintingService.Abstractions;
using PrintingService.Drivers;

namespace Zaltario.Fly.Client.PrintingService
{
    class FlyUsbDeviceManager : IUsbDeviceManager
    {
        public IEnumerable<UsbPortInfo> EnumerateUsbDevices()
        {
            return Enumerable.Empty<UsbPortInfo>();
        }
    }
}
