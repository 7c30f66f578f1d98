using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	/// <summary>
	/// Creates request channels that share one buffer pool and one encoder factory.
	/// </summary>
	public class ComRequestChannelFactory : ChannelFactoryBase<IRequestChannel>, IDisposable
	{
		private readonly BufferManager _bufferManager;
		private readonly MessageEncoderFactory _encoderFactory;

		public ComRequestChannelFactory(ComTransportBindingElement transportElement, BindingContext context) : base(context.Binding)
		{
			// Message encoders are how the binding is configured to serialize and deserialize messages to and from bytes
			var messageElements = context.BindingParameters.FindAll<MessageEncodingBindingElement>();

			// More than one encoding element is rejected.
			if (messageElements.Count > 1) { throw new InvalidOperationException("More than one MessageEncodingBindingElement was found in the BindingParameters of the BindingContext"); }
			if (messageElements.Count == 1) { _encoderFactory = messageElements[0].CreateMessageEncoderFactory(); }
			// Mono leaves the encoding element out of the BindingParameters; it is then taken from the binding.
			if (messageElements.Count == 0) { _encoderFactory = context.Binding.Elements.Find<MessageEncodingBindingElement>().CreateMessageEncoderFactory(); }
			
			// Pool size comes from MaxBufferPoolSize on the binding element. Int32.MaxValue caps
			// the size of a single buffer.
			_bufferManager = BufferManager.CreateBufferManager(transportElement.MaxBufferPoolSize, Int32.MaxValue);
		}

		#region Channel - overrides

		/// <summary>
		/// via only becomes the Via property. The dispatcher lookup uses address.Uri.
		/// </summary>
		protected override IRequestChannel OnCreateChannel(EndpointAddress address, Uri via)
		{
			return new ComRequestChannel(_bufferManager, _encoderFactory, address, this, via);
		}

		/// <summary>
		/// Abstract method of the Channel base class
		/// </summary>
		// ReSharper disable once SuggestBaseTypeForParameter
		protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		/// <summary>
		/// Abstract method of the Channel base class
		/// </summary>
		protected override void OnEndOpen(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		/// <summary>
		/// Ueberschreibt => System.ServiceModel.Channels.ChannelBase.OnOpen
		/// Raises the Opening event for the current object. State is communication opening.
		/// </summary>
		// ReSharper disable once OptionalParameterHierarchyMismatch
		protected override void OnOpen(TimeSpan timeout)
		{
		}
		#endregion Channel

		/// <summary>
		/// Dispose releases nothing itself, because Dispose(bool) is empty. It does not close the
		/// factory.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool isDisposingAndNotFinalizing)
		{
		}
	}
}
