/*
 * Queues a local file for upload to a remote path through DsmService; true only means it was
 * queued, and any exception becomes false.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.DSMTools
{
    public class FileUploader
    {
		public static bool UploadFile(string localFile, string remotePath, string fileType)
        {
            try 
	        {	        
                DsmService.AddFileToUploadQueue(localFile, remotePath);

		        return true;
	        }
	        catch 
	        {
		        return false;
	        }
        }

        private static string serviceToolName = "Lars II";


    }
}
