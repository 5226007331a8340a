using System;
using PrintingService.Abstractions;
using System.Runtime.InteropServices;

namespace PrintingService.Drivers
{
    /// <summary>
    ///   Implements access to serial port (COM, USB-COM, etc).
    /// </summary>    
    public class WinComPort: IPrinterPort
    {
        /// <summary>
        /// Values map to the DCB DTR control codes through a byte cast in CreateDCB, so member
        /// order must stay as is.
        /// </summary>
        public enum DtrControlType
        {
            DtrControlDisable,
            DtrControlEnable,
            DtrControlHandshake
        }

        /// <summary>
        /// Values map to the DCB RTS control codes through a byte cast in CreateDCB, so member
        /// order must stay as is.
        /// </summary>
        public enum RtsControlType
        {
            RtsControlDisable,
            RtsControlEnable,
            RtsControlHandshake,
            RtsControlToggle,
        }

        /// <summary>
        /// Passed to the DCB Parity field as a byte; the numeric order 0 to 4 must be kept.
        /// </summary>
        public enum ParityType
        {
            NoParity = 0,
            OddParity,
            EvenParity,
            MarkParity,
            SpaceParity,
        }

        /// <summary>
        /// Passed to the DCB StopBits field as a byte, so OneStopBit must stay 0 and TwoStopBits 2.
        /// </summary>
        public enum StopBitsType
        {
            OneStopBit,
            OneAndHalfStopBits,
            TwoStopBits,
        }

        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint OPEN_EXISTING = 3;
        
        /// <summary>
        /// Timeout fields are set before InitFromDeviceControlString because that call ends in
        /// UpdateTimeouts; the port is not open yet, so both updates only store values here.
        /// </summary>
        public WinComPort()
        {
            _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;

            _PortName = "COM1";
            _ReadIntervalTimeout = 20;
            _ReadTotalTimeoutConstant = 100;
            _ReadTotalTimeoutMultiplier = 10;
            _WriteTotalTimeoutConstant = 1500;
            _WriteTotalTimeoutMultiplier = 20;

            // Fills the line settings from a control string, giving 9600 baud, no parity, 8 data
            // bits and 1 stop bit until changed.
            InitFromDeviceControlString("9600,N,8,1");
        }
        
        #region Port parameters properties

        /// <summary>
        ///   Port name, i.e. "COM1", "COM2"
        /// </summary>
        public string PortName
        {
            get { return _PortName; }
            // The name is used only by Open, so it cannot change while a handle is held.
            set { CheckPortNotOpen(); _PortName = value; }
        }

        /// <summary>
        ///   Returns <c>true</c> if the port is open.
        /// </summary>
        public bool IsPortOpen
        {
            get { return _Handle != WinNativeMethods.INVALID_HANDLE_VALUE; }
        }
        
        /// <summary>
        ///   Port speed or, more strictly, baud rate in bits per second (bps).
        /// </summary>
        public uint BaudRate
        {
            get { return _BaudRate; }
            // Each line-setting setter stores the value and, if the port is open, pushes the whole
            // DCB to the device at once; on a closed port the value waits for Open.
            set { _BaudRate = value; UpdatePortSettings(); }
        }

        /// <summary>
        ///   Specifies whether to use binary mode.
        ///   In this mode, Windows allows transmission of byte with any value (0-255). 
        ///   This must be set to <c>true</c>.
        /// </summary>
        public bool Binary
        {
            get { return _Binary; }
            // Only stored; CreateDCB always sends Binary as true, so this value never reaches the
            // device.
            set { _Binary = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        ///   Requests checking of parity on reception. If error is detected char is
        ///   replaced with <see cref="ErrorChar"/>
        /// </summary>
        public bool CheckParity
        {
            get { return _CheckParity; }
            set { _CheckParity = value; UpdatePortSettings(); }
        }

        /// <summary>
        /// Stops transmission if CTS is turned off,
        /// resumes if turned on.
        /// </summary>
        public bool OutxCtsFlow
        {
            get { return _OutxCtsFlow; }
            set { _OutxCtsFlow = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Stops transmission if DSR is turned off,
        /// resumes if turned on.
        /// </summary>
        public bool OutxDsrFlow
        {
            get { return _OutxDsrFlow; }
            set { _OutxDsrFlow = value; UpdatePortSettings(); }
        }

        /// <summary>
        /// Specifies DTR state, used for hardware flow control.
        /// Use <see cref="DtrControlType"/> constants.
        /// </summary>
        public DtrControlType DtrControl
        {
            get { return _DtrControl; }
            set { _DtrControl = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Makes driver sensitive to DSP signal.
        /// Incoming bytes are discarded of DSR is turned off.
        /// </summary>
        public bool DsrSensistivity
        {
            get { return _DsrSensistivity; }
            set { _DsrSensistivity = value; UpdatePortSettings(); }
        }

        /// <summary>
        /// Continue transmission of XOFF byte is received.
        /// </summary>
        public bool TXContinueOnXoff
        {
            get { return _TXContinueOnXoff; }
            set { _TXContinueOnXoff = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Uses XON/XOFF control on transmission.
        /// </summary>
        public bool OutX
        {
            get { return _OutX; }
            set { _OutX = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Uses XON/XOFF control on reception.
        /// </summary>
        public bool InX
        {
            get { return _InX; }
            set { _InX = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Replaces bad data with <see cref="ErrorChar"/> value.
        /// </summary>
        public bool UseErrorChar
        {
            get { return _UseErrorChar; }
            set { _UseErrorChar = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Skip NULs byte on reception.
        /// </summary>
        public bool Null
        {
            get { return _Null; }
            set { _Null = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Defines RTS control state, used for hardware flow control.
        /// </summary>
        public RtsControlType RtsControl
        {
            get { return _RtsControl; }
            set { _RtsControl = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Aborts any reading/writing operation if error occurs.
        /// </summary>
        public bool AbortOnError
        {
            get { return _AbortOnError; }
            set { _AbortOnError = value; UpdatePortSettings(); }
        }

        /// <summary>
        /// Number of bytes in input buffer required before
        ///  allowing receiver to send XON character when <see cref="InX"/>
        ///  is <c>true</c>.
        ///  Use 0 for system default.
        /// </summary>
        public ushort XonLim
        {
            get { return _XonLim; }
            set { _XonLim = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Number of free bytes in input buffer required before
        ///  allowing receiver to send XOFF character when <see cref="InX"/>
        ///  is <c>true</c>.
        ///  Use 0 for system default.
        /// </summary>
        public ushort XoffLim
        {
            get { return _XoffLim; }
            set { _XoffLim = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Number of bits per transmitted/received byte.
        /// </summary>
        public byte ByteSize
        {
            get { return _ByteSize; }
            set { _ByteSize = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Parity mode, see <see cref="ParityType"/>.
        /// </summary>
        public ParityType Parity
        {
            get { return _Parity; }
            set { _Parity = value; UpdatePortSettings(); }
        }

        /// <summary>
        /// Number of stopbits transmitted at end of byte, see <see cref="StopBitsType"/>.
        /// </summary>
        public StopBitsType StopBits
        {
            get { return _StopBits; }
            set { _StopBits = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Value of XON character for both transmission and reception.
        /// </summary>
        public byte XonChar
        {
            get { return _XonChar; }
            set { _XonChar = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Value of XOFF character for both transmission and reception.
        /// </summary>
        public byte XoffChar
        {
            get { return _XoffChar; }
            set { _XoffChar = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Value of character used to replace bytes received with a parity error,
        /// only if <see cref="UseErrorChar"/> is <c>true</c> and 
        /// <see cref="Parity"/> is not <see cref="ParityType.NoParity"/>.
        /// </summary>
        public byte ErrorChar
        {
            get { return _ErrorChar; }
            set { _ErrorChar = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Character used to signal end of data.
        /// </summary>
        public byte EofChar
        {
            get { return _EofChar; }
            set { _EofChar = value; UpdatePortSettings(); }
        }
        
        /// <summary>
        /// Value of character used to signal an event. 
        /// </summary>
        public byte EvtChar
        {
            get { return _EvtChar; }
            set { _EvtChar = value; UpdatePortSettings(); }
        }
        
        #endregion

        #region Timeouts properties

        /// <summary>
        /// The maximum time allowed to elapse before the arrival of the next byte on 
        /// the communications line, in milliseconds. If the interval between the arrival 
        /// of any two bytes exceeds this amount, the <see cref="Read(byte[])"/> operation is terminated 
        /// and <see cref="WinComPortException"/> is created.
        /// 
        /// A value of zero indicates that interval timeouts are not used.
        /// 
        /// A value of MAXDWORD, combined with zero values for both the ReadTotalTimeoutConstant and ReadTotalTimeoutMultiplier members,
        /// specifies that the read operation is to return immediately with the bytes that have already been received, even if no 
        /// bytes have been received.
        /// </summary>
        public uint ReadIntervalTimeout
        {
            get { return _ReadIntervalTimeout; }
            // Setters skip UpdateTimeouts when the value is unchanged, which avoids a system call
            // per assignment.
            set { if (value != _ReadIntervalTimeout) { _ReadIntervalTimeout = value; UpdateTimeouts(); } }
        }
        
        /// <summary>
        /// A multiplier used to calculate the total time-out period for read operations, in milliseconds. 
        /// For each read operation, this value is multiplied by the requested number of bytes to be read.
        /// </summary>
        public uint ReadTotalTimeoutMultiplier
        {
            get { return _ReadTotalTimeoutMultiplier; }
            set { if (value != _ReadTotalTimeoutMultiplier) { _ReadTotalTimeoutMultiplier = value; UpdateTimeouts(); } }
        }
        
        /// <summary>
        /// A constant added to the calculation of the total time-out period for read operations, in milliseconds. 
        /// For each read operation, this value is added to the product of the ReadTotalTimeoutMultiplier multiplied 
        /// by the requested number of bytes.
        /// 
        /// A value of zero for both the ReadTotalTimeoutMultiplier and ReadTotalTimeoutConstant members indicates that total 
        /// time-outs are not used for read operations.
        /// </summary>
        public uint ReadTotalTimeoutConstant
        {
            get { return _ReadTotalTimeoutConstant; }
            set { if (value != _ReadTotalTimeoutConstant) { _ReadTotalTimeoutConstant = value; UpdateTimeouts(); } }
        }
        
        /// <summary>
        /// A multiplier used to calculate the total time-out period for write operations, in milliseconds. 
        /// For each write operation, this value is multiplied by the number of bytes to be written.
        /// </summary>
        public uint WriteTotalTimeoutMultiplier
        {
            get { return _WriteTotalTimeoutMultiplier; }
            set { if (value != _WriteTotalTimeoutMultiplier) { _WriteTotalTimeoutMultiplier = value; UpdateTimeouts(); } }
        }
        
        /// <summary>
        /// A constant added to the calculation of the total time-out period for write operations, in milliseconds. 
        /// For each write operation, this value is added to the product of the WriteTotalTimeoutMultiplier multiplied 
        /// by the requested number of bytes.
        /// 
        /// A value of zero for both the WriteTotalTimeoutMultiplier and WriteTotalTimeoutConstant members indicates that total 
        /// time-outs are not used for write operations.
        /// </summary>
        public uint WriteTotalTimeoutConstant
        {
            get { return _WriteTotalTimeoutConstant; }
            set { if (value != _WriteTotalTimeoutConstant) { _WriteTotalTimeoutConstant = value; UpdateTimeouts(); } }
        }

        /// <summary>
        /// Sets <see cref="ReadIntervalTimeout"/>,
        /// <see cref="ReadTotalTimeoutMultiplier"/> and
        /// <see cref="ReadTotalTimeoutConstant"/> values simultaneously.
        /// 
        /// Updates port settings. 
        /// </summary>
        /// <param name="readIntervalTimeout"><see cref="ReadIntervalTimeout"/></param>
        /// <param name="readTotalTimeoutMultiplier"><see cref="ReadTotalTimeoutMultiplier"/></param>
        /// <param name="readTotalTimeoutConstant"><see cref="ReadTotalTimeoutConstant"/></param>
        public void SetTimeouts(uint readIntervalTimeout, uint readTotalTimeoutMultiplier, uint readTotalTimeoutConstant)
        {
            // Writes the three read timeouts together so the device gets them in one
            // SetCommTimeouts call rather than three partial ones.
            _ReadIntervalTimeout = readIntervalTimeout;
            _ReadTotalTimeoutMultiplier = readTotalTimeoutMultiplier;
            _ReadTotalTimeoutConstant = readTotalTimeoutConstant;

            UpdateTimeouts();
        }

        /// <summary>
        /// Sets <see cref="ReadIntervalTimeout"/>,
        /// <see cref="ReadTotalTimeoutMultiplier"/> and
        /// <see cref="ReadTotalTimeoutConstant"/>,
        /// <see cref="WriteTotalTimeoutMultiplier"/> and
        /// <see cref="WriteTotalTimeoutConstant"/> values simultaneously.
        /// 
        /// Updates port settings. 
        /// </summary>
        /// <param name="readIntervalTimeout"><see cref="ReadIntervalTimeout"/></param>
        /// <param name="readTotalTimeoutMultiplier"><see cref="ReadTotalTimeoutMultiplier"/></param>
        /// <param name="readTotalTimeoutConstant"><see cref="ReadTotalTimeoutConstant"/></param>
        /// <param name="writeTotalTimeoutMultiplier"><see cref="WriteTotalTimeoutMultiplier"/></param>
        /// <param name="writeTotalTimeoutConstant"><see cref="WriteTotalTimeoutConstant"/></param>
        public void SetTimeouts(uint readIntervalTimeout, uint readTotalTimeoutMultiplier, uint readTotalTimeoutConstant, uint writeTotalTimeoutMultiplier, uint writeTotalTimeoutConstant)
        {
            // Write timeouts are set here too; all five values go out in one call.
            _ReadIntervalTimeout = readIntervalTimeout;
            _ReadTotalTimeoutMultiplier = readTotalTimeoutMultiplier;
            _ReadTotalTimeoutConstant = readTotalTimeoutConstant;
            _WriteTotalTimeoutMultiplier = writeTotalTimeoutMultiplier;
            _WriteTotalTimeoutConstant = writeTotalTimeoutConstant;

            UpdateTimeouts();
        }

        /// <summary>
        ///   Updates port timeout parameters.
        /// </summary>
        void UpdateTimeouts()
        {
            // On a closed port nothing is sent; Open applies the stored timeouts after the handle
            // is created.
            if (IsPortOpen)
            {
                COMMTIMEOUTS Timeouts = CreateCOMMTIMEOUTS();
                if(!WinNativeMethods.SetCommTimeouts(_Handle, ref Timeouts))
                {
                    // A failed SetCommTimeouts is reported with the PortOpenFailed code and the
                    // port name.
                    throw new WinComPortException(WinComPortError.PortOpenFailed, _PortName);
                }
            }
        }

        #endregion

        /// <summary>
        /// Updates port settings. 
        /// </summary>
        void UpdatePortSettings()
        {
            // On a closed port the stored values are applied later by Open.
            if (IsPortOpen)
            {
                DCB DeviceControlBlock = CreateDCB();
                if(!WinNativeMethods.SetCommState(_Handle, ref DeviceControlBlock))
                {
                    // A failed SetCommState is reported with the PortOpenFailed code and the port
                    // name.
                    throw new WinComPortException(WinComPortError.PortOpenFailed, _PortName);
                }
            }
        }

        #region Port control

        /// <summary>
        ///   Waits for an input character.
        ///   
        ///   Returns true if character is available for reception.
        ///   Returns false if waiting for the event failed.
        /// </summary>
        /// <param name="timeout">
        ///   Not used.
        /// </param>
        public bool WaitForInputChar(int timeout)
        {
            // Event mask value is not used; only success of the wait matters.
            uint Dummy;
            // The mask is replaced each call, so only a received character ends this wait.
            if (WinNativeMethods.SetCommMask(_Handle, (uint)WinNativeMethods.EvtMasks.EvRxChar))
            {
                // A null overlapped pointer on a non-overlapped handle makes this call block until
                // the event occurs, with no time limit.
                if(WinNativeMethods.WaitCommEvent(_Handle, out Dummy, IntPtr.Zero))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///   Waits for a carrier detect signal change.
        ///   
        ///   Returns true if the signal changed.
        ///   Returns false if waiting for the event failed.
        /// </summary>
        /// <param name="timeout">
        ///   Not used.
        /// </param>
        public bool WaitForCarrierDetect(int timeout)
        {
            uint Dummy;
            // Sets the mask to carrier-detect changes only, replacing any earlier mask.
            if (WinNativeMethods.SetCommMask(_Handle, (uint)WinNativeMethods.EvtMasks.EvRlsd))
            {
                if(WinNativeMethods.WaitCommEvent(_Handle, out Dummy, IntPtr.Zero))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        ///   Gets a count of bytes currently available in input buffer.
        /// </summary>
        public int GetAvailableInputBytes()
        {
            // ClearCommError also clears the port error state as a side effect of reading the
            // queue count.
            WinNativeMethods.COMSTAT ComStatus = new WinNativeMethods.COMSTAT();
            uint Errors;

            // Returns 0 on failure, so a failed query cannot be told apart from an empty input
            // buffer.
            if ((WinNativeMethods.ClearCommError(_Handle, out Errors, out ComStatus)))
                return (int)ComStatus.cbInQue;
            else
                return 0;
        }
        #endregion
        
        /// <summary>
        ///   Simple DCB control string parser.
        ///   Supports format "9600,N,8,1".
        /// </summary>
        /// <param name="dcs">Control string</param>
        public void InitFromDeviceControlString(string dcs)
        {
            DCB Dcb = new DCB();

            // DCBLength is set before the call, but BuildCommDCB takes the block as out, so the
            // structure passed in is not used.
            Dcb.DCBLength = (uint)Marshal.SizeOf(Dcb);
            // The result is not checked; a malformed string leaves whatever values the call writes
            // into Dcb.
            WinNativeMethods.BuildCommDCB(dcs, out Dcb);

            // Stores the parsed fields first, then pushes them and the timeouts to an open port.
            UpdateFromDCB(Dcb);
            UpdatePortSettings();
            UpdateTimeouts();
        }
        
        #region IPrinterPort Members

        public virtual void Open()
        {
            // Share mode 0 opens the port exclusively, so a second open of the same port fails
            // while this handle lives.
            _Handle = WinNativeMethods.CreateFile(_PortName, GENERIC_READ | GENERIC_WRITE, 
                0, 
                IntPtr.Zero, 
                OPEN_EXISTING,
                0, 
                IntPtr.Zero);

            if (_Handle == WinNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new WinComPortException(WinComPortError.PortOpenFailed, _PortName);
            }
            
            // Settings are applied right after opening so the device never runs with driver
            // defaults.
            try
            {
                UpdatePortSettings();
                UpdateTimeouts();
            }
            catch(Exception ex)
            {
                // On failure the handle is released and reset so IsPortOpen stays false and Open
                // can be retried.
                WinNativeMethods.CloseHandle(_Handle);
                _Handle = WinNativeMethods.INVALID_HANDLE_VALUE;
                throw ex;
            }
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
            uint Written;

            // An empty write returns before indexing buffer[start], which could be out of range
            // when start equals the length.
            if (count == 0) return;

            int remainder = count;

            int current_start = start;

            // WriteFile may write fewer bytes than asked when the write timeout ends it, so the
            // loop sends the rest. Example: 100 bytes, 60 written, next call sends 40 from
            // start+60.
            while (remainder > 0)
            {
                // Zero bytes written with success means the write timeout ran out; it is treated
                // as failure to avoid looping forever.
                if (!WinNativeMethods.WriteFile(_Handle, ref buffer[current_start], (uint)remainder, out Written, IntPtr.Zero) || (Written == 0))
                {
                    throw new WinComPortException(WinComPortError.PortWriteFailed);
                }

                remainder -= (int)Written;
                current_start += (int)Written;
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

            int remainder = count;

            int current_start = start;

            // The local wait clock runs only while ReadFile keeps returning zero bytes.
            DateTime now = DateTime.Now;
            bool timer_on = false;

            while (remainder > 0)
            {
                if (!WinNativeMethods.ReadFile(_Handle, ref buffer[current_start], (uint)remainder, out Read, IntPtr.Zero))
                {
                    throw new WinComPortException(WinComPortError.PortReadFailed);
                }

                // A zero-byte read is a timeout from the driver, not an error; the loop sleeps and
                // retries until its own limit passes.
                if (Read == 0 )
                {
                    // The first empty read only starts the clock; the timeout can end only from
                    // the second empty read on.
                    if ( !timer_on)
                    {
                        now = DateTime.Now;
                        timer_on = true;
                    }
                    else if( (DateTime.Now - now).TotalMilliseconds > ( _ReadTotalTimeoutConstant + remainder* _ReadTotalTimeoutMultiplier) )
                    {
                        throw new WinComPortException( WinComPortError.PortReadFailed) ;
                    }

                    // Pause between empty polls so the loop does not spin on the port.
                    System.Threading.Thread.Sleep(50);
                    continue;
                }

                // Any received data resets the clock, so the limit applies to each stall, not the
                // whole read.
                timer_on = false;
                
                current_start += (int)Read;
                remainder -= (int)Read;
            }
        }

        /// <summary>
        ///   Reads a byte.
        /// </summary>
        public byte ReadByte()
        {
            byte[] Temp = new byte[1];
            Read(Temp);
            return Temp[0];
        }

        /// <summary>
        ///   Writes a byte.
        /// </summary>
        public void WriteByte(byte b)
        {
            byte[] Temp = new byte[1] { b };
            Write(Temp);
        }

        /// <summary>
        /// Empty. Not supported.
        /// </summary>
        public virtual void Flush()
        {
            
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Guards settings that are used only when the handle is created.
        /// </summary>
        void CheckPortNotOpen()
        {
            if(IsPortOpen)
            {
                throw new Exception("Can't execute this operation while port is open.");
            }
        }

        DCB CreateDCB()
        {
            DCB dcb = new DCB();

            dcb.DCBLength = (uint)Marshal.SizeOf(dcb);
            dcb.BaudRate = _BaudRate;
            dcb.ByteSize = _ByteSize;
            dcb.EofChar = _EofChar;
            dcb.ErrorChar = _ErrorChar;
            dcb.EvtChar = _EvtChar;

            dcb.AbortOnError = _AbortOnError;
            // Always true, whatever the Binary property holds.
            dcb.Binary = true;
            dcb.DsrSensitivity = _DsrSensistivity;
            dcb.DtrControl = (byte)_DtrControl;
            dcb.UseErrorChar = _UseErrorChar;

            dcb.InX = _InX;
            dcb.Null = _Null;
            dcb.OutX = _OutX;
            dcb.OutxCtsFlow = _OutxCtsFlow;
            dcb.OutxDsrFlow = _OutxDsrFlow;
            dcb.CheckParity = _CheckParity;

            dcb.RtsControl = (byte)_RtsControl;
            dcb.TxContinueOnXoff = _TXContinueOnXoff;
            dcb.Parity = (byte)_Parity;
            dcb.StopBits = (byte)_StopBits;
            dcb.XoffChar = _XoffChar;
            dcb.XoffLim = _XoffLim;
            dcb.XonChar = _XonChar;
            dcb.XonLim = _XonLim;

            return dcb;
        }

        COMMTIMEOUTS CreateCOMMTIMEOUTS()
        {
            COMMTIMEOUTS timeouts = new COMMTIMEOUTS();
            timeouts.ReadIntervalTimeout = _ReadIntervalTimeout;
            timeouts.ReadTotalTimeoutConstant = _ReadTotalTimeoutConstant;
            timeouts.ReadTotalTimeoutMultiplier = _ReadTotalTimeoutMultiplier;
            timeouts.WriteTotalTimeoutConstant = _WriteTotalTimeoutConstant;
            timeouts.WriteTotalTimeoutMultiplier = _WriteTotalTimeoutMultiplier;

            return timeouts;
        }

        void UpdateFromDCB(DCB dcb)
        {
            _BaudRate = dcb.BaudRate;
            _ByteSize = dcb.ByteSize;
            _EofChar = dcb.EofChar;
            _ErrorChar = dcb.ErrorChar;
            _EvtChar = dcb.EvtChar;

            _AbortOnError = dcb.AbortOnError;
            // Binary is forced to true to match what CreateDCB sends.
            _Binary = true;
            _DsrSensistivity = dcb.DsrSensitivity;
            _DtrControl = (DtrControlType)dcb.DtrControl;
            _UseErrorChar = dcb.UseErrorChar;

            _InX = dcb.InX;
            _Null = dcb.Null;
            _OutX = dcb.OutX;
            _OutxCtsFlow = dcb.OutxCtsFlow;
            _OutxDsrFlow = dcb.OutxDsrFlow;
            _CheckParity = dcb.CheckParity;

            _RtsControl = (RtsControlType)dcb.RtsControl;
            _TXContinueOnXoff = dcb.TxContinueOnXoff;
            _Parity = (ParityType)dcb.Parity;
            _StopBits = (StopBitsType)dcb.StopBits;
            _XoffChar = dcb.XoffChar;
            _XoffLim = dcb.XoffLim;
            _XonChar = dcb.XonChar;
            _XonLim = dcb.XonLim;
        }

        #endregion

        #region Members

        string _PortName;
        UInt32 _BaudRate;
        bool _Binary;
        bool _CheckParity;
        bool _OutxCtsFlow;
        bool _OutxDsrFlow;
        DtrControlType _DtrControl;
        bool _DsrSensistivity;
        bool _TXContinueOnXoff;
        bool _OutX;
        bool _InX;
        bool _UseErrorChar;
        bool _Null;
        RtsControlType _RtsControl;
        bool _AbortOnError;
        UInt16 _XonLim;
        UInt16 _XoffLim;
        byte _ByteSize;
        ParityType _Parity;
        StopBitsType _StopBits;
        byte _XonChar;
        byte _XoffChar;
        byte _ErrorChar;
        byte _EofChar;
        byte _EvtChar;

        UInt32 _ReadIntervalTimeout;
        UInt32 _ReadTotalTimeoutMultiplier;
        UInt32 _ReadTotalTimeoutConstant;
        UInt32 _WriteTotalTimeoutMultiplier;
        UInt32 _WriteTotalTimeoutConstant;
                
        /// <summary>
        /// INVALID_HANDLE_VALUE means closed; Open and Close keep this field and IsPortOpen in
        /// step.
        /// </summary>
        IntPtr _Handle;
        #endregion
    }
}
