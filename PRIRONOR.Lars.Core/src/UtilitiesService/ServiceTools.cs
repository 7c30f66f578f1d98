namespace PRIRONOR.Lars.Core.UtilitiesService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceTools", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    public enum ServiceTools {
        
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceTools", Namespace="http://schemas.datacontract.org/2004/07/DSMUtilities")]
    public enum ServiceTools1 {
        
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
        DRecs = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocGenerator = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DashboardApps = 10,
    }
}
