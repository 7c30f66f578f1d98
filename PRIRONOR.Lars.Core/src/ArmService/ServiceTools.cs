using System.CodeDom.Compiler;

namespace PRIRONOR.Lars.Core.ArmService
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceTools", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    public enum ServiceTools : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MiraCal = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lars2 = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Insite = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MiraCalPlus = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSM = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinDataBack = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetailSuite = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocGenerator = 8,
        // Names the callers use, numbered on from the members above.
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Carrier,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GAP,
        // Other spellings the callers use, with the values of the members they name.
        LARS = Lars2,
    }
}
