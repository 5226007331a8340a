/*
 * Talks to an existing named pipe through a raw Win32 handle with blocking reads and writes.
 * PipeName is set while the port is closed, Open obtains the handle, and Close releases it. The
 * Write and Read overloads funnel into the start-and-count versions, which loop until every byte
 * has moved. Every failure throws NamedPipePortException, whose message also reports the last
 * Win32 error.
 */
using System;
using PrintingService.Drivers.Utils;

namespace PrintingService.Drivers.Utils
{
    public class NamedPipePort : IPrinterPort
    {
        public NamedPipePort()
        {
            _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;
            _PipeName = "";
        }

        public string PipeName
        {
            get { return _PipeName; }
            set
            {
                // Changing the name throws while a handle is held, because only Open reads the
                // name.
                CheckPipeNotOpen();
                _PipeName = value;
            }
        }

        public virtual void Open()
        {
            //Perform the CreateFile
            _Handle = WinNativeMethods.CreateFile(_PipeName,
                        WinNativeMethods.GENERIC_WRITE | WinNativeMethods.GENERIC_READ,
                        0,                            //  NO SHARING                    
                        IntPtr.Zero,                      //  NO SECURITY INHERIT TO PROCESS
                        3,                              //  OPEN EXISTING pipe
                        0,                             //  NO OVERLAPPED I/O
                        IntPtr.Zero);                      //  NO TEMPLATE FILE

            if (_Handle == WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new NamedPipePortException(NamedPipeDeviceError.NamedPipeOpenFailed, _PipeName);
            }
        }

        public virtual void Close()
        {
            // Close can be called repeatedly; after the first call the handle is already the
            // invalid marker and nothing happens.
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
        /// WriteFile may accept fewer bytes than asked, so the loop advances by what was written.
        /// With count 10 and 6 bytes taken, the next call starts at start+6 with count 4. A count
        /// of 0 skips the loop, so no element is indexed.
        /// </summary>
        public virtual void Write(byte[] buffer, int start, int count)
        {
            uint offset = (uint)start;
            while (count > 0)
            {
                uint writeCount;
                int hasSucceed = WinNativeMethods.WriteFile(_Handle, ref buffer[offset],
                    (uint)count,
                    out writeCount, IntPtr.Zero) ? 1 : 0;

                // A successful call that wrote nothing counts as failure, otherwise the loop would
                // repeat forever.
                if (hasSucceed == 0 || (hasSucceed != 0 && writeCount == 0))
                {
                    throw new NamedPipePortException(NamedPipeDeviceError.NamedPipeWriteFailed);
                }

                count -= (int)writeCount;
                offset += writeCount;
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
            uint offset = (uint)start;
            while (count > 0)
            {
                uint readCount;
                int hasRead = WinNativeMethods.ReadFile(_Handle, ref buffer[offset],
                    (uint)count,
                    out readCount, IntPtr.Zero) ? 1 : 0;

                // As with Write, a zero-byte read ends the loop with an exception rather than
                // spinning.
                if (hasRead == 0 || (hasRead != 0 && readCount == 0))
                {
                    throw new NamedPipePortException(NamedPipeDeviceError.NamedPipeReadFailed);
                }

                offset += readCount;
                count -= (int)readCount;
            }
        }

        /// <summary>
        /// Nothing to do here, since each Write hands its bytes straight to WriteFile without
        /// buffering.
        /// </summary>
        public virtual void Flush()
        {

        }
        private void CheckPipeNotOpen()
        {
            if (_Handle != WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new NamedPipePortException(NamedPipeDeviceError.OperationNotAllowedNamedPipeOpened);
            }
        }

        private string _PipeName;
        private IntPtr _Handle;
    }
}
