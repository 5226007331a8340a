/*
 * Connects to a paired Bluetooth printer over an RFCOMM socket and exposes it as a port that only
 * writes. Open searches the default adapter's bonded devices for one that matches the configured
 * name patterns, the hardware address, or both, and then connects to it. Write sends the bytes and
 * flushes them at once. Close flushes, then closes the stream and the socket. Flush and Close use
 * the socket directly, so they need a successful Open first.
 */
using System;
using Android.Bluetooth;
using Java.Util;

namespace PrintingService.Drivers.SunmiAndroidPrinter
{
	public class SunmiAndroidBluetoothPort : IPrinterPort
	{
		/// <summary>
		/// Set by Open. Write treats null as not connected and silently drops the data.
		/// </summary>
		private BluetoothSocket _Socket = null;
		private static string TAG = typeof(SunmiAndroidBluetoothPort).Name;

		private BluetoothDevice _BluetoothDevice;

		public string Name { get; }
		public string Address { get; }

		public void Close()
		{
			_Socket.OutputStream.Flush();
			_Socket.OutputStream.Close();
			_Socket.Close();
		}

		public void Flush()
		{
			_Socket.OutputStream.Flush();
		}

		public SunmiAndroidBluetoothPort(string name, string address)
		{
			Name = name;
			Address = address;
		}

		public void Open()
		{
			if (string.IsNullOrEmpty(Name) && string.IsNullOrEmpty(Address))
			{
				throw new Exception("Must specify printer Name or Address or both");
			}
			// Name may hold several candidates separated by ';'. For example, "T2*;*Printer" gives
			// two patterns that are tried in order, and empty entries are dropped.
			string[] names = string.IsNullOrEmpty(Name) ? null : Name.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

			string deviceId = "";

			_BluetoothDevice = null;
			// With no adapter, or with Bluetooth turned off, no device is selected and the try
			// block below throws.
			if (Android.Bluetooth.BluetoothAdapter.DefaultAdapter != null && Android.Bluetooth.BluetoothAdapter.DefaultAdapter.IsEnabled)
			{
				if (names != null)
				{
					foreach (string name in names)
					{
						foreach (var device in Android.Bluetooth.BluetoothAdapter.DefaultAdapter.BondedDevices)
						{
							// A trailing '*' means a prefix match, a leading '*' means a suffix
							// match, and otherwise the match must be exact. Both sides are
							// upper-cased, so "inner*" matches "InnerPrinter".
							bool nameMatch = (name[name.Length - 1] == '*') ? device.Name.ToUpper().StartsWith(name.ToUpper().TrimEnd('*')) :
								(name[0] == '*') ? device.Name.ToUpper().EndsWith(name.ToUpper().TrimStart('*')) :
								(device.Name.ToUpper() == name.ToUpper());
							if (nameMatch)
							{
								// When an address is also configured, a name match is accepted
								// only if the device's hardware address equals it exactly.
								if (string.IsNullOrEmpty(Address) || device.Address == Address)
								{
									_BluetoothDevice = device;
									break;
								}
							}
						}
						// Stops at the first pattern that found a device, so earlier patterns in
						// Name take priority over later ones.
						if (_BluetoothDevice != null)
						{
							break;
						}
					}
				}
				else
				{
					// No name was given, so the device is chosen by hardware address alone.
					foreach (var device in Android.Bluetooth.BluetoothAdapter.DefaultAdapter.BondedDevices)
					{
						if (device.Address == Address)
						{
							_BluetoothDevice = device;
							break;
						}
					}
				}
			}
			try
			{
				if(_BluetoothDevice == null)
                {
					throw new ApplicationException($"{deviceId} device not found.");
				}
				BluetoothDevice device_receipt = _BluetoothDevice;

				_Socket = device_receipt.CreateRfcommSocketToServiceRecord(UUID.FromString("00001101-0000-1000-8000-00805f9b34fb")); //standardowa usługa SPP

				_Socket.Connect();

			}
			catch
			{
				throw;
			}

		}

		public void Read(byte[] buffer)
		{
			throw new NotImplementedException();
		}

		public void Read(byte[] buffer, int count)
		{
			throw new NotImplementedException();
		}

		public void Read(byte[] buffer, int start, int count)
		{
			throw new NotImplementedException();
		}

		public void Write(byte[] buffer)
		{
			// The shorter overloads end up in the three-argument Write, starting at offset 0.
			Write(buffer, buffer.Length);
		}

		public void Write(byte[] buffer, int count)
		{
			Write(buffer, 0, count);
		}

		public void Write(byte[] buffer, int start, int count)
		{
			if (_Socket == null)
			{
				return;
			}
			try
			{
				_Socket.OutputStream.Write(buffer, start, count);
				// Each write is flushed straight away, so the data reaches the printer without
				// waiting for Flush or Close.
				_Socket.OutputStream.Flush();
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
