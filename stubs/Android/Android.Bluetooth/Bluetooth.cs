// Stand-in for the Android framework (Android.Bluetooth): this device's Bluetooth adapter, its bonded
// (paired) devices and RFCOMM sockets. No radio here: the host or a test pairs devices with
// BluetoothAdapter.Pair, and what an app writes to a socket connected to a device is kept on that
// device, where BluetoothDevice.Received reads it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;
using Java.Util;

namespace Android.Bluetooth
{
	[Register ("android/bluetooth/BluetoothAdapter", DoNotGenerateAcw = true)]
	public sealed class BluetoothAdapter : Java.Lang.Object
	{
		readonly List<BluetoothDevice> bonded = new List<BluetoothDevice> ();

		BluetoothAdapter ()
		{
		}

		/// <summary>The device's adapter: switched on, with no bonded devices until some are paired.</summary>
		public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter ();

		/// <summary>Whether Bluetooth is switched on (the host or a test may switch it off).</summary>
		public bool IsEnabled { get; set; } = true;

		/// <summary>The devices paired now (a copy).</summary>
		public ICollection<BluetoothDevice> BondedDevices {
			get { lock (bonded) return bonded.ToList (); }
		}

		/// <summary>Stand-in only: pairs a device, as a person does in the system's Bluetooth settings.</summary>
		public BluetoothDevice Pair (string name, string address)
		{
			var device = new BluetoothDevice (name, address);
			lock (bonded) bonded.Add (device);
			return device;
		}

		/// <summary>Stand-in only: forgets a paired device.</summary>
		public void Unpair (BluetoothDevice device)
		{
			lock (bonded) bonded.Remove (device);
		}
	}

	[Register ("android/bluetooth/BluetoothDevice", DoNotGenerateAcw = true)]
	public sealed class BluetoothDevice : Java.Lang.Object
	{
		readonly MemoryStream received = new MemoryStream ();

		internal BluetoothDevice (string name, string address)
		{
			Name = name;
			Address = address;
		}

		public string Name { get; }
		public string Address { get; }

		/// <summary>Stand-in only: every byte written to this device's sockets so far.</summary>
		public byte [] Received {
			get { lock (received) return received.ToArray (); }
		}

		public BluetoothSocket CreateRfcommSocketToServiceRecord (UUID uuid) => new BluetoothSocket (this, uuid);

		internal void Receive (byte [] buffer, int offset, int count)
		{
			lock (received) received.Write (buffer, offset, count);
		}
	}

	/// <summary>An RFCOMM socket to a bonded device: once connected, its OutputStream writes to the device.</summary>
	[Register ("android/bluetooth/BluetoothSocket", DoNotGenerateAcw = true)]
	public sealed class BluetoothSocket : Java.Lang.Object
	{
		readonly SocketOutputStream output;

		internal BluetoothSocket (BluetoothDevice device, UUID uuid)
		{
			RemoteDevice = device;
			output = new SocketOutputStream (this);
		}

		public BluetoothDevice RemoteDevice { get; }
		public bool IsConnected { get; private set; }
		bool closed;

		public Stream OutputStream => output;

		public void Connect ()
		{
			if (closed)
				throw new IOException ("socket closed");
			IsConnected = true;
		}

		public void Close ()
		{
			closed = true;
			IsConnected = false;
		}

		sealed class SocketOutputStream : Stream
		{
			readonly BluetoothSocket socket;

			public SocketOutputStream (BluetoothSocket socket)
			{
				this.socket = socket;
			}

			public override void Write (byte [] buffer, int offset, int count)
			{
				if (!socket.IsConnected)
					throw new IOException ("socket closed");
				socket.RemoteDevice.Receive (buffer, offset, count);
			}

			public override void Flush () {}
			public override bool CanRead => false;
			public override bool CanSeek => false;
			public override bool CanWrite => true;
			public override long Length => throw new NotSupportedException ();
			public override long Position { get => throw new NotSupportedException (); set => throw new NotSupportedException (); }
			public override int Read (byte [] buffer, int offset, int count) => throw new NotSupportedException ();
			public override long Seek (long offset, SeekOrigin origin) => throw new NotSupportedException ();
			public override void SetLength (long value) => throw new NotSupportedException ();
		}
	}
}
