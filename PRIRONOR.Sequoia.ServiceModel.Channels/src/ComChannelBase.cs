/*
 * Shared base for the request and reply channels: the constructor stores the endpoint address and
 * buffer manager and creates a session encoder from the factory once, for subclasses to read
 * through protected properties. Also declares a serializable exception type that the channels and
 * the listener throw from many of their Begin/End and abort members.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public abstract class ComChannelBase : ChannelBase
	{
		protected ComChannelBase(BufferManager bufferManager, MessageEncoderFactory encoderFactory, EndpointAddress address, ChannelManagerBase parent)
			: base(parent)
		{
			Address = address;
			BufferManager = bufferManager;
			Encoder = encoderFactory.CreateSessionEncoder();
		}

		public EndpointAddress RemoteAddress { get { return Address; } }
		protected EndpointAddress Address { get; private set; }
		protected BufferManager BufferManager { get; private set; }
		protected MessageEncoder Encoder { get; private set; }
	}

	[Serializable]
	public class ComWcfUnimplementedException : Exception
	{
		public ComWcfUnimplementedException() { }
		public ComWcfUnimplementedException(string msg) : base(msg) { }
		public ComWcfUnimplementedException(string msg, Exception e) : base(msg, e) { }
		protected ComWcfUnimplementedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
