/*
 * Converts between the dispatcher's SOAP text and WCF Message objects, using the encoder and
 * buffer pool that the channel supplies. GetMessage decodes UTF-8 text from a pooled buffer into a
 * Message, and GetStringFromMsg turns an outgoing Message back into text.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class MessageConverter
	{
		private readonly BufferManager _bufferManager;
		private readonly MessageEncoder _encoder;

		public MessageConverter(BufferManager bufferManager, MessageEncoder encoder)
		{
			_bufferManager = bufferManager;
			_encoder = encoder;
		}

		public Message GetMessage(ComMessage comMsg, EndpointAddress localTarget)
		{
			string soapMsg = comMsg.SoapMessage;

			if (string.IsNullOrEmpty(soapMsg)) { return null; }

			byte[] byteMsg = Encoding.UTF8.GetBytes(soapMsg);
			int byteMsgLen = byteMsg.Length;
			// TakeBuffer can return a larger array, so the segment below is limited to the text's
			// byte length; for example, 300 bytes may sit in a bigger buffer.
			byte[] byteBuffer = _bufferManager.TakeBuffer(byteMsgLen);
			Array.Copy(byteMsg, byteBuffer, byteMsgLen);

			var segment = new ArraySegment<byte>(byteBuffer, 0, byteMsgLen);

			var reReadBytes = new Byte[segment.Count];
			Array.Copy(segment.Array, segment.Offset, reReadBytes, 0, reReadBytes.Length);

			Message msg = _encoder.ReadMessage(segment, _bufferManager);
			// "local" address.
			msg.Headers.To = localTarget.Uri;


			// When the message has no Action header, the action falls back to the body's first
			// element, e.g. urn:svc/GetData.
			if (String.IsNullOrEmpty(msg.Headers.Action))
			{
				msg.Headers.Action = comMsg.ActionWithNamespace;
			}

			return msg;
		}


		public string GetStringFromMsg(Message msg)
		{
			MessageVersion mv = _encoder.MessageVersion;

			//SOAP 1.1
			if (mv == MessageVersion.Soap11)
			{
				return GetStringFromMsgForSoap11(msg);
			}

			//SOAP 1.2 with anonymous addressing
			if (mv == MessageVersion.Soap12WSAddressing10)
			{
				return GetStringFromMsgForSoap12(msg);
			}
			return GetStringFromMsgForSoap12(msg);
		}

		private static string GetStringFromMsgForSoap12(Message msg)
		{
			return msg.ToString();
		}

		private static string GetStringFromMsgForSoap11(Message msg)
		{
			// SOAP 1.1 output is written with its headers removed, and this changes the Message
			// passed in.
			msg.Headers.Clear();
			return msg.ToString();
		}
	}
}
