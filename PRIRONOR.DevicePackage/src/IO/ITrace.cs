/*
 * Callbacks for a trace client: incoming strings, outgoing strings and changed interface settings.
 */
namespace PRIRONOR.DevicePackage.IO
{
    public interface ITrace
    {
        #region Methods
        void TraceInput(string incomingData);
        void TraceOutput(string outgoingData);
        void TraceSettingsChanged(InterfaceParams settings);
        #endregion
    }
}
