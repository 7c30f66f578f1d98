/*
 * Holds what the internal weight test reads from the balance: outcome, weight count and raw status
 * codes.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public class InternalWeightTestResult
    {
        public InternalWeightTestStatus Status { get; set;}

        public int NumberOfInternalWeights {get; set;}
        
        public int StatusFromBalance{get;set;}
        public int CurrentSetting { get; set; }
    }
}
