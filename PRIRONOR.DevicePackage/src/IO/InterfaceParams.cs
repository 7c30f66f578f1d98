namespace PRIRONOR.DevicePackage.IO
{
    /// <summary>
    /// Base of the parameter sets that describe a physical interface connection.
    /// </summary>
    public abstract class InterfaceParams
    {
        /// <summary>
        /// Takes over the settings of another parameter set of the same kind.
        /// </summary>
        public virtual void Copy(InterfaceParams source)
        {
        }
    }
}
