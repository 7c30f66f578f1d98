/*
 * Service-side listener that binds the listen URI to a MessageDispatcher and hands out
 * ComReplyChannel instances over it. The first BeginAcceptChannel completes at once, and
 * EndAcceptChannel then builds a channel. Later accepts stay pending until the listener closes;
 * OnClose then signals the shared wait handle and runs the stored callback, and EndAcceptChannel
 * returns null for that result. The dispatcher's Stopped event closes the listener, which in turn
 * ends a pending accept.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ComReplyChannelListener : ChannelListenerBase<IReplyChannel>
	{
		private readonly BufferManager _bufferManager;
		private readonly MessageEncoderFactory _encoderFactory;
		private readonly Uri _uri;
		private readonly MessageDispatcher _dispatcher;

		private AcceptChannelAsyncResult acceptChannelAsyncResult;
		private ComReplyChannel replyChannel;
		/// <summary>
		/// Static, so every listener instance and every AcceptChannelAsyncResult share one handle;
		/// it starts unsignalled and OnClose sets it.
		/// </summary>
		private static readonly ManualResetEvent acceptChannelWaitHandle = new ManualResetEvent(false);

		public ComReplyChannelListener(ComTransportBindingElement transportElement, BindingContext context) : base(context.Binding)
		{
			_uri = new Uri(context.ListenUriBaseAddress, context.ListenUriRelativeAddress);
			Collection<MessageEncodingBindingElement> messageElements = context.BindingParameters.FindAll<MessageEncodingBindingElement>();
			// More than one encoding element is rejected; with exactly one, its factory is used
			// for every channel this listener creates.
			if (messageElements.Count > 1) { throw new InvalidOperationException("More than one MessageEncodingBindingElement was found in the BindingParameters of the BindingContext"); }
			if (messageElements.Count == 1) { _encoderFactory = messageElements[0].CreateMessageEncoderFactory(); }
			_dispatcher = DispatcherManager.GetMessageDispatcher(_uri);
			_dispatcher.Stopped += DispatcherStopped;
			
			// The total size of pooled buffers is capped by MaxBufferPoolSize, while a single
			// buffer may be as large as Int32.MaxValue bytes.
			_bufferManager = BufferManager.CreateBufferManager(transportElement.MaxBufferPoolSize, Int32.MaxValue);
		}

		private void DispatcherStopped(object sender, EventArgs e)
		{
			Close();
		}


		#region Communication - abstract methods implemented from Channel
		// ReSharper disable once OptionalParameterHierarchyMismatch
		protected override void OnOpen(TimeSpan timeout) { }

		protected override IReplyChannel OnAcceptChannel(TimeSpan timeout)
		{
			EndpointAddress address = new EndpointAddress(Uri);
			// Each call creates a new channel on the listener URI and the shared dispatcher;
			// replyChannel remembers only the latest one.
			replyChannel = new ComReplyChannel(_bufferManager, _encoderFactory, address, this, _dispatcher);
			return replyChannel;
		}

		protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state)
		{
			if (replyChannel != null)
			{
				return acceptChannelAsyncResult = new AcceptChannelAsyncResult() {
					AsyncState = state,
					Callback = callback,
				};
			}

			// First accept: the result is already complete, and the callback runs synchronously on
			// this thread before this method returns.
			DummyAsyncResult returnValue = new DummyAsyncResult {
				AsyncState = state,
				Timeout = timeout,
			};

			if (callback != null)
			{
				callback(returnValue);
			}

			return returnValue;
		}


		#region Helper
		/// <summary>
		/// IsCompleted stays false and CompletedSynchronously is false; completion is signalled
		/// only through the static handle and the callback that OnClose invokes.
		/// </summary>
		private sealed class AcceptChannelAsyncResult : IAsyncResult
		{
			public AcceptChannelAsyncResult()
			{
				IsCompleted = false;
			}

			public AsyncCallback Callback { get; set; }
			public object AsyncState { get; set; }

			public WaitHandle AsyncWaitHandle {
				get { return acceptChannelWaitHandle; }
			}

			public bool CompletedSynchronously { get { return false; } }
			public bool IsCompleted { get; private set; }
		}

		#endregion

		protected override IReplyChannel OnEndAcceptChannel(IAsyncResult result)
		{
			var dummyResult = result as DummyAsyncResult;

			if (dummyResult != null)
			{
				return OnAcceptChannel(dummyResult.Timeout);
			}
			return null;
		}

		protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override bool OnEndWaitForChannel(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override bool OnWaitForChannel(TimeSpan timeout)
		{
			throw new ComWcfUnimplementedException();
		}

		public override Uri Uri { get { return _uri; } }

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

		protected override void OnClose(TimeSpan timeout)
		{
			if (acceptChannelAsyncResult == null) { return; }
			acceptChannelWaitHandle.Set();
			if (acceptChannelAsyncResult.Callback != null)
				acceptChannelAsyncResult.Callback(acceptChannelAsyncResult);
		}

		protected override void OnEndClose(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}

		protected override void OnEndOpen(IAsyncResult result)
		{
			throw new ComWcfUnimplementedException();
		}
		#endregion
	}

	/// <summary>
	/// An already-completed result whose handle starts signalled; it carries the begin-time timeout
	/// through to OnEndAcceptChannel.
	/// </summary>
	internal class DummyAsyncResult : IAsyncResult, IDisposable
	{
		private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

		public TimeSpan Timeout { get; set; }
		public object AsyncState { get; set; }
		public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
		public bool CompletedSynchronously { get { return true; } }
		public bool IsCompleted { get { return true; } }

		public void Dispose() { }
	}
}
