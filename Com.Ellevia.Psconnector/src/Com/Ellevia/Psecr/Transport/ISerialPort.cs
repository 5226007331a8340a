/*
 * Exposes a Java serial-port interface to .NET; each member's Register attribute maps it to a Java
 * method and JNI signature, and calls go through the invoker type named there.
 */
using System;
using Android.Runtime;

namespace Com.Ellevia.Psecr.Transport {


	[Register("com/ellevia/psecr/transport/ISerialPort", "", "Com.Ellevia.Psecr.Transport.ISerialPortInvoker")]
	public interface ISerialPort : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{

		bool IsConnected
		{
			[Register("isConnected", "()Z", "GetIsConnectedHandler:Com.Ellevia.Psecr.Transport.ISerialPortInvoker, Jalrera.ClientLib")]
			get;
		}

		[Register("connect", "()V", "GetConnectHandler:Com.Ellevia.Psecr.Transport.ISerialPortInvoker, Jalrera.ClientLib")]
		void Connect();

		[Register("disconnect", "()V", "GetDisconnectHandler:Com.Ellevia.Psecr.Transport.ISerialPortInvoker, Jalrera.ClientLib")]
		void Disconnect();

		/// <summary>
		/// The JNI signature (II)[B means the Java method takes two ints and returns a byte array.
		/// </summary>
		[Register("receive", "(II)[B", "GetReceive_IIHandler:Com.Ellevia.Psecr.Transport.ISerialPortInvoker, Jalrera.ClientLib")]
		byte[] Receive(int p0, int p1);

		[Register("send", "([BII)I", "GetSend_arrayBIIHandler:Com.Ellevia.Psecr.Transport.ISerialPortInvoker, Jalrera.ClientLib")]
		int Send(byte[] p0, int p1, int p2);
	}
}
