/*
 * Service-side reply channel that pulls requests from a MessageDispatcher and answers through it.
 * ReceiveRequest takes a ComMessage from the dispatcher and converts it with MessageConverter into
 * a Message addressed to the local endpoint. It then wraps that Message in a ComRequestContext
 * that carries the TalkId as its correlation id. Reply on that context serialises the answer and
 * hands it, with the same id, to the dispatcher's SendResponse.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ComReplyChannel : ComChannelBase, IReplyChannel
	{
		private readonly EndpointAddress _localAddress;
		/// <summary>
		/// _readLock serialises receives, so concurrent ReceiveRequest calls on this channel take
		/// requests from the dispatcher one at a time.
		/// </summary>
		private readonly object _readLock;
		private readonly MessageConverter _helper;
		private readonly MessageDispatcher _dispatcher;

		public ComReplyChannel(BufferManager bufferManager, MessageEncoderFactory encoderFactory, EndpointAddress address, ComReplyChannelListener parent, MessageDispatcher dispatcher)
			: base(bufferManager, encoderFactory, address, parent)
		{
			_localAddress = address;
			_readLock = new object();
			_dispatcher = dispatcher;
			_helper = new MessageConverter(bufferManager, encoderFactory.Encoder);
		}

		/// <summary>
		/// Called only by ComRequestContext.Reply under that context's write lock; correlationId is
		/// the TalkId of the request being answered.
		/// </summary>
		private void WriteMessage(Message msg, string correlationId)
		{
			string strMsg = _helper.GetStringFromMsg(msg);

			_dispatcher.SendResponse(correlationId, strMsg);
		}

		private Message ReadMessage(TimeSpan timeout, out string correlationId)
		{
			ComMessage comMessage = _dispatcher.ReceiveRequest(timeout);

			// GetMessage does not copy the TalkId into the Message, so this out value is the only
			// link between the request and its later reply.
			correlationId = comMessage.TalkId;

			// GetMessage returns null when the SOAP text is null or empty, so a caller can receive
			// a context whose RequestMessage is null.
			Message msg = _helper.GetMessage(comMessage, _localAddress);

			return msg;
		}


		#region AbstractChannel-Implementation

		protected override void OnAbort()
		{
			throw new ComWcfUnimplementedException();
		}

		protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override void OnClose(TimeSpan timeout) { }
		protected override void OnEndClose(IAsyncResult result)  { throw new ComWcfUnimplementedException(); }
		protected override void OnEndOpen(IAsyncResult result) { throw new ComWcfUnimplementedException(); }
		protected override void OnOpen(TimeSpan timeout) { }


		#region Helper

		protected void ChannelCheck(TimeSpan timeout)
		{
		}

		private delegate void ChannelChecker(TimeSpan timeout);
		#endregion

		#endregion

		#region IReplyChannel-Implementation

		// ReSharper disable once OptionalParameterHierarchyMismatch
		public IAsyncResult BeginReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		public IAsyncResult BeginReceiveRequest(AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		public IAsyncResult BeginTryReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
		{
			// ChannelCheck has an empty body, so this completes almost at once; the timeout passed
			// here reaches no further than that check.
			var commandDelegate = new ChannelChecker(ChannelCheck);
			return commandDelegate.BeginInvoke(timeout, callback, state);
		}

		public IAsyncResult BeginWaitForRequest(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		public RequestContext EndReceiveRequest(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		/// <summary>
		/// Expects the result of BeginTryReceiveRequest, because it casts to the remoting
		/// AsyncResult and ChannelChecker and ends that delegate first. The receive then runs
		/// synchronously with DefaultReceiveTimeout rather than the begin call's timeout; a
		/// TimeoutException gives false and a null context.
		/// </summary>
		public bool EndTryReceiveRequest(IAsyncResult result, out RequestContext context)
		{
			((ChannelChecker)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
			try
			{
				context = ReceiveRequest(DefaultReceiveTimeout);
			}
			catch(TimeoutException)
			{
				context = null;
				return false;
			}
			return true;
		}

		public bool EndWaitForRequest(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		public EndpointAddress LocalAddress { get { return _localAddress; } }

		public RequestContext ReceiveRequest(TimeSpan timeout)
		{
			ThrowIfDisposedOrNotOpen();

			string correlationId;
			Message msg;
			lock (_readLock)
			{
				// An OperationCanceledException from the dispatcher yields a null context instead
				// of an exception; a TimeoutException passes through to the caller.
				try
				{
					msg = ReadMessage(timeout, out correlationId);
				}
				catch (OperationCanceledException)
				{
					return null;
				}
				return new ComRequestContext(msg, this) { CorrelationId = correlationId };
			}
		}

		public RequestContext ReceiveRequest() { return ReceiveRequest(TimeSpan.MaxValue); }

		/// <summary>
		/// WaitForRequest always returns true. This method therefore receives with the given
		/// timeout and returns true, or false with a null context on timeout, and context can still
		/// be null after a cancelled receive.
		/// </summary>
		public bool TryReceiveRequest(TimeSpan timeout, out RequestContext context)
		{
			context = null;

			bool requestWaiting = WaitForRequest(timeout);
			if (!requestWaiting)
			{
				return false;
			}
			try
			{
				context = ReceiveRequest(timeout);
			}
			catch (TimeoutException)
			{
				context = null;
				return false;
			}
			return true;
		}

		public bool WaitForRequest(TimeSpan timeout)
		{
			ThrowIfDisposedOrNotOpen();
			return true;
		}
		#endregion


		/// <summary>
		/// Per-request context: _thisLock guards _aborted and _state, and _writeLock keeps replies
		/// sent through this one context from overlapping. Close and Abort only change local state
		/// and send nothing.
		/// </summary>
		private class ComRequestContext : RequestContext
		{
			private bool _aborted;
			private readonly Message _message;
			private readonly ComReplyChannel _parent;
			private CommunicationState _state;
			private readonly object _thisLock;
			private readonly object _writeLock;

			public ComRequestContext(Message message, ComReplyChannel parent)
			{
				_message = message;
				_parent = parent;
				_state = CommunicationState.Opened;
				_thisLock = new object();
				_writeLock = new object();
			}

			/// <summary>
			/// Set by ReceiveRequest from the request's TalkId; only this class reads it, when
			/// Reply passes it to the parent's WriteMessage.
			/// </summary>
			public string CorrelationId { private get; set; }

			public override void Abort()
			{
				lock (_thisLock)
				{
					if (_aborted) { return; }
					_aborted = true;
					_state = CommunicationState.Faulted;
				}
			}

			public override IAsyncResult BeginReply(Message message, TimeSpan timeout, AsyncCallback callback, object state)
			{
				throw new ComWcfUnimplementedException();
			}

			public override IAsyncResult BeginReply(Message message, AsyncCallback callback, object state)
			{
				return BeginReply(message, _parent.DefaultSendTimeout, callback, state);
			}

			// ReSharper disable once OptionalParameterHierarchyMismatch
			public override void Close(TimeSpan timeout)
			{
				lock (_thisLock)
				{
					_state = CommunicationState.Closed;
				}
			}

			public override void Close() { Close(_parent.DefaultCloseTimeout); }

			public override void EndReply(IAsyncResult result)
			{
				throw new ComWcfUnimplementedException();
			}

			public override void Reply(Message message, TimeSpan timeout)
			{
				lock (_thisLock)
				{
					// Checks run in this order: aborted, then faulted, then closed. For example,
					// Reply after Close throws ObjectDisposedException without reaching the
					// dispatcher.
					if (_aborted) { throw new CommunicationObjectAbortedException(); }
					if (_state == CommunicationState.Faulted) { throw new CommunicationObjectFaultedException(); }
					if (_state == CommunicationState.Closed) { throw new ObjectDisposedException("this"); }
				}

				// Check the channel state
				_parent.ThrowIfDisposedOrNotOpen();

				// _writeLock belongs to this context, so replies from different contexts of the
				// same channel can reach WriteMessage at the same time.
				lock (_writeLock)
				{
					_parent.WriteMessage(message, CorrelationId);
				}
			}

			public override void Reply(Message message) { Reply(message, _parent.DefaultSendTimeout); }
			public override Message RequestMessage { get { return _message; } }
		}
	}
}
