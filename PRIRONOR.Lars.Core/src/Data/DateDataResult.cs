using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    public class DateDataResult
    {
        /// <summary>
        /// Gets or sets whether the DateDataResult is valid.
        /// </summary>
        public bool DateIsValid
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current <see cref="DateTime"/> of the device.
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the new <see cref="DateTime"/> for the device.
        /// </summary>
        public DateTime NewDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="DataItem"/> of the DateDataResult.
        /// </summary>
        public DataItem Data
        {
            get;
            set;
        }
        public DateDataResult()
        {
            // Without a date the result is marked invalid; the constructor that takes a date marks
            // it valid.
            DateIsValid = false;
        }

        public DateDataResult(DateTime dateTime)
        {
            Date = dateTime;
            DateIsValid = true;
        }
    }

}
