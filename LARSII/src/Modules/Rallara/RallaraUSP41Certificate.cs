/*
 * Decides whether the certificate button on the tare certificate page can be used, based on the
 * stored min-weigh result's repeatability flags and whether a USP41 certificate already exists.
 */
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Usp41Certificate;
using System.Windows.Forms;



namespace LARSII.Modules.Rallara
{
    class RallaraUSP41Certificate: USP41Certificate, IUSP41Function
    {

        #region private varaibles

        /// <summary>
        /// Kept so StartFunction can read the min-weigh settings; the same object also goes to the
        /// base constructor.
        /// </summary>
        private USP41MinWeighOnlineTestResult testResult;
        #endregion

        public RallaraUSP41Certificate(USP41MinWeighOnlineTestResult testResult, USP41TestDataCollection testDataCollection, UspCertificate uspCertificate) :
           base(testResult, testDataCollection, uspCertificate)
        {
            this.testResult = testResult;

        }

        public void StartFunction()
        {

            bool enableCertificates = true;
                
            
            // Bound is inclusive, so NumberOfTares + 1 flags are checked: with NumberOfTares 2,
            // indices 0, 1 and 2; one false flag disables the button.
            for (int i = 0;i <= testResult.MinWeighSettings.NumberOfTares;i++)
            {
                if (!testResult.MinWeighSettings.RepeatabilityAtLeastOneDone[i])
                {
                    enableCertificates = false;
                    break;
                }
            }
            
      
            if(enableCertificates)
            {
                // Even with every repeatability done, the button stays off once a certificate has
                // been created.
                TareCertificatePage.Controls["simpleButtonCertificate"].Enabled = !testResult.MinWeighSettings.USP41CertificateCreated;

            }
            else
            {
                TareCertificatePage.Controls["simpleButtonCertificate"].Enabled = false;
            }

            

        }

        public void EndFunction()
        {

        }

    }
}
