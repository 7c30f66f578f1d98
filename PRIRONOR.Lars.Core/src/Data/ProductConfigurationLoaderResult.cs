/*
 * Result data for the product configuration loader: it creates one ProductConfiguration in its
 * constructor and exposes it read-only, so the loader and its callers share that instance.
 */
namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using PRIRONOR.DevicePackage.Kernel;
    #endregion

    public class ProductConfigurationLoaderResult : ActivityResult
    {
        #region Private menber variables
        private ProductConfiguration productConfiguration;
        #endregion

        #region Public properties                
        public ProductConfiguration ProductConfiguration { get { return this.productConfiguration; } }
        #endregion

        #region Constructors
        public ProductConfigurationLoaderResult()
        {
            productConfiguration = new ProductConfiguration();
        }
        #endregion
    }
}
