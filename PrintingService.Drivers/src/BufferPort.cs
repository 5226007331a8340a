/*
 * Collects written bytes in a fixed-size array and passes them to the wrapped port in blocks of
 * the array's size, sending a partly filled block only on Flush. Open, Close and Read go straight
 * to the wrapped port, so a read neither sees nor pushes out bytes still waiting in the array.
 */
using PrintingService.Utils;
using System;

namespace PrintingService.Drivers
{
    public class BufferPort: IPrinterPort
    {
        private readonly IPrinterPort _Device;
        private readonly byte[] _WriteBuffer;
        private int _BufferPosition;

        public BufferPort(IPrinterPort device, int bufferSize): base()
        {
            _Device = device;
            _WriteBuffer = new byte[bufferSize];
        }

        public void Open()
        {
            _Device.Open();
        }

        public void Close()
        {
            _Device.Close();
        }

        public void Flush()
        {
            InternalFlush();
            _Device.Flush();
        }

        public void Write(byte[] buffer)
        {
            Write(buffer, buffer.Length);
        }

        public void Write(byte[] buffer, int count)
        {
            Write(buffer, 0, count);
        }

        /// <summary>
        /// Copies in pieces that fit the free space and sends the array each time it fills. With an
        /// array of 4 holding 3 bytes and count 6: 1 byte fills it and it is sent, 4 more fill it
        /// and it is sent, and the last byte stays at position 1. The source offset start + count -
        /// leftToWrite walks forward by each piece copied.
        /// </summary>
        public void Write(byte[] buffer, int start, int count)
        {
            if (count == 0)
            {
                return;
            }
            int leftToWrite = count;
            while (leftToWrite > 0)
            {
                if (_BufferPosition < _WriteBuffer.Length)
                {
                    var writeToBuffer = Math.Min(_WriteBuffer.Length - _BufferPosition, leftToWrite);

                    Array.Copy(buffer, start + count - leftToWrite, _WriteBuffer, _BufferPosition, writeToBuffer);
                    leftToWrite -= writeToBuffer;
                    _BufferPosition += writeToBuffer;
                }
                if (_BufferPosition == _WriteBuffer.Length)
                {
                    InternalFlush();
                }
            }
        }

        /// <summary>
        /// Sends only the filled part of the array, then rewinds so the next write starts at its
        /// beginning.
        /// </summary>
        private void InternalFlush()
        {
            _Device.Write(_WriteBuffer, _BufferPosition);

            _BufferPosition = 0;
        }

        public void Read(byte[] buffer)
        {
            Read(buffer, buffer.Length);
        }

        public void Read(byte[] buffer, int count)
        {
            Read(buffer, 0, count);
        }

        public void Read(byte[] buffer, int start, int count)
        {
            _Device.Read(buffer, start, count);
        }
    }
}
