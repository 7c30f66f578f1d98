/*
 * Client-side request channel. Request serialises the message and sends it, under a fresh
 * correlation id, through the MessageDispatcher registered for the endpoint address, then blocks
 * for the reply with that id. The whole send-and-wait runs under _writeLock, so a channel carries
 * one outstanding request at a time and other callers wait. When the dispatcher raises Stopped,
 * the channel closes itself.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ComRequestChannel : ComChannelBase, IRequestChannel
	{
		private readonly Uri _via;
		private readonly object _writeLock;
		private readonly MessageDispatcher _dispatcher;
		private readonly MessageConverter _helper;

		public ComRequestChannel(BufferManager bufferManager, MessageEncoderFactory encoderFactory, EndpointAddress address, ComRequestChannelFactory parent, Uri endPointUri)
			: base(bufferManager, encoderFactory, address, parent)
		{
			_via = endPointUri;
			_writeLock = new object();
			// The dispatcher is chosen by the endpoint address URI, not by the via URI kept in
			// _via.
			_dispatcher = DispatcherManager.GetMessageDispatcher(address.Uri);
			_dispatcher.Stopped += DispatcherStopped;
			_helper = new MessageConverter(bufferManager, encoderFactory.Encoder);
		}

		private void DispatcherStopped(object sender, EventArgs e)
		{
			Close();
		}

		#region IRequestChannel-Implementation
		// ReSharper disable once OptionalParameterHierarchyMismatch
		public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state)
		{
			return BeginRequest(message, DefaultReceiveTimeout, callback, state);
		}

		public Message EndRequest(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		public Message Request(Message message, TimeSpan timeout)
		{
			ThrowIfDisposedOrNotOpen();

			string correlationId;
			Message msg;
			lock (_writeLock)
			{
				correlationId = WriteMessage(message);
				try
				{
					msg = ReadMessage(correlationId, timeout);
				}
				catch (OperationCanceledException ex)
				{
					throw new TimeoutException("Operation canceled", ex);
				}
			}

			return msg;
		}

		public Message Request(Message message) { return Request(message, DefaultReceiveTimeout); }
		#endregion
		
		// ReSharper disable once OptionalParameterHierarchyMismatch
		public Uri Via { get { return _via; } }

		#region AbstractChannel-Implementation
		protected override void OnAbort()
		{
		}

		protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		// ReSharper disable once OptionalParameterHierarchyMismatch
		protected override void OnClose(TimeSpan timeout) { }

		protected override void OnEndClose(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override void OnEndOpen(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override void OnOpen(TimeSpan timeout) { }
		#endregion

		#region Helpers

		protected string WriteMessage(Message msg)
		{
			string strMsg = _helper.GetStringFromMsg(msg);
			// Format B gives 32 hex digits with hyphens inside braces, e.g.
			// {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}; each request gets a new one.
			string correlationId = Guid.NewGuid().ToString("B"); // Unique
			// The id is handed to PrepareReceive before the request goes out under it, and
			// ReadMessage later waits on the same id; keep this order.
			_dispatcher.PrepareReceive(correlationId);
			_dispatcher.SendRequest(correlationId, strMsg);
			return correlationId;
		}

		protected Message ReadMessage(string correlationId, TimeSpan timeout)
		{
			ComMessage comMessage;
			try
			{
				comMessage = _dispatcher.ReceiveReply(correlationId, timeout);
			}
			catch (OperationCanceledException ex)
			{
				// Cancellation from the dispatcher reaches WCF callers as a TimeoutException, with
				// the original kept as the inner exception.
				throw new TimeoutException("Vorgang abgebrochen.", ex);
			}
			// An empty reply text yields a null Message instead of an exception.
			if (comMessage.IsEmpty) { return null; }

			// The converted reply gets this channel's endpoint address as its To header.
			return _helper.GetMessage(comMessage, Address);
		}
		#endregion
	}
}
