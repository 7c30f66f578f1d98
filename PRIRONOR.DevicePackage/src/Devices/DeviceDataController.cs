/*
 * Provides the base for device data controllers. It holds the data block, protocol, communications
 * interface and current task, and offers virtual hooks for building read and write commands,
 * handling responses, creating data getters and loading type definitions. Subclasses override only
 * the hooks their device supports; the others keep their defaults.
 */
using System;
using System.IO;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.TypeDefinition;

namespace PRIRONOR.DevicePackage.Devices
{
    public abstract class DeviceDataController
    {
        #region Property

        public DeviceDataBlock DeviceDataBlock { get; set; }
        public Protocol Protocol { get; set; }
        public ICommunicationsInterface Interface { get; set; }
        protected StreamReader TypeDefStream { get; set; }
        public EventHandler<UpdatedEventArgs> TdnrUpdatedEventHandler { get; set; }
        protected Device DeviceContext { get; set; }
        public DataID CurrentDataItem { get; set; }
        public DataControllerTask CurrentTask { get; set; }

        #endregion Property

        public DeviceDataController()
        {
            // The device is read once, from whichever device is current when the controller is
            // built, and is not looked up again here.
            DeviceContext = DeviceManager.Instance.CurrentDevice;
        }

        public virtual PendingCommand GetCommandToReadData(DataID id)
        {
            // Reading has no usable default: a subclass that does not override this throws on
            // every read request.
            throw new Exception("Method is undefined.");
        }

        public virtual ResponseType GetData_ProcessResponse(DataID id, CommandResult result, ref DataResult dataResult)
        {
            // By default nothing is handled, and dataResult is left as it was passed in.
            return ResponseType.NotProcessed;
        }

        public virtual PendingCommand GetCommandToWriteData(DataID id, params object[] args)
        {
            return null;
        }

        public virtual GetDataActivity CreateDataGetter(DataID dataID)
        {
            return null;
        }

        /// <summary>
        /// Returns false, and leaves the handler unstored, unless a subclass overrides this.
        /// </summary>
        public virtual bool LoadTDNR(TD typeDef, EventHandler<UpdatedEventArgs> updatedEventHandler)
        {
            return false;
        }
    }
}
