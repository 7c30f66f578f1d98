using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

namespace PRIRONOR.Lars.Core.DSMTools
{
    /// <summary>
    /// Sends each call of a DSM client without the calling thread's synchronization context, and puts
    /// the context back once the reply is in. Mono's HTTP transport posts the end of a call to that
    /// context; a call made on the WinForms UI thread, which is blocked in the call, then waits for its
    /// timeout. (A call that fails leaves the thread without it until the next control is created,
    /// which installs it again.)
    /// </summary>
    internal class CallWithoutSynchronizationContext : IEndpointBehavior, IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            return context;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            SynchronizationContext.SetSynchronizationContext((SynchronizationContext)correlationState);
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
