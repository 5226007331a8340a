using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Ellevia.Psconnector.Messages
{
	/// <summary>
	/// Every request and response message implements it; the decoders hand messages back as it.
	/// Its invoker is IMessageInvoker.
	/// </summary>
	[Register ("com/ellevia/psconnector/messages/Message", "", "Com.Ellevia.Psconnector.Messages.IMessageInvoker")]
	public interface IMessage : IJavaObject
	{
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler:Com.Ellevia.Psconnector.Messages.IMessageInvoker, Com.Ellevia.Psconnector")]
		global::Com.Ellevia.Psecr.Tlv.TLVContainer? Encode ();

	}
}
