/*
 * Activity result that adds a progress value and its maximum.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class FlashLoaderResult : ActivityResult
    {
        public int Progress { get; set; }

        public int ProgressMax { get; set; }
    }
}
