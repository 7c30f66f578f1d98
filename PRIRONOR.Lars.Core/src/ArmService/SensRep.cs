namespace PRIRONOR.Lars.Core.ArmService
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Repeatability", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class Repeatability : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> McStabilisationTimeValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PointsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ReferenceWeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep5ABAMethodChapterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep5ABAMethodVersionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Rep5ABARefWtValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Rep5ABATolWtValuePlusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepAutoMethodChapterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepAutoMethodChapterFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepAutoMethodVersionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepAutoMethodVersionFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RepAutoPointsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RepAutoPointsFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepAutoRefWtValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepAutoRefWtValueFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepAutoTolWtValueMinusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepAutoTolWtValueMinusFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepAutoTolWtValuePlusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepAutoTolWtValuePlusFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RepMethodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepRefWtValueFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepTolWtValueMinusFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepTolWtValuePlusFineRangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ToleranceField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> McStabilisationTimeValue {
            get {
                return this.McStabilisationTimeValueField;
            }
            set {
                if ((this.McStabilisationTimeValueField.Equals(value) != true)) {
                    this.McStabilisationTimeValueField = value;
                    this.RaisePropertyChanged("McStabilisationTimeValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Points {
            get {
                return this.PointsField;
            }
            set {
                if ((this.PointsField.Equals(value) != true)) {
                    this.PointsField = value;
                    this.RaisePropertyChanged("Points");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReferenceWeight {
            get {
                return this.ReferenceWeightField;
            }
            set {
                if ((this.ReferenceWeightField.Equals(value) != true)) {
                    this.ReferenceWeightField = value;
                    this.RaisePropertyChanged("ReferenceWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep5ABAMethodChapter {
            get {
                return this.Rep5ABAMethodChapterField;
            }
            set {
                if ((object.ReferenceEquals(this.Rep5ABAMethodChapterField, value) != true)) {
                    this.Rep5ABAMethodChapterField = value;
                    this.RaisePropertyChanged("Rep5ABAMethodChapter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep5ABAMethodVersion {
            get {
                return this.Rep5ABAMethodVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.Rep5ABAMethodVersionField, value) != true)) {
                    this.Rep5ABAMethodVersionField = value;
                    this.RaisePropertyChanged("Rep5ABAMethodVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Rep5ABARefWtValue {
            get {
                return this.Rep5ABARefWtValueField;
            }
            set {
                if ((this.Rep5ABARefWtValueField.Equals(value) != true)) {
                    this.Rep5ABARefWtValueField = value;
                    this.RaisePropertyChanged("Rep5ABARefWtValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Rep5ABATolWtValuePlus {
            get {
                return this.Rep5ABATolWtValuePlusField;
            }
            set {
                if ((this.Rep5ABATolWtValuePlusField.Equals(value) != true)) {
                    this.Rep5ABATolWtValuePlusField = value;
                    this.RaisePropertyChanged("Rep5ABATolWtValuePlus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepAutoMethodChapter {
            get {
                return this.RepAutoMethodChapterField;
            }
            set {
                if ((object.ReferenceEquals(this.RepAutoMethodChapterField, value) != true)) {
                    this.RepAutoMethodChapterField = value;
                    this.RaisePropertyChanged("RepAutoMethodChapter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepAutoMethodChapterFineRange {
            get {
                return this.RepAutoMethodChapterFineRangeField;
            }
            set {
                if ((object.ReferenceEquals(this.RepAutoMethodChapterFineRangeField, value) != true)) {
                    this.RepAutoMethodChapterFineRangeField = value;
                    this.RaisePropertyChanged("RepAutoMethodChapterFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepAutoMethodVersion {
            get {
                return this.RepAutoMethodVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.RepAutoMethodVersionField, value) != true)) {
                    this.RepAutoMethodVersionField = value;
                    this.RaisePropertyChanged("RepAutoMethodVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepAutoMethodVersionFineRange {
            get {
                return this.RepAutoMethodVersionFineRangeField;
            }
            set {
                if ((object.ReferenceEquals(this.RepAutoMethodVersionFineRangeField, value) != true)) {
                    this.RepAutoMethodVersionFineRangeField = value;
                    this.RaisePropertyChanged("RepAutoMethodVersionFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepAutoPoints {
            get {
                return this.RepAutoPointsField;
            }
            set {
                if ((this.RepAutoPointsField.Equals(value) != true)) {
                    this.RepAutoPointsField = value;
                    this.RaisePropertyChanged("RepAutoPoints");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepAutoPointsFineRange {
            get {
                return this.RepAutoPointsFineRangeField;
            }
            set {
                if ((this.RepAutoPointsFineRangeField.Equals(value) != true)) {
                    this.RepAutoPointsFineRangeField = value;
                    this.RaisePropertyChanged("RepAutoPointsFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepAutoRefWtValue {
            get {
                return this.RepAutoRefWtValueField;
            }
            set {
                if ((this.RepAutoRefWtValueField.Equals(value) != true)) {
                    this.RepAutoRefWtValueField = value;
                    this.RaisePropertyChanged("RepAutoRefWtValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepAutoRefWtValueFineRange {
            get {
                return this.RepAutoRefWtValueFineRangeField;
            }
            set {
                if ((this.RepAutoRefWtValueFineRangeField.Equals(value) != true)) {
                    this.RepAutoRefWtValueFineRangeField = value;
                    this.RaisePropertyChanged("RepAutoRefWtValueFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepAutoTolWtValueMinus {
            get {
                return this.RepAutoTolWtValueMinusField;
            }
            set {
                if ((this.RepAutoTolWtValueMinusField.Equals(value) != true)) {
                    this.RepAutoTolWtValueMinusField = value;
                    this.RaisePropertyChanged("RepAutoTolWtValueMinus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepAutoTolWtValueMinusFineRange {
            get {
                return this.RepAutoTolWtValueMinusFineRangeField;
            }
            set {
                if ((this.RepAutoTolWtValueMinusFineRangeField.Equals(value) != true)) {
                    this.RepAutoTolWtValueMinusFineRangeField = value;
                    this.RaisePropertyChanged("RepAutoTolWtValueMinusFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepAutoTolWtValuePlus {
            get {
                return this.RepAutoTolWtValuePlusField;
            }
            set {
                if ((this.RepAutoTolWtValuePlusField.Equals(value) != true)) {
                    this.RepAutoTolWtValuePlusField = value;
                    this.RaisePropertyChanged("RepAutoTolWtValuePlus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepAutoTolWtValuePlusFineRange {
            get {
                return this.RepAutoTolWtValuePlusFineRangeField;
            }
            set {
                if ((this.RepAutoTolWtValuePlusFineRangeField.Equals(value) != true)) {
                    this.RepAutoTolWtValuePlusFineRangeField = value;
                    this.RaisePropertyChanged("RepAutoTolWtValuePlusFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepMethode {
            get {
                return this.RepMethodeField;
            }
            set {
                if ((this.RepMethodeField.Equals(value) != true)) {
                    this.RepMethodeField = value;
                    this.RaisePropertyChanged("RepMethode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepRefWtValueFineRange {
            get {
                return this.RepRefWtValueFineRangeField;
            }
            set {
                if ((this.RepRefWtValueFineRangeField.Equals(value) != true)) {
                    this.RepRefWtValueFineRangeField = value;
                    this.RaisePropertyChanged("RepRefWtValueFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepTolWtValueMinusFineRange {
            get {
                return this.RepTolWtValueMinusFineRangeField;
            }
            set {
                if ((this.RepTolWtValueMinusFineRangeField.Equals(value) != true)) {
                    this.RepTolWtValueMinusFineRangeField = value;
                    this.RaisePropertyChanged("RepTolWtValueMinusFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepTolWtValuePlusFineRange {
            get {
                return this.RepTolWtValuePlusFineRangeField;
            }
            set {
                if ((this.RepTolWtValuePlusFineRangeField.Equals(value) != true)) {
                    this.RepTolWtValuePlusFineRangeField = value;
                    this.RaisePropertyChanged("RepTolWtValuePlusFineRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Tolerance {
            get {
                return this.ToleranceField;
            }
            set {
                if ((this.ToleranceField.Equals(value) != true)) {
                    this.ToleranceField = value;
                    this.RaisePropertyChanged("Tolerance");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sensitivity", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class Sensitivity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ReferenceWeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SensMethodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SensitivityDriftField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SensitivityDriftUnitOfMeasureField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ToleranceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WeightClassField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReferenceWeight {
            get {
                return this.ReferenceWeightField;
            }
            set {
                if ((this.ReferenceWeightField.Equals(value) != true)) {
                    this.ReferenceWeightField = value;
                    this.RaisePropertyChanged("ReferenceWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SensMethode {
            get {
                return this.SensMethodeField;
            }
            set {
                if ((this.SensMethodeField.Equals(value) != true)) {
                    this.SensMethodeField = value;
                    this.RaisePropertyChanged("SensMethode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SensitivityDrift {
            get {
                return this.SensitivityDriftField;
            }
            set {
                if ((this.SensitivityDriftField.Equals(value) != true)) {
                    this.SensitivityDriftField = value;
                    this.RaisePropertyChanged("SensitivityDrift");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SensitivityDriftUnitOfMeasure {
            get {
                return this.SensitivityDriftUnitOfMeasureField;
            }
            set {
                if ((object.ReferenceEquals(this.SensitivityDriftUnitOfMeasureField, value) != true)) {
                    this.SensitivityDriftUnitOfMeasureField = value;
                    this.RaisePropertyChanged("SensitivityDriftUnitOfMeasure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Tolerance {
            get {
                return this.ToleranceField;
            }
            set {
                if ((this.ToleranceField.Equals(value) != true)) {
                    this.ToleranceField = value;
                    this.RaisePropertyChanged("Tolerance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeightClass {
            get {
                return this.WeightClassField;
            }
            set {
                if ((object.ReferenceEquals(this.WeightClassField, value) != true)) {
                    this.WeightClassField = value;
                    this.RaisePropertyChanged("WeightClass");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
