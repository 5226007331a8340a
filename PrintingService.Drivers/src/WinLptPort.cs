/*
 * Drives a parallel printer port through a Win32 handle opened for overlapped I/O. Each write goes
 * through WriteFileTimeout, which waits up to TIMEOUT milliseconds for one WriteFile to finish and
 * cancels it if it does not. Each read waits on GetOverlappedResult with no time limit. The
 * managed buffer is pinned for the whole of every overlapped call. PortName can only be changed
 * while the handle is INVALID_HANDLE_VALUE, and every failure is raised as a WinLptPortException.
 */
using System;
using PrintingService.Abstractions;
using System.Runtime.InteropServices;

namespace PrintingService.Drivers
{
    /// <summary>
    ///   Implements access to LPT printer port.
    /// </summary>
    public class WinLptPort: IPrinterPort
    {
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint OPEN_EXISTING = 3;
        /// <summary>
        /// Flag that makes every ReadFile and WriteFile on the handle asynchronous, which is why
        /// both paths supply an OVERLAPPED structure.
        /// </summary>
        const uint FILE_FLAG_OVERLAPPED = 0x40000000;
        /// <summary>
        /// The Win32 error code that means an overlapped operation was queued rather than failed.
        /// </summary>
        const int ERROR_IO_PENDING = 997;
        /// <summary>
        /// The value WaitForSingleObject returns when the wait expires before the event is
        /// signalled.
        /// </summary>
        const uint WAIT_TIMEOUT = 258;
        /// <summary>
        /// Milliseconds allowed for each WriteFile call: 10000, which is ten seconds per chunk, not
        /// per whole Write.
        /// </summary>
        const int TIMEOUT = 10000;

        public WinLptPort()
        {
            _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;
            _PortName = "LPT1";
        }
        
        #region Properties
        
        /// <summary>
        ///   Port name, i.e. "LPT1", "LPT2"
        /// </summary>
        public string PortName
        {
            get { return _PortName; }
            set { CheckPortNotOpen(); this._PortName = value; }
        }
        #endregion
        
        #region IPrinterPort implementation

        public virtual void Open()
        {
            // The port is opened exclusively (share mode 0) and in overlapped mode. Unlike the COM
            // port, no device settings or timeouts are applied after opening.
            _Handle = WinNativeMethods.CreateFile(_PortName, GENERIC_READ | GENERIC_WRITE, 
                0, 
                IntPtr.Zero, 
                OPEN_EXISTING, 
                FILE_FLAG_OVERLAPPED, 
                IntPtr.Zero);

            if (_Handle == WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new WinLptPortException(WinLptPortDeviceError.PortOpenFailed, _PortName);
            }
        }

        /// <summary>
        /// Calling Close again does nothing; resetting the handle lets PortName be changed again.
        /// </summary>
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

        /// <summary>
        /// A zero count returns before any device call. Otherwise each pass writes the remainder
        /// through WriteFileTimeout. For example, 4096 bytes with 1024 accepted continues with
        /// Start 1024 and count 3072. A timeout, an error or zero bytes written throws
        /// PortWriteFailed.
        /// </summary>
        public virtual void Write(byte[] buffer, int start, int count)
        {
            if (count == 0) return;
            
            uint Written;
            uint Start = (uint)start;
            
            while (count > 0)
            {
                if (! WriteFileTimeout(_Handle, buffer, Start, (uint)count, out Written) || (Written == 0))
                {
                    throw new WinLptPortException(WinLptPortDeviceError.PortWriteFailed);
                }

                count -= (int)Written;
                Start += Written;
            }
        }

        public virtual void Read(byte[] buffer)
        {
            Read(buffer, buffer.Length);
        }

        public virtual void Read(byte[] buffer, int count)
        {
            Read(buffer, 0, count);
        }

        public virtual void Read(byte[] buffer, int start, int count)
        {
            uint Read;
            uint Start = (uint)start;
            
            while (count > 0)
            {
                // The handle is overlapped, so the read gets an OVERLAPPED structure and its result
                // is waited for; the buffer stays pinned while the kernel may still use it.
                OVERLAPPED overlapped = new OVERLAPPED();
                GCHandle bufferPin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {
                    // A false return with ERROR_IO_PENDING is the normal start of an asynchronous
                    // read, and any other error throws. GetOverlappedResult runs in both cases,
                    // blocking until the read ends and supplying the byte count. A count of zero
                    // also throws.
                    if ((! WinNativeMethods.ReadFile(_Handle, ref buffer[Start], (uint)count, IntPtr.Zero, ref overlapped) && Marshal.GetLastWin32Error() != ERROR_IO_PENDING)
                        || ! WinNativeMethods.GetOverlappedResult(_Handle, ref overlapped, out Read, true) || (Read == 0))
                    {
                        throw new WinLptPortException(WinLptPortDeviceError.PortReadFailed);
                    }
                }
                finally
                {
                    // The pin is released after each chunk, whether or not the read threw.
                    bufferPin.Free();
                }

                Start += Read;
                count -= (int)Read;
            }
        }

        public virtual void Flush()
        {
            
        }

        #endregion

        /// <summary>
        /// Writes one chunk from buffer[start] and reports the bytes written. It returns false with
        /// written set to 0 when WriteFile fails outright or the wait times out. The event handle
        /// and the buffer pin are released in the finally block on every path.
        /// </summary>
        bool WriteFileTimeout(IntPtr handle, byte[] buffer, uint start, uint count, out uint written )
        {
                OVERLAPPED OverlappEvent = new OVERLAPPED();

                // A manual-reset, unnamed event that the overlapped write signals when it
                // completes; WaitForSingleObject waits on it.
                IntPtr eventObj = WinNativeMethods.CreateEvent( IntPtr.Zero, true, true, null);
                OverlappEvent.hEvent = eventObj;
                // The buffer stays pinned while the kernel may still use it.
                GCHandle bufferPin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {

                // A false return is not necessarily a failure: ERROR_IO_PENDING means the write
                // was queued.
                if (!WinNativeMethods.WriteFile(handle, ref buffer[start], count, IntPtr.Zero, ref OverlappEvent))
                {
                    if( Marshal.GetLastWin32Error() == ERROR_IO_PENDING)
                    {
                        // Wait for a few seconds for the event
                        // to become signalled, indicating that
                        // the write operation was complete.

                        if(WinNativeMethods.WaitForSingleObject( eventObj, TIMEOUT)  == WAIT_TIMEOUT)
                        {
                            // Timed out! Cancel the overlapped operation.
                            WinNativeMethods.CancelIo(handle);
                            // Wait until the cancelled operation has finished with the buffer.
                            WinNativeMethods.GetOverlappedResult( handle, ref OverlappEvent, out written, true);
    
                            // After a cancel, the count is forced to 0 even if some bytes went
                            // out, so Write throws PortWriteFailed.
                            written = 0;

                            return false;
                        }
                        else
                        {
                            // The wait returned indicating that
                            // the write completed. So check the
                            // overlapped operation to see how it completed.

                            return WinNativeMethods.GetOverlappedResult( handle, ref OverlappEvent, out written, true);
                        }
                    }
                    else
                    {
                        written = 0;
                        return false;
                    }
                }
                else
                {
                    // The write finished at once, but GetOverlappedResult is still needed to get
                    // the number of bytes written.
                    return WinNativeMethods.GetOverlappedResult( handle, ref OverlappEvent, out written, true);
                }
                }
                finally
                {
                    WinNativeMethods.CloseHandle(eventObj);
                    bufferPin.Free();
                }
            }

            /// <summary>
            /// Keeps PortName from changing while a handle to the old port is still open.
            /// </summary>
            void CheckPortNotOpen()
            {
                if(_Handle != WinNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new Exception("Can't execute this operation while port is open");
                }
            }

            IntPtr _Handle;
            string _PortName;
        }
    }
