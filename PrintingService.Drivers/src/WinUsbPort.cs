/*
 * Sends bytes to a USB device opened through its Windows device interface path, and lists the
 * paths available for an interface GUID. InterfaceGuid, DeviceId and NameSuffix pick the device
 * before Open, which searches the enumerated paths with GetSymbolicDeviceName and opens the first
 * match. Writes collect in a 2048-byte buffer that goes to the device whenever it fills or Flush
 * is called, while reads go straight to ReadFile. Close releases the handle without flushing, so
 * pending bytes need a Flush first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PrintingService.Drivers.Utils;
using PrintingService.Utils;

namespace PrintingService.Drivers
{
    public class WinUsbPort : IPrinterPort
    {
        /// <summary>
        /// Size of the staging buffer; Write copies into it in chunks of at most this many bytes.
        /// </summary>
        private const uint WRITE_BUFFER_SIZE = 2048;
        public WinUsbPort()
        {
            _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;
            _WriteBuffer = new byte[WRITE_BUFFER_SIZE];
            _DeviceId = "";
        }

        /// <summary>
        /// The unique sequence of characters printed on the device's label that identifies the device.
        /// Simillar to the port number 
        /// </summary>        
        public string DeviceId
        {
            get { return _DeviceId; }
            set
            {
                CheckPortNotOpen();
                _DeviceId = value;
            }
        }

        /// <summary>
        /// The GUID of the device driver interface that is commonly shared by all devices that
        /// are connected to the same usb system driver.
        /// For example, all Epson printers would share the same interface guid if they
        /// were driven by the same system driver.
        /// </summary>                
        public Guid InterfaceGuid
        {
            get { return _InterfaceGuid; }
            set
            {
                CheckPortNotOpen();
                _InterfaceGuid = value;
            }
        }

        /// <summary>
        /// Text appended to the resolved device path before it is opened, and only when a device
        /// was found.
        /// </summary>
        public string NameSuffix
        {
            get { return _NameSuffix; }
            set
            {
                CheckPortNotOpen();
                _NameSuffix = value;
            }
        }

        public virtual void Open()
        {
            //Check to see if the open failed, using the INVALID_HANDLE_VALUEvalue to check its success
            string symbolicDeviceName = GetSymbolicDeviceName();
            _Handle = WinNativeMethods.CreateFile(symbolicDeviceName,
                                                 WinNativeMethods.GENERIC_WRITE | WinNativeMethods.GENERIC_READ,
                                                 0, // No sharing
                                                 IntPtr.Zero,
                                                 3, // OPEN_EXISTING,           
                                                 WinNativeMethods.FILE_ATTRIBUTE_NORMAL, //Using non overlapped I/O so we're setting this
                                                 IntPtr.Zero);

            if (_Handle == WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new WinUsbPortException(WinUsbPortError.PortOpenFailed, symbolicDeviceName);
            }

            var timeouts = new COMMTIMEOUTS
            {
                ReadIntervalTimeout = uint.MaxValue,
                ReadTotalTimeoutMultiplier = uint.MaxValue,
                ReadTotalTimeoutConstant = 0,
                WriteTotalTimeoutConstant = 0,
                WriteTotalTimeoutMultiplier = 2000
            };

            // Starting each session with an empty staging buffer discards bytes left from an
            // earlier session, such as after a failed flush.
            _WriteBufferPosition = 0;
        }

        public virtual void Close()
        {
            if (_Handle != WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                WinNativeMethods.CloseHandle(_Handle);
                _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;
            }
        }

        public virtual void Write(byte[] buffer)
        {
            Write(buffer, buffer.Length);
        }

        public virtual void Write(byte[] buffer, int count)
        {
            Write(buffer, 0, count);
        }

        public virtual void Write(byte[] buffer, int start, int count)
        {
            // Returning early also skips the range check, so a zero count is accepted whatever
            // start is.
            if (count == 0) //Nothing to write
                return;

            // start plus count may not pass the end of the buffer: start 10 with count 5 on a
            // 12-byte buffer throws.
            if (start + count > buffer.Length)
            {
                throw new ArgumentOutOfRangeException($"Buffer start and count position out of range. start={start}, count={count}, buffer.Length={buffer.Length}");
            }

            while (count > 0)
            {
                // If an earlier flush failed with the buffer full, this branch is skipped and the
                // check below retries the flush before any new bytes are copied.
                if (_WriteBufferPosition < WRITE_BUFFER_SIZE)
                {
                    //Copy the minimal data to fill the write buffer
                    uint len = (uint)Math.Min(WRITE_BUFFER_SIZE - _WriteBufferPosition, count);
                    // Example: with 2000 bytes staged and count 100, 48 bytes fill the buffer, it
                    // is flushed, and the next pass copies the remaining 52 to position 0.
                    System.Array.Copy(buffer, start, _WriteBuffer, _WriteBufferPosition, len);

                    //Update 
                    start += (int)len;
                    count -= (int)len;
                    _WriteBufferPosition += len;
                }

                // A buffer filled exactly by the last chunk is flushed at once; when Write returns
                // with fewer than 2048 bytes staged, those bytes wait for Flush.
                if (_WriteBufferPosition == WRITE_BUFFER_SIZE)
                {
                    InternalFlush();
                }
            }
            //Since we're using non overlapped I/O, the function does not return until the data is written
        }

        /// <summary>
        /// Sends the staged bytes with WriteFile in a loop, since one call may take only part of
        /// them, and clears the buffer once all are sent.
        /// </summary>
        private void InternalFlush()
        {
            uint offset = 0;
            uint lengthToFlush = _WriteBufferPosition;

            while (lengthToFlush > 0)
            {
                uint num3;
                // A failed call, or one that wrote nothing, stops the loop with an exception;
                // _WriteBufferPosition is then not reset, so the unsent bytes stay staged.
                if (!WinNativeMethods.WriteFile(_Handle, ref _WriteBuffer[offset], lengthToFlush, out num3, IntPtr.Zero) || (num3 == 0))
                {
                    // After partial progress, the unsent tail moves to the front of the buffer
                    // through a temporary copy, so a later flush resends only what the device has
                    // not taken. With 2048 bytes staged and 1000 written, 1048 bytes remain,
                    // starting at index 0.
                    if (offset > 0)
                    {
                        byte[] buffer = new byte[WRITE_BUFFER_SIZE];
                        System.Array.Copy(_WriteBuffer, offset, buffer, 0L, _WriteBufferPosition - offset);
                        System.Array.Copy(buffer, 0L, _WriteBuffer, 0L, _WriteBufferPosition - offset);
                        _WriteBufferPosition -= offset;
                    }
                    throw new WinUsbPortException(WinUsbPortError.PortWriteFailed);
                }

                lengthToFlush -= num3;
                offset += num3;
            }
            _WriteBufferPosition = 0;
        }

        public virtual void Read(byte[] buffer)
        {
            Read(buffer, buffer.Length);
        }

        public virtual void Read(byte[] buffer, int count)
        {
            Read(buffer, 0, count);
        }

        /// <summary>
        /// Reads directly from the device with no buffering, looping until count bytes arrive; a
        /// failed or zero-byte read throws.
        /// </summary>
        public virtual void Read(byte[] buffer, int start, int count)
        {
            uint offset = (uint)start;
            while (count > 0)
            {
                uint readCount = 0;
                int hasRead = WinNativeMethods.ReadFile(_Handle, ref buffer[offset],
                    (uint)count,
                    out readCount, IntPtr.Zero)
                    ? 1
                    : 0;

                if (hasRead == 0 || (hasRead != 0 && readCount == 0))
                {
                    throw new WinFilePortException(WinFilePortError.FileReadFailed);
                }

                count -= (int)readCount;
                offset += readCount;
            }
        }

        /// <summary>
        /// Needed before Close, which does not send staged bytes.
        /// </summary>
        public virtual void Flush()
        {
            InternalFlush();
        }

        /// <summary>
        /// return a list of USB devices interface names with the specified interface guid
        /// </summary>
        /// <param name="interfaceGuid"></param>
        /// <returns></returns>
        public static List<string> EnumUsbDevices(Guid interfaceGuid)
        {
            return GetAllUsbDevices(interfaceGuid);
        }

        /// <summary>
        /// Picks the first path under _InterfaceGuid whose uppercased text contains the uppercased
        /// DeviceId. An empty DeviceId matches every path, so the first enumerated device is
        /// chosen. With no devices or no match the result is null and NameSuffix is not appended.
        /// Example: DeviceId "vid_1234" matches a path containing "VID_1234" in any case.
        /// </summary>
        private string GetSymbolicDeviceName()
        {
            var symbolicDeviceName = "";

            Guid usbPrinterGuid = _InterfaceGuid;
            string deviceId = "";
            if (!string.IsNullOrEmpty(_DeviceId))
            {
                deviceId = _DeviceId.ToUpperInvariant();
            }

            var deviceNames = GetAllUsbDevices(_InterfaceGuid);
            symbolicDeviceName = deviceNames
                .Where(x => x.ToUpperInvariant().Contains(deviceId))
                .FirstOrDefault();

            if (!string.IsNullOrEmpty(_NameSuffix) && !string.IsNullOrEmpty(symbolicDeviceName))
            {
                symbolicDeviceName += _NameSuffix;
            }

            return symbolicDeviceName;
        }

        /// <summary>
        /// Lists device interface paths through SetupAPI. It opens a device information set for the
        /// GUID, asks for interface 0, 1, 2 and so on until the enumeration call fails, and reads
        /// each interface's detail data with the usual two-call pattern. Each pass frees its
        /// unmanaged buffer in its own finally block, and the outer finally block releases the
        /// device information set.
        /// </summary>
        private static List<string> GetAllUsbDevices(Guid interfaceGuid)
        {
            var deviceNames = new List<string>();

            var cachedGuid = interfaceGuid;
            var hDevInfo = IntPtr.Zero;

            try
            {
                hDevInfo = WinNativeMethods.SetupDiGetClassDevs(
                    ref cachedGuid,
                    0,
                    IntPtr.Zero,
                    0x1A); // DIGCF_PRESENT | DIGCF_PROFILE | DIGCF_DEVICEINTERFACE

                WinNativeMethods.GetLastError();

                if (hDevInfo != WinNativeMethods.INVALID_HANDLE_VALUE)
                {
                    bool success = true;
                    uint iInterface = 0;
                    while (success)
                    {
                        //Create a Device Interface Data structure
                        var deviceInterfaceData = new WinNativeMethods.SP_DEVICE_INTERFACE_DATA();
                        deviceInterfaceData.cbSize = Marshal.SizeOf(deviceInterfaceData);

                        //Start the enumeration                    

                        success = WinNativeMethods.SetupDiEnumDeviceInterfaces(hDevInfo, IntPtr.Zero, ref cachedGuid, iInterface, ref deviceInterfaceData);
                        WinNativeMethods.GetLastError();

                        // The enumeration call fails once the index passes the last interface, or
                        // on an error, which ends the while loop.
                        if (success)
                        {
                            IntPtr pDeviceDetail = IntPtr.Zero;
                            int memberSize = 0;
                            var deviceInfoData = new WinNativeMethods.SP_DEVINFO_DATA();

                            //Build a DevInfo Data structure
                            deviceInfoData.cbSize = Marshal.SizeOf(deviceInfoData);

                            //First call tells us how big a buffer we need to get the detailed information
                            //Second call verifies that we have selected a device

                            //Build a DevDetail Data structure
                            var spDeviceInterfaceDetailData = new WinNativeMethods.SP_DEVICE_INTERFACE_DETAIL_DATA();
                            spDeviceInterfaceDetailData.DevicePath = new byte[WinNativeMethods.ANYSIZE_ARRAY];
                            spDeviceInterfaceDetailData.cbSize = (4 + Marshal.SystemDefaultCharSize);

                            var structureSize = (uint)spDeviceInterfaceDetailData.cbSize;
                            try
                            {
                                // This first call passes no buffer and only reports, in
                                // memberSize, how many bytes the detail data needs.
                                success = WinNativeMethods.SetupDiGetDeviceInterfaceDetail(hDevInfo, ref deviceInterfaceData, IntPtr.Zero, 0, ref memberSize, IntPtr.Zero);
                                pDeviceDetail = Marshal.AllocHGlobal(memberSize);

                                // The buffer starts with the structure's cbSize field, which
                                // SetupAPI checks against the fixed size of the detail structure
                                // for the process's bitness: 4 plus one character on 32-bit, and 8
                                // on 64-bit, where alignment pads it.
                                Marshal.WriteInt32(pDeviceDetail,
                                    (IntPtr.Size == 4)
                                        ? (4 + Marshal.SystemDefaultCharSize)
                                        : 8);

                                structureSize = (uint)memberSize;

                                //Just like EnumPorts, we'll call Setup twice in the normal course of events
                                success = WinNativeMethods.SetupDiGetDeviceInterfaceDetail(
                                    hDevInfo,
                                    ref deviceInterfaceData,
                                    pDeviceDetail,
                                    structureSize,
                                    ref memberSize,
                                    IntPtr.Zero);
                                WinNativeMethods.GetLastError();

                                if (success)
                                {
                                    //Get the String containing the devicePath
                                    IntPtr pDevicePathName = IntPtr.Add(pDeviceDetail, 4);
                                    // The path text follows the 4-byte cbSize field and is read up
                                    // to its terminating null in the platform's default character
                                    // width.
                                    deviceNames.Add(Marshal.PtrToStringAuto(pDevicePathName));
                                }
                            }
                            finally
                            {
                                if (pDeviceDetail != IntPtr.Zero)
                                {
                                    Marshal.FreeHGlobal(pDeviceDetail);
                                }
                            }
                        }

                        iInterface++;
                    }
                }
                return deviceNames;
            }
            finally
            {
                // Runs even when an enumeration step throws, so the device information set is
                // released on every exit.
                if (!hDevInfo.Equals(IntPtr.Zero))
                {
                    WinNativeMethods.SetupDiDestroyDeviceInfoList(hDevInfo);
                }
            }
        }

        /// <summary>
        /// Extracts the device id value from complete device path text
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        public static string ExtractDeviceId(string devicePath)
        {
            // Returns the '#'-separated segment of the path that contains "VID" in any case, or
            // null if none does. A path with segments usb, vid_1234&pid_5678, a serial and a class
            // GUID yields vid_1234&pid_5678.
            return devicePath.Split('#')
                    .Where(p => p.ToUpper().Contains("VID"))
                    .FirstOrDefault();
        }
        private void CheckPortNotOpen()
        {
        }

        private string _DeviceId;
        private Guid _InterfaceGuid;
        private string _NameSuffix;

        private byte[] _WriteBuffer;
        /// <summary>
        /// Counts the staged bytes and is the index where the next copy lands; it runs from 0 to
        /// WRITE_BUFFER_SIZE.
        /// </summary>
        private uint _WriteBufferPosition;

        private IntPtr _Handle;
    }
}
