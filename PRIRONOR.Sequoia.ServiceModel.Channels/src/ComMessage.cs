/*
 * Holds one message as exchanged with the dispatcher (a type, a TalkId and the raw SOAP text) and
 * derives the operation name from that text. Action and ActionWithNamespace parse the whole XML on
 * every access, take the root's child whose local name is Body in any namespace, and use the name
 * of that element's first child element.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ComMessage
	{
		public MessageType MessageType { get; private set; }
		public string TalkId { get; private set; }
		public string SoapMessage { get; private set; }

		public ComMessage(MessageType type, string talkId, string soapMessage)
		{
			MessageType = type;
			TalkId = talkId;
			SoapMessage = soapMessage;
		}

		public bool IsEmpty { get { return String.IsNullOrEmpty(SoapMessage); } }

		public string Action
		{
			get
			{
				XName result = GetBodyName();
				if (result != null) { return result.LocalName; }
				throw new InvalidOperationException();
			}
		}

		public string ActionWithNamespace
		{
			get
			{
				XName result = GetBodyName();
				// Example: a body child <GetData xmlns="urn:svc"> gives urn:svc/GetData, while
				// Action alone gives GetData; a namespace ending in a slash yields a double slash.
				if (result != null) { return String.Format(CultureInfo.InvariantCulture, "{0}/{1}", result.NamespaceName, result.LocalName); }
				throw new InvalidOperationException();
			}
		}


		private XName GetBodyName()
		{
			XDocument msg = XDocument.Parse(SoapMessage);
			XElement bodyElementName = msg.Root.Elements().First(p => p.Name.LocalName.Equals("Body"));
			if (bodyElementName != null) { return bodyElementName.Elements().First().Name; }
			return null;
		}
	}
}
