/*
 * Base class that implements INotifyPropertyChanged for its subclasses. SetPropertyValue writes a
 * field and raises PropertyChanged only when the value differs or the caller forces it.
 * NotifyOnPropertyChanged set to false suppresses every event while fields still update.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public class USP41PropertyChangedNotification : INotifyPropertyChanged
    {
        bool notifyOnPropertyChanged = true;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        #region "Getter and Setter Property"

        protected void SetPropertyValue<T>(string propertyName, ref T propertyField, T value)
        {
            SetPropertyValue<T>(propertyName, ref propertyField, value, false);
        }

        protected void SetPropertyValue<T>(string propertyName, ref T propertyField, T value, bool forceChangedEvent)
        {
            // object.Equals handles nulls and boxed values, so writing 5 over 5 raises nothing
            // unless forceChangedEvent is true.
            if (!object.Equals(propertyField, value) || forceChangedEvent)
            {
                propertyField = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion "Getter and Setter Property"

        #region "Event Handler"
        protected void NotifyPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            if (notifyOnPropertyChanged)
            {
                // Copying to a local keeps the delegate from becoming null between the check and
                // the call if the last handler unsubscribes.
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        #endregion "Event Handler"

        #region "Properties"
        /// <summary>
        /// DefaultValue true matches the field initializer, and Browsable(false) hides the switch
        /// from property grids.
        /// </summary>
        [DefaultValue(true), Browsable(false)]
        public bool NotifyOnPropertyChanged
        {
            get { return notifyOnPropertyChanged; }
            set { notifyOnPropertyChanged = value; }
        }

        #endregion "Properties"
    }
}
