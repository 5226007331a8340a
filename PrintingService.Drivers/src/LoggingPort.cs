/*
 * Forwards every port call unchanged to the wrapped port, so wrapping it changes no bytes or
 * order. GetMultilineString splits text into lines of fixed length.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Text;

namespace PrintingService.Drivers
{
    public class LoggingPort: IPrinterPort
    {
        private IPrinterPort _Device;

        public LoggingPort(IPrinterPort device, ILoggerFactory loggerFactory)
        {
            _Device = device;
        }

        public void Close()
        {
            _Device.Close();
        }

        /// <summary>
        /// Emits str in lines of v characters, the last one shorter. "abcdefg" with v 3 gives
        /// "abc", "def", "g"; a length that is an exact multiple, such as 6 with v 3, adds no empty
        /// line because the last pass fails the i * v check.
        /// </summary>
        private string GetMultilineString(string str, int v)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < str.Length / v + 1; i++)
            {
                if (i * v < str.Length)
                {
                    sb.AppendLine(str.Substring(i * v, Math.Min(v, str.Length - i * v)));
                }
            }
            return sb.ToString();
        }

        public void Flush()
        {
            _Device.Flush();
        }

        public void Open()
        {
            _Device.Open();
        }

        public void Read(byte[] buffer)
        {
            _Device.Read(buffer);
        }

        public void Read(byte[] buffer, int count)
        {
            _Device.Read(buffer, count);
        }

        public void Read(byte[] buffer, int start, int count)
        {
            _Device.Read(buffer, start, count);
        }

        public void Write(byte[] buffer)
        {
            _Device.Write(buffer);
        }

        public void Write(byte[] buffer, int count)
        {
            _Device.Write(buffer, count);
        }

        public void Write(byte[] buffer, int start, int count)
        {
            _Device.Write(buffer, start, count);
        }
    }
}
