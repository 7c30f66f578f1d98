/*
 * Reads and writes a device's mask of selectable units through the GetSetSingleDataActivity base
 * class. The constructor picks the data ID from the mode. While Result is not initialized, Execute
 * resets the protocol flags, creates one SelectableUnitsActivityData wrapper and forces a read; a
 * later write unwraps the caller's wrapper to its SelectableUnits. The update handler copies each
 * read SelectableUnits into that same wrapper, republishes it and passes every non-Done state to
 * the base. The wrapper keeps no copy of the mask: it offers whole-int pass-throughs, a clear, a
 * single-bit set and one bit test per unit.
 */
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Mode 0 reads and writes the units selectable as unit 1, mode 1 those of unit 2.
    /// </summary>
    public class SelectableUnitsActivity : GetSetSingleDataActivity
    {
        int mode;
        SelectableUnitsActivityData myResult;
        /// <summary>
        /// Only a mode of exactly 1 selects SelectableUnits2. Every other value, including negative
        /// ones, selects SelectableUnits1.
        /// </summary>
        public SelectableUnitsActivity(int mode)
            : base(mode == 1 ? DataID.SelectableUnits2 : DataID.SelectableUnits1)
        {
            this.mode = mode;
        }

        public override bool Execute(params object[] args)
        {
            if(!Result.Initialized)
            {  
                if(DeviceContext.Protocol != null)
                {
                    // Flags are reset only when a protocol object exists. Without one, the wrapper
                    // is still created and the read still starts.
                    DeviceContext.Protocol.ResetFlags();  
                }
              
                // myResult is the wrapper shared with the update handler, which refills its
                // Settings after each read. A new one is created only on this uninitialized path.
                myResult = new SelectableUnitsActivityData();
                Result.Data = myResult;
                // The first call always reads, whatever the caller passed in.
                args = new object[] { DevicePackageFunction.Read };
            }
            // args[0] must be a DevicePackageFunction, so an empty array throws here. For Write,
            // args[1] must be a SelectableUnitsActivityData, or the cast below throws.
            if((DevicePackageFunction)args[0] == DevicePackageFunction.Write)
            {
                // Writes take the wrapper from the caller and send only its inner SelectableUnits
                // to the base activity.
                args[1] = ((SelectableUnitsActivityData)args[1]).Settings;
            }
            // The base receives the same array. When the caller passed its own array to a write,
            // its args[1] now holds the SelectableUnits instead of the wrapper.
            return base.Execute(args);
        }

        protected override void OnGetSingleDataUpdated(object sender, UpdatedEventArgs e)
        {
            // An event whose data is not a DataResult leaves the wrapper's Settings untouched, and
            // the state switch below still runs.
            DataResult result = e.Result.Data as DataResult;
            if(result != null)
            {
                // A result that is not SelectableUnits leaves Settings null, and then every
                // accessor in the data class throws.
                myResult.Settings = result.DataItem.Data as SelectableUnits;
            }
            switch (e.Result.State)
            {
                // A successful base read is reported as Complete so the caller sees the loaded
                // settings.
                case ActivityEventState.Done:                
                    // Result.Data is set back to the wrapper before Update, so subscribers read
                    // SelectableUnitsActivityData whose Settings was refreshed above.
                    Result.Data = myResult;
                    Result.State = ActivityEventState.Complete;
                    Update();
                    break;

                default:
                    // Every other state, errors included, goes to the base handler. Settings may
                    // already have been replaced above.
                    base.OnGetSingleDataUpdated(sender, e);
                    break;
            }
        }
    }

    /// <summary>
    /// Wraps a SelectableUnits mask. Bit n marks unit n as enabled, from grams at bit 0 to
    /// pound-ounces at bit 20.
    /// </summary>
    public class SelectableUnitsActivityData
    {
        /// <summary>
        /// Every member below reads or writes through this object. The mask lives only in
        /// SelectableUnits, and swapping this reference changes what all accessors see.
        /// </summary>
        public  SelectableUnits Settings { get; set; }

        public int FactorySetting
        {
            set
            {
                Settings.FactorySetting = value;
            }
            get
            {
                return Settings.FactorySetting;
            }
        }
        
        /// <summary>
        /// Whole mask as an int. For example, 0x81 enables grams (bit 0) and pounds (bit 7).
        /// </summary>
        public int EnabledUnits
        {
            set
            {
                Settings.EnabledUnits = value;
            }
            get
            {
                return Settings.EnabledUnits;
            }
        }

        /// <summary>
        /// After this, every Is...Enabled property returns false. FactorySetting is left unchanged.
        /// </summary>
        public void ClearEnabledUnits()
        {
            Settings.EnabledUnits = 0;
        }

        /// <summary>
        /// For example, index 3 sets 0x8, which is milligrams. Indices from 32 upward wrap, because
        /// C# masks the shift count to 5 bits.
        /// </summary>
        public void EnableUnit(int index)
        {
            Settings.EnabledUnits |= 0x1 << index;
        }

        public bool IsGramEnabled
        {
            get
            {
                // Each test masks one bit and returns true when it is set. With EnabledUnits 0x3,
                // grams and kilograms report enabled and tons do not.
                return !((Settings.EnabledUnits & 0x00000001) == 0);
            }
        }

        public bool IsKilogramEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000002) == 0);
            }
        }

        public bool IsTonEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000004) == 0);
            }
        }

        public bool IsMilligramEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000008) == 0);
            }
        }

        public bool IsMicrogramEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000010) == 0);
            }
        }

        public bool IsCaratEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000020) == 0);
            }
        }

        public bool IsNewtonEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000040) == 0);
            }
        }

        public bool IsPoundEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000080) == 0);
            }
        }

        public bool IsOunceEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000100) == 0);
            }
        }

        public bool IsTroyOunceEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000200) == 0);
            }
        }

        public bool IsGrainEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000400) == 0);
            }
        }

        public bool IsPennyWeightEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00000800) == 0);
            }
        }

        public bool IsMommeEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00001000) == 0);
            }
        }

        public bool IsMesghalEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00002000) == 0);
            }
        }

        public bool IsHongKongTaelEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00004000) == 0);
            }
        }

        public bool IsSingaporeTaelEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00008000) == 0);
            }
        }

        public bool IsTaiwanTaelEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00010000) == 0);
            }
        }

        public bool IsTicalEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00020000) == 0);
            }
        }

        public bool IsTolaEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00040000) == 0);
            }
        }

        public bool IsBahtEnabled
        {
            get
            {
                return !((Settings.EnabledUnits & 0x00080000) == 0);
            }
        }

        public bool IsPoundOuncesEnabled
        {
            get
            {
                // This is the highest bit tested: 0x100000 is bit 20, and EnableUnit(20) sets it.
                // Bits above it stay in the mask but have no property.
                return !((Settings.EnabledUnits & 0x00100000) == 0);
            }
        }

        /// <summary>
        /// Starts with a fresh SelectableUnits so the accessors work before any read.
        /// </summary>
        public SelectableUnitsActivityData()
        {
            Settings = new SelectableUnits();
        }
    }
}
