/*
 * Binding that pairs a UTF-8 SOAP 1.1 text encoder with the com transport element; the encoder's
 * reader quotas are raised to 2 * 1024 * 1024 = 2,097,152 for both array length and string
 * content. CreateBindingElements lists the encoder before the transport, because WCF expects the
 * transport last, and returns a clone of the collection.
 */
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ComTransportBinding : Binding
	{
		private readonly MessageEncodingBindingElement _messageElement;
		private readonly ComTransportBindingElement _transportElement;

		public ComTransportBinding()
		{
			// ENCODER

			var quotas = new XmlDictionaryReaderQuotas();
			quotas.MaxArrayLength = 2 * 1024 * 1024;
			quotas.MaxStringContentLength = 2 * 1024 * 1024;

			_messageElement = new TextMessageEncodingBindingElement
				(
				MessageVersion.Soap11,
				Encoding.UTF8
				)
				{
					ReaderQuotas = quotas
				};

			// TRANSPORT
			_transportElement = new ComTransportBindingElement();
		}

		public override BindingElementCollection CreateBindingElements()
		{
			// must maintain order between encoding and transport elements
			var bindingElements = new BindingElementCollection()
				{
					_messageElement,
					_transportElement
				};
			return bindingElements.Clone();
		}

		public override string Scheme { get { return _transportElement.Scheme; } }
	}
}
