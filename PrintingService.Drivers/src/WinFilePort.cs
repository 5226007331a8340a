/*
 * Sends printer output to a file on disk, and can read it back, through a raw Win32 handle. Open
 * picks a creation disposition from OpenMode and passes FileName to CreateFile. Write and Read
 * then loop over WriteFile and ReadFile until the requested count is used up. The single handle is
 * the shared state: INVALID_HANDLE_VALUE means closed, and FileName and OpenMode can only be
 * changed while it holds that value. Every failure is raised as a WinFilePortException.
 */
using System;
using PrintingService.Abstractions;

namespace PrintingService.Drivers
{
    /// <summary>
    ///   Implements file port. Writing to this port
    ///   redirects content to a file which is saved on disk.
    /// </summary>
    public class WinFilePort: IPrinterPort
    {
        // Defines how to open a file.
        public enum FileOpenMode
        {
            // Opens a file if exists, creates it it doesn't exist.
            OpenAlways,

            // Opens a file and truncates it. 
            CreateAlways,
        }

        /// <summary>
        /// Access rights passed to CreateFile; the file is opened for both reading and writing.
        /// </summary>
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// Creation dispositions: OPEN_ALWAYS keeps an existing file's contents, and CREATE_ALWAYS
        /// truncates it.
        /// </summary>
        const uint CREATE_ALWAYS = 2;
        const uint OPEN_ALWAYS = 4;
        
        /// <summary>
        /// The port starts closed, with an empty file name, so a caller sets FileName before
        /// calling Open.
        /// </summary>
        public WinFilePort()
        {
            _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;

            _FileName = "";
            _OpenMode = FileOpenMode.OpenAlways;
        }

        #region Properties
        
        /// <summary>
        ///   Defines how to open a file.
        /// </summary>
        public FileOpenMode OpenMode
        {
            get { return _OpenMode; }
            // CheckFileNotOpen throws while a handle is held, so the stored mode and name always
            // describe the file that is actually open.
            set { CheckFileNotOpen(); _OpenMode = value; }
        }

        /// <summary>
        ///   Name of an output file.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { CheckFileNotOpen(); _FileName = value; }
        }
        
        #endregion
        
        #region IPrinterPort implementation

        /// <summary>
        ///   Opens a file. Creates or opens an existing file.
        /// </summary>
        public virtual void Open()
        {
            // OPEN_ALWAYS is the default; only CreateAlways switches to truncating the file.
            uint CreationDisposition = OPEN_ALWAYS;

            if (_OpenMode == FileOpenMode.CreateAlways)
            {
                CreationDisposition = CREATE_ALWAYS;
            }

            // A share mode of 0 gives this handle exclusive access, and no flags are passed, so
            // every later WriteFile and ReadFile is synchronous.
            _Handle = WinNativeMethods.CreateFile(_FileName, GENERIC_READ | GENERIC_WRITE, 
                0, 
                IntPtr.Zero, 
                CreationDisposition,
                0, 
                IntPtr.Zero);

            // On failure, _Handle keeps INVALID_HANDLE_VALUE, so the port stays closed and its
            // properties can still be changed.
            if (_Handle == WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new WinFilePortException(WinFilePortError.FileOpenFailed, _FileName);
            }
        }

        /// <summary>
        ///   Closes a file.
        /// </summary>
        public virtual void Close()
        {
            // Calling Close again does nothing. Resetting the handle is what lets FileName and
            // OpenMode be changed once more.
            if (_Handle != WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                WinNativeMethods.CloseHandle(_Handle);
                _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Both shorter overloads funnel into the three-argument form; this one writes the whole
        /// array from index 0.
        /// </summary>
        public virtual void Write(byte[] buffer)
        {
            Write(buffer, buffer.Length);
        }

        public virtual void Write(byte[] buffer, int count)
        {
            Write(buffer, 0, count);
        }

        /// <summary>
        /// A count of zero or less skips the loop, so buffer[Start] is never indexed.
        /// </summary>
        public virtual void Write(byte[] buffer, int start, int count)
        {
            uint Written;
            uint Start = (uint)start;

            while (count > 0)
            {
                // WriteFile may write fewer bytes than asked, so the loop advances by Written each
                // time. For example, count 10 with 6 written leaves count 4 at Start 6. A
                // successful call that writes 0 bytes is treated as a failure so the loop cannot
                // spin forever.
                if (!WinNativeMethods.WriteFile(_Handle, ref buffer[Start], (uint)count, out Written, IntPtr.Zero) || (Written == 0))
                {
                    throw new WinFilePortException(WinFilePortError.FileWriteFailed);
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

        /// <summary>
        /// Reads the same way as Write. Because ReadFile returns 0 bytes at end of file, asking for
        /// more bytes than remain throws FileReadFailed instead of returning a short result.
        /// </summary>
        public virtual void Read(byte[] buffer, int start, int count)
        {
            uint Read;
            uint Start = (uint)start;

            while (count > 0)
            {
                if (!WinNativeMethods.ReadFile(_Handle, ref buffer[Start], (uint)count, out Read, IntPtr.Zero) || (Read == 0))
                {
                    throw new WinFilePortException(WinFilePortError.FileReadFailed);
                }
                
                count -= (int)Read;
                Start += Read;
            }
        }

        /// <summary>
        /// Does nothing: this class keeps no buffer of its own, and each Write hands its bytes
        /// straight to WriteFile.
        /// </summary>
        public virtual void Flush()
        {
            
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Any handle other than INVALID_HANDLE_VALUE counts as open.
        /// </summary>
        void CheckFileNotOpen()
        {
            if(_Handle != WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new Exception("Can't execute this operation while file is open");
            }
        }
        #endregion

        IntPtr _Handle;
        string _FileName;
        FileOpenMode _OpenMode;
    }
}
