/*
 * Declares two callbacks, UpdateEvent and DispatchEvent, each taking a sender and EventArgs.
 */
using System;

namespace PRIRONOR.DevicePackage.Events
{
    public interface IEventDriverClient
    {
        #region Methods

        void UpdateEvent(Object sender, EventArgs e);
        void DispatchEvent(Object sender, EventArgs e);

        #endregion
    }
}
