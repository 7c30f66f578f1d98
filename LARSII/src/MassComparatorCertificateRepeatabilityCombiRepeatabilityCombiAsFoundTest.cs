using System;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTest {
    
    private MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest repeatabilityCombiTestField;
    
    public MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest RepeatabilityCombiTest {
        get {
            return this.repeatabilityCombiTestField;
        }
        set {
            this.repeatabilityCombiTestField = value;
        }
    }
}
