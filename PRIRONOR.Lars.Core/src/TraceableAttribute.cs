using System;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Marks an activity's members for tracing. It carries the option only; nothing reads it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class TraceableAttribute : Attribute
    {
        public TraceableAttribute(TraceOption option) { }
        public TraceableAttribute(ExecuteOption option) { }
        public TraceableAttribute(ConstructorTraceOption option) { }
    }

    public enum TraceOption { ID, IDWithMessage, StringReceived }

    public enum ExecuteOption { ActivityFilter }

    public enum ConstructorTraceOption { ConstructorWithID }
}
