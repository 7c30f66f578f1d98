/*
 * Transport element for the com scheme. It builds a ComRequestChannelFactory for IRequestChannel
 * clients and a ComReplyChannelListener for IReplyChannel services, and refuses any other channel
 * shape. Clone goes through a private copy constructor that also passes on the base settings, such
 * as MaxBufferPoolSize, which both the factory and the listener read.
 */
using System;
using System.Globalization;
using System.ServiceModel.Channels;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ComTransportBindingElement : TransportBindingElement
	{
		/// <summary>
		/// Defaults to 1 and is copied by Clone.
		/// </summary>
		public int MaxReplyChannels { get; set; }

		public ComTransportBindingElement() { MaxReplyChannels = 1; }

		// ReSharper disable once SuggestBaseTypeForParameter
		private ComTransportBindingElement(ComTransportBindingElement other) : base(other) { MaxReplyChannels = other.MaxReplyChannels; }

		public override string Scheme { get { return "com"; } }

		/// <summary>
		/// Only the request/reply shape is offered: asking for IOutputChannel or IDuplexChannel
		/// yields false.
		/// </summary>
		public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
		{
			return typeof (TChannel) == typeof (IRequestChannel);
		}

		public override bool CanBuildChannelListener<TChannel>(BindingContext context)
		{
			return typeof (TChannel) == typeof (IReplyChannel);
		}

		public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
		{
			if (context == null) { throw new ArgumentNullException("context"); }
			if (!CanBuildChannelFactory<TChannel>(context))
			{
				// For example, requesting IOutputChannel throws with the text "Unsupported channel
				// type: IOutputChannel.".
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported channel type: {0}.", typeof(TChannel).Name));
			}
			return new ComRequestChannelFactory(this, context) as IChannelFactory<TChannel>;
		}

		public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
		{
			if (context == null) { throw new ArgumentNullException("context"); }
			if (!CanBuildChannelListener<TChannel>(context))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported channel type: {0}.", typeof(TChannel).Name));
			}
			return new ComReplyChannelListener(this, context) as IChannelListener<TChannel>;
		}

		public override BindingElement Clone() { return new ComTransportBindingElement(this); }
	}
}
