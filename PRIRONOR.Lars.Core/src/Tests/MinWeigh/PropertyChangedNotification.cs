using System;
using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Provides a base for classes which generate PropertyChanged events
    /// </summary>
    public class PropertyChangedNotification : INotifyPropertyChanged
    {
        /// <summary>
        /// *** FROM MSDN ***
        /// Occurs when a property value changes.
        /// The PropertyChanged event can indicate that all of the properties on the object have changed by using either null or 
        /// an empty string ("") as the property name in the PropertyChangedEventArgs. 
        /// When used in data binding, the Binding object does not automatically check the data type 
        /// or validate any other criteria when a custom INotifyPropertyChanged implementation uses a null reference 
        /// (Nothing in Visual Basic) or empty string. 
        /// A change to any data-bound property must result in the PropertyChanged event being raised for that property. 
        /// If any other criteria must be met before a PropertyChanged event is raised, an implementation of 
        /// INotifyDataErrorInfo should be used to provide the validation logic for the object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetPropertyValue<T>(string propertyName, ref T propertyField, T value)
        {
            SetPropertyValue(propertyName, ref propertyField, value, false);
        }

        protected void SetPropertyValue<T>
            (string propertyName, ref T propertyField, T value, bool forceChangedEvent)
        {
            // object.Equals also copes with a null field or value, and compares value types by
            // content. The forced path writes the field and raises the event even when nothing
            // differs.
            if (!object.Equals(propertyField, value) || forceChangedEvent)
            {
                propertyField = value;
                // The field is written before the event, so handlers reading the property see the
                // new value.
                NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            // When switched off, SetPropertyValue still stores the value; only the event is
            // skipped.
            if (NotifyOnPropertyChanged)
            {
                // With no subscribers nothing is raised.
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Starts as true, matching the DefaultValue attribute below.
        /// </summary>
        private bool notifyOnPropertyChanged = true;
        /// <summary>
        /// Used to ignore the NotifyPropertyChanged calls, wehen we don't need that functionality
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        public bool NotifyOnPropertyChanged
        {
            get { return notifyOnPropertyChanged; }
            set { notifyOnPropertyChanged = value; }
        }        
    }
}
