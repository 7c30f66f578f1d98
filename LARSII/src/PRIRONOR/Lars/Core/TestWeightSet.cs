/*
 * Models a test weight set for data binding. TestWeightSet holds descriptive strings and two
 * dates, and owns a BindingList of TestWeightItem entries that Add appends to. Both classes
 * implement INotifyPropertyChanged, and each setter stores the value and raises PropertyChanged
 * with the property name only when the new value differs from the old one. The two dates are held
 * as nullable DateTime but exposed as strings: the getters format them as month name, day and
 * year, and the setters parse the string and clear the date when parsing fails.
 */
#region Using directives

using System;
using System.ComponentModel;

#endregion

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// One entry of a weight set, holding an int order and three strings, raising PropertyChanged
    /// from each setter when a value changes.
    /// </summary>
    public class TestWeightItem : INotifyPropertyChanged
    {
        private int orderField;
        [DisplayName("Order")]
        public int Order
        {
            get
            {
                return orderField;
            }
            set
            {
                // Strings compare by value here, so writing back an equal value stores nothing and
                // raises no PropertyChanged.
                if (orderField != value)
                {
                    orderField = value;
                    OnPropertyChanged("Order");
                }
            }
        }

        private string nominalField;
        [DisplayName("Nominal")]
        public string Nominal
        {
            get
            {
                return nominalField;
            }
            set
            {
                if (nominalField != value)
                {
                    nominalField = value;
                    OnPropertyChanged("Nominal");
                }
            }
        }

        private string conventionalField;
        [DisplayName("Conventional")]
        public string Conventional
        {
            get
            {
                return conventionalField;
            }
            set
            {
                if (conventionalField != value)
                {
                    conventionalField = value;
                    OnPropertyChanged("Conventional");
                }
            }
        }

        private string unitField;
        [DisplayName("Unit")]
        public string Unit
        {
            get
            {
                return unitField;
            }
            set
            {
                if (unitField != value)
                {
                    unitField = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        public override string ToString()
        {
            // Null parts concatenate as empty, so Nominal 500 and Unit g give "500 g", while an
            // item with neither gives a single space.
            return Nominal + " " + Unit;
        }

        public TestWeightItem() { }

        /// <summary>
        /// Values go through the setters, which call OnPropertyChanged, but no handler can be
        /// attached yet, so nothing is notified.
        /// </summary>
        public TestWeightItem(int order, string nominal, string conventional, string unit)
        {
            this.Order = order;
            this.Nominal = nominal;
            this.Conventional = conventional;
            this.Unit = unit;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null check skips raising when no handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Describes one weight set and its list of weights, notifying bound views when any scalar
    /// property changes.
    /// </summary>
    public class TestWeightSet : INotifyPropertyChanged
    {

        #region Private Variables

        private string classField;
        private string weightsetnumberField;
        private string certificateNumberField;
        private string calibrationLabField;
        private string typeField;

        /// <summary>
        /// Null means no date; the string properties below turn null into an empty string.
        /// </summary>
        private DateTime? dateOfIssueField;
        private DateTime? calibrationDueDateField;

        #endregion

        #region Public Properties

        [DisplayName("Class")]
        public string Class
        {
            get
            {
                return classField;
            }
            set
            {
                if (classField != value)
                {
                    classField = value;
                    OnPropertyChanged("Class");
                }
            }
        }

        [DisplayName("Weight Set Number")]
        public string WeightSetNumber
        {
            get
            {
                return weightsetnumberField;
            }
            set
            {
                if (weightsetnumberField != value)
                {
                    weightsetnumberField = value;
                    OnPropertyChanged("WeightSetNumber");
                }
            }
        }

        [DisplayName("Certificate Number")]
        public string CertificateNumber
        {
            get
            {
                return certificateNumberField;
            }
            set
            {
                if (certificateNumberField != value)
                {
                    certificateNumberField = value;
                    OnPropertyChanged("CertificateNumber");
                }
            }
        }

        [DisplayName("Calibration Lab.")]
        public string CalibrationLab
        {
            get
            {
                return calibrationLabField;
            }
            set
            {
                if (calibrationLabField != value)
                {
                    calibrationLabField = value;
                    OnPropertyChanged("CalibrationLab");
                }
            }
        }

        [DisplayName("Type")]
        public string WeightSetType
        {
            get
            {
                return typeField;
            }
            set
            {
                if (typeField != value)
                {
                    typeField = value;
                    OnPropertyChanged("WeightSetType");
                }
            }
        }

        [DisplayName("Date of Issue")]
        public string DateOfIssue
        {
            get
            {
                // An unset date reads as an empty string, not as a formatted default date.
                if (!dateOfIssueField.HasValue)
                    return String.Empty;

                // The format drops the time of day, so 5 March 2020 at 14:30 reads as "March 05,
                // 2020", with the month name taken from the current culture.
                return this.dateOfIssueField.Value.ToString("MMMM dd, yyyy");
            }
            set
            {
                DateTime date;

                // TryParse uses the current culture, and null, empty or unparseable text falls to
                // the else branch.
                if (DateTime.TryParse(value, out date))
                {
                    // Equality compares the full DateTime including the time, so a parsed value
                    // that differs only in time still counts as a change and is announced.
                    if (dateOfIssueField == null || dateOfIssueField != date)
                    {
                        this.dateOfIssueField = date;
                        OnPropertyChanged("DateOfIssue");
                    }
                }
                else
                {
                    // The stored date is cleared on this path, and PropertyChanged is raised if a
                    // date was stored.
                    if (dateOfIssueField != null)
                    {
                        this.dateOfIssueField = null;
                        OnPropertyChanged("DateOfIssue");
                    }
                }
            }
        }


        [DisplayName("Calibration Due Date")]
        public string CalibrationDueDate
        {
            get
            {
                if (!calibrationDueDateField.HasValue)
                    return String.Empty;

                return this.calibrationDueDateField.Value.ToString("MMMM dd, yyyy");
            }
            set
            {
                DateTime date;

                // Same parse, compare and clear rules as DateOfIssue, applied to the due date.
                if (DateTime.TryParse(value, out date))
                {
                    if (calibrationDueDateField == null || calibrationDueDateField != date)
                    {
                        this.calibrationDueDateField = date;
                        OnPropertyChanged("CalibrationDueDate");
                    }
                }
                else
                {
                    if (calibrationDueDateField != null)
                    {
                        this.calibrationDueDateField = null;
                        OnPropertyChanged("CalibrationDueDate");
                    }
                }
            }
        }

        /// <summary>
        /// Browsable(false) hides the list from property grids. As a public field it can also be
        /// filled directly, and BindingList raises ListChanged on each addition either way.
        /// </summary>
        [Browsable(false)]
        public BindingList<TestWeightItem> Weights = new BindingList<TestWeightItem>();

        #endregion

        #region Methods

        public override string ToString()
        {
            // Returns the raw field, so a set without a number gives null rather than an empty
            // string.
            return weightsetnumberField;
        }

        #endregion

        #region Constructor

        public TestWeightSet() { }

        public TestWeightSet(string weightClass, string weightSetNumber, string certificateNumber, string type, DateTime dateofissue, DateTime calibrationduedate, string calibrationLab)
        {
            this.Class = weightClass;
            this.WeightSetNumber = weightSetNumber;
            this.CertificateNumber = certificateNumber;
            this.CalibrationLab = calibrationLab;
            this.WeightSetType = type;
            // Both dates pass through the string setters, so each DateTime is formatted and
            // reparsed. If the parse succeeds, only the date part is kept, at midnight.
            this.DateOfIssue = dateofissue.ToString("MMMM dd, yyyy");
            this.CalibrationDueDate = calibrationduedate.ToString("MMMM dd, yyyy");
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Appends with no check for duplicates or null. List position follows insertion order and
        /// is independent of each item's Order value.
        /// </summary>
        public void Add(TestWeightItem item)
        {
            this.Weights.Add(item);
        }
        #endregion

        #region INotifyPropertyChanged INTF

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
