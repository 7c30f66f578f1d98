/*
 * Holds a set of dates, flags and a decimal hour value behind properties whose setters silently
 * ignore writes while read-only mode is on. The read-only switch itself is never blocked, so
 * callers can freeze the values and later unfreeze them.
 */
namespace LARSII.Modules
{
    public class ServiceIntervalData
    {
        /// <summary>
        /// Starts false, so the constructor's setter calls all take effect.
        /// </summary>
        private bool readonlymode;
        private System.DateTime lastServiceDateValue;
        private System.DateTime nextServiceDateValue;
        private bool nextServiceDateEnabledValue;
        private bool serviceIconValue;
        private bool activateServiceIconValue;
        private bool resetHoursValue;
        private decimal workingHoursNewValue;

        public ServiceIntervalData()
        {
            // A parameterless DateTime is DateTime.MinValue, so both dates start at that value
            // rather than a real date.
            LastServiceDateValue = new System.DateTime();
            NextServiceDateValue = new System.DateTime();
            NextServiceDateEnabledValue = false;
            ServiceIconValue = false;
            ActivateServiceIconValue = false;
            ResetHoursValue = false;
            WorkingHoursNewValue = 0;
        }

        /// <summary>
        /// Unlike the other setters, this one has no guard, so read-only mode can always be
        /// switched back off.
        /// </summary>
        public bool SetReadOnlyMode
        {
            get { return readonlymode; }
            set { readonlymode = value; }
        }

        public System.DateTime LastServiceDateValue
        {
            get { return lastServiceDateValue; }
            set { if ( readonlymode ) { return; } lastServiceDateValue = value; }
        }

        public System.DateTime NextServiceDateValue
        {
            get { return nextServiceDateValue; }
            set { if ( readonlymode ) { return; } nextServiceDateValue = value; }
        }

        public bool NextServiceDateEnabledValue
        {
            get { return nextServiceDateEnabledValue; }
            set { if ( readonlymode ) { return; } nextServiceDateEnabledValue = value; }
        }

        public bool ServiceIconValue
        {
            get { return serviceIconValue; }
            set { if ( readonlymode ) { return; } serviceIconValue = value; }
        }

        public bool ActivateServiceIconValue
        {
            get { return activateServiceIconValue; }
            set { if ( readonlymode ) { return; } activateServiceIconValue = value; }
        }

        public bool ResetHoursValue
        {
            get { return resetHoursValue; }
            set { if ( readonlymode ) { return; } resetHoursValue = value; }
        }

        public decimal WorkingHoursNewValue
        {
            get { return workingHoursNewValue; }
            // A dropped write raises no error: after SetReadOnlyMode = true, assigning 5 leaves
            // the value at 0.
            set { if ( readonlymode ) { return; } workingHoursNewValue = value; }
        }
    }
}
