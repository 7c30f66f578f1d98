/*
 * Holds the data items read from a balance in a dictionary keyed by DataID, and derives per-model
 * lists of adjustment block numbers from them. The constructor creates a DataItem for every id in
 * the fixed dataID array. GetData reads from that dictionary, and SetData hands writes to the base
 * class. The Is* methods classify the device from the stored TechVersion string or, for the two
 * Modulo variants, from the Type string. When neither item is present, every check returns false
 * and neither Init method stores anything. Both Init methods walk the same chain of checks in the
 * same order and store the first matching list under AdjustBlocks or AdjustBlocksInterest.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;

namespace PRIRONOR.DevicePackage.Devices.Tigris
{
    public class TigrisData : DeviceDataBlock
    {
        public TD TypeDef { get; set; }
        public int UnknownCommands { get; set; }

        /// <summary>
        /// Every id here gets an entry in DataBlock when the object is built, and GetData only
        /// finds ids listed here. Dictionary.Add throws ArgumentException on a repeated key, so an
        /// id listed twice would make the constructor fail. StandardCalibrationWeight is not listed
        /// because GetData answers it from the ExternalCalibrationWeight entry.
        /// </summary>
        private DataID[] dataID = new DataID[] 
        {
                Kernel.DataID.Type,
                Kernel.DataID.TDNR,
                Kernel.DataID.SNRBalance,
                Kernel.DataID.ServiceDate,
                Kernel.DataID.SoftwareVersionOS,
                Kernel.DataID.SoftwareVersionBalance,
                Kernel.DataID.ServiceCounter,
                Kernel.DataID.TypeBalance,
                Kernel.DataID.ExternalCalibrationWeight,
                Kernel.DataID.ModExtCalibrationWeight,
                Kernel.DataID.Class,
                Kernel.DataID.CellID,
                Kernel.DataID.Block43,
                Kernel.DataID.TechVersion,
                Kernel.DataID.BatteryExpirationDate,
                Kernel.DataID.SystemNumberBalance,
                Kernel.DataID.SystemNumberTerminal,
                Kernel.DataID.BootNumber,
                Kernel.DataID.StartUpVersion,
                Kernel.DataID.MonitorVersion,
                Kernel.DataID.AdjustBlocks,
                Kernel.DataID.AdjustBlocksStates,
                Kernel.DataID.AdjustBlocksInterest,
                Kernel.DataID.LinWeight1, 
                Kernel.DataID.LinWeight2, 
                Kernel.DataID.LinWeight3, 
                Kernel.DataID.LinWeight4, 
                Kernel.DataID.LinWeight5,
                Kernel.DataID.ServiceMode,
                Kernel.DataID.NumberOfBuiltInWeights,
                Kernel.DataID.NumberOfBuiltInWeightsXP2300,
                Kernel.DataID.InternalWeightStatus,
                DataID.InquireWeighingMode,
                DataID.InquireEnvironmentSettings,
                DataID.GetDefinitionUnit,
                DataID.ProductionDate,
                DataID.MaxWeight,
                DataID.InquirePowerUpTime,
                DataID.CalibrationLoad1,
                DataID.CalibrationLoad2
        };

        public TigrisData()
        {
            // A new dictionary is assigned on every construction, so no items are shared between
            // TigrisData instances.
            DataBlock = new Dictionary<DataID, DataItem>();

            foreach (DataID id in dataID)
            {
                // Pre-filling means GetData returns the stored item, not a throwaway placeholder,
                // for any listed id even before a value has been set.
                DataBlock.Add(id, new DataItem(id));
            }
        }

        /// <summary>
        /// Never returns null. A listed id yields its stored DataItem. Any other id yields a new
        /// parameterless DataItem that is not added to DataBlock, so changes made to it are not
        /// kept.
        /// </summary>
        public override DataItem GetData(DataID id)
        {
            DataItem dataItem = new DataItem();

            // Requests for StandardCalibrationWeight are rewritten to ExternalCalibrationWeight,
            // so both ids read the same entry.
            if (id == DataID.StandardCalibrationWeight)
            {
                id = DataID.ExternalCalibrationWeight;
            }

            // TryGetValue sets its out argument to null on a miss, discarding the instance created
            // above; the null check below puts a placeholder back.
            DataBlock.TryGetValue(id, out dataItem);

            if (dataItem == null)
            {
                dataItem = new DataItem();
            }

            return dataItem;
        }

        /// <summary>
        /// Adds nothing of its own: the result is whatever base.SetData returns for this id and
        /// value, and the DataItem created first is overwritten.
        /// </summary>
        public override DataItem SetData(DataID id, Object value)
        {
            DataItem parameter = new DataItem();

            parameter = base.SetData(id, value);

            return parameter;
        }

        /// <summary>
        /// for OXC-format validations
        /// </summary>
        public void InitCurrentInterestBlockList()
        {
            // Runs the device checks in a fixed order (Duplo, Take5, Piranha, Phoenix, Dragon,
            // Viking, JLC, Modulo, ModuloWMH), and only the first that returns true stores its
            // list under AdjustBlocksInterest. The TechVersion checks can throw: with TechVersion
            // "PB.T90", IsDuplo and IsTake5 return false, then IsPiranha throws, and the exception
            // leaves this method with nothing stored. When no check matches, AdjustBlocksInterest
            // keeps whatever value it had. Every list stored here contains 1, 8 and 9.
            List<int> blockList = new List<int>();

            if (IsDuplo())
            {
                blockList.Add(1);
                blockList.Add(7);
                blockList.Add(8);
                blockList.Add(9);
                blockList.Add(16);
                // Blockstelle 34 ist nur fuer untersch. Kalibriergewichte ist aber nicht gleichzeitig verwendbar (sprich! immer 34'')
                blockList.Add(34);

                SetData(DataID.AdjustBlocksInterest, blockList);
            }
            else
            {
                if (IsTake5())
                {
                    blockList.Add(1);
                    blockList.Add(7);
                    // Take5 adds 7 before 6, so its list holds the same six numbers as Piranha's
                    // 1, 6, 7, 8, 9, 16 but in a different order.
                    blockList.Add(6);
                    blockList.Add(8);
                    blockList.Add(9);
                    blockList.Add(16);

                    SetData(DataID.AdjustBlocksInterest, blockList);
                }
                else
                {
                    if (IsPiranha())
                    {
                        blockList.Add(1);
                        blockList.Add(6);
                        blockList.Add(7);
                        blockList.Add(8);
                        blockList.Add(9);
                        blockList.Add(16);

                        SetData(DataID.AdjustBlocksInterest, blockList);
                    }
                    else
                    {
                        if (IsPhoenix())
                        {
                            // Phoenix's list is the Dragon and Viking list without 14.
                            blockList.Add(1);
                            blockList.Add(6);
                            blockList.Add(8);
                            blockList.Add(9);

                            SetData(DataID.AdjustBlocksInterest, blockList);
                        }
                        else
                        {
                            if (IsDragon())
                            {
                                // Dragon and Viking store identical lists: 1, 6, 8, 9, 14.
                                blockList.Add(1);
                                blockList.Add(6);
                                blockList.Add(8);
                                blockList.Add(9);
                                blockList.Add(14);

                                SetData(DataID.AdjustBlocksInterest, blockList);
                            }
                            else
                            {
                                if (IsViking())
                                {
                                    blockList.Add(1);
                                    blockList.Add(6);
                                    blockList.Add(8);
                                    blockList.Add(9);
                                    blockList.Add(14);

                                    SetData(DataID.AdjustBlocksInterest, blockList);
                                }
                                else
                                {
                                    if (IsJLC())
                                    {
                                        // JLC stores 14 before 9 and has no 6, unlike Dragon and
                                        // Viking.
                                        blockList.Add(1);
                                        blockList.Add(8);
                                        blockList.Add(14);
                                        blockList.Add(9);

                                        SetData(DataID.AdjustBlocksInterest, blockList);
                                    }
                                    else
                                    {
                                        if (IsModulo())
                                        {
                                            // The two Modulo variants differ only in the second
                                            // number, 7 here and 6 for ModuloWMH; both are decided
                                            // from the Type item, not from TechVersion.
                                            blockList.Add(1);
                                            blockList.Add(7);
                                            //gravity FT check
                                            blockList.Add(8);
                                            blockList.Add(9);
                                            blockList.Add(16);
                                            blockList.Add(37);

                                            SetData(DataID.AdjustBlocksInterest, blockList);
                                        }
                                        else
                                        {
                                            if (IsModuloWMH())
                                            {
                                                blockList.Add(1);
                                                blockList.Add(6);
                                                //gravity FT check
                                                blockList.Add(8);
                                                blockList.Add(9);
                                                blockList.Add(16);
                                                blockList.Add(37);

                                                SetData(DataID.AdjustBlocksInterest, blockList);
                                            }
                                            else
                                            {
                                                //UNKNOWN Device type
                                                // nothing
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// holds the supporting information TigrisData.GetData(DataID.AdjustBlocks) needed to decode the 106 where the block numbers are returned with coded information
        /// </summary>
        public void InitCurrentBlockList()
        {
            // Uses the same check order and exception behaviour as InitCurrentInterestBlockList
            // but stores longer lists under AdjustBlocks; an unrecognised device leaves
            // AdjustBlocks unchanged. Numbers are stored in the order added, which is not sorted.
            // Each model's list here contains all of that model's AdjustBlocksInterest numbers;
            // for example, Duplo's 1, 7, 8, 9, 16, 34 all appear among its eleven.
            List<int> blockList = new List<int>();

            // Fat-model only

            // Duplo = AT.T00
            if (IsDuplo())
            {
                // Duplo stores eleven numbers in this order; Take5's list below is the same with 6
                // inserted after 7.
                blockList.Add(1);
                blockList.Add(23);
                blockList.Add(43);
                blockList.Add(19);
                blockList.Add(35);
                blockList.Add(36);
                blockList.Add(7);
                blockList.Add(16);
                blockList.Add(8);
                blockList.Add(34);
                blockList.Add(9);

                SetData(DataID.AdjustBlocks, blockList);
            }
            else
            {
                //Take5 = AB.T00
                if (IsTake5())
                {
                    blockList.Add(1);
                    blockList.Add(23);
                    blockList.Add(43);
                    blockList.Add(19);
                    blockList.Add(35);
                    blockList.Add(36);
                    blockList.Add(7);
                    blockList.Add(6);
                    blockList.Add(16);
                    blockList.Add(8);
                    blockList.Add(34);
                    blockList.Add(9);

                    SetData(DataID.AdjustBlocks, blockList);
                }
                else
                {
                    //Piranha = PB.T00
                    if (IsPiranha())
                    {
                        blockList.Add(1);
                        blockList.Add(23);
                        blockList.Add(15);
                        blockList.Add(17);
                        blockList.Add(6);
                        blockList.Add(7);
                        blockList.Add(11);
                        blockList.Add(16);

                        blockList.Add(8);
                        blockList.Add(9);

                        SetData(DataID.AdjustBlocks, blockList);
                    }
                    else
                    {
                        //Phoenix = HB.T00
                        if (IsPhoenix())
                        {
                            // Phoenix has the longest list among the TechVersion-based models,
                            // thirteen numbers, and is the only model whose list ends with 54
                            // after 9.
                            blockList.Add(1);
                            blockList.Add(21);
                            blockList.Add(23);
                            blockList.Add(41);
                            blockList.Add(43);
                            blockList.Add(51);   //changed from BL102 to BL51 -> preselect filter changed
                            blockList.Add(4);
                            blockList.Add(10);
                            blockList.Add(6);
                            
                            blockList.Add(8);
                            blockList.Add(14);
                            
                            blockList.Add(9);

                            blockList.Add(54);
                            
                            SetData(DataID.AdjustBlocks, blockList);
                        }
                        else
                        {
                            //Dragon = PB.H00
                            // do not check Sensitivity
                            if (IsDragon())
                            {
                                // Dragon's seven numbers form the shortest list; Viking's below is
                                // this list with 31 placed first and 18 and 69 inserted after 4.
                                blockList.Add(1);
                                blockList.Add(23);
                                blockList.Add(4);

                                blockList.Add(6);
                                
                                blockList.Add(8);
                                blockList.Add(14);
                                
                                blockList.Add(9);

                                SetData(DataID.AdjustBlocks, blockList);
                            }
                            else
                            {
                                //Viking = PL.H00
                                //Just like Dragon, do not check Sensitivity
                                if (IsViking())
                                {
                                    blockList.Add(31);  // number plausibility check after zero point determination
                                    blockList.Add(1);
                                    blockList.Add(23);
                                    blockList.Add(4);
                                    blockList.Add(18);
                                    blockList.Add(69);
                                    blockList.Add(6);
                                    
                                    blockList.Add(8);
                                    blockList.Add(14);
                                    
                                    blockList.Add(9);

                                    SetData(DataID.AdjustBlocks, blockList);
                                }
                                else
                                {
                                    // JLC = CB.H00
                                    if (IsJLC())
                                    {
                                        // JLC shares 18 with Viking, and 11 and 16 with Piranha.
                                        blockList.Add(1);
                                        blockList.Add(20);
                                        blockList.Add(32);
                                        blockList.Add(18);

                                        blockList.Add(6);
                                        blockList.Add(11);

                                        blockList.Add(16);
                                        
                                        blockList.Add(8);
                                        blockList.Add(14);
                                        
                                        blockList.Add(9);

                                        SetData(DataID.AdjustBlocks, blockList);
                                    }
                                    else
                                    {
                                        // Modulo = WM.H00
                                        if (IsModulo())
                                        {
                                            // Modulo's fourteen numbers and ModuloWMH's thirteen
                                            // both finish with 16, 37, 8, 9, and only these two
                                            // lists contain 37.
                                            blockList.Add(1);
                                            blockList.Add(21);
                                            blockList.Add(23);
                                            blockList.Add(24);
                                            blockList.Add(15);
                                            blockList.Add(17);
                                            blockList.Add(5);
                                            blockList.Add(6);
                                            blockList.Add(7);
                                            blockList.Add(11);
                                            blockList.Add(16);
                                            blockList.Add(37);
                                            
                                            blockList.Add(8);
                                            blockList.Add(9);
                                            SetData(DataID.AdjustBlocks, blockList);
                                        }
                                        else
                                        {
                                            // IsModuloWMH = WMH.H00
                                            if (IsModuloWMH())
                                            {
                                                blockList.Add(1);
                                                blockList.Add(21);
                                                blockList.Add(23);
                                                blockList.Add(15);
                                                blockList.Add(10);
                                                blockList.Add(33);
                                                blockList.Add(7);
                                                blockList.Add(6);
                                                blockList.Add(11);
                                                blockList.Add(16);
                                                blockList.Add(37);
                                                
                                                blockList.Add(8);
                                                blockList.Add(9);
                                                SetData(DataID.AdjustBlocks, blockList);
                                            }
                                            else
                                            {
                                                //UNKNOWN Device type
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the Type item, not TechVersion. Returns true only when Type is present, its first
        /// two characters are 'W' and 'M', and the third is anything but 'H'. For example, "WM3"
        /// gives true, "WMH" gives false and is claimed by IsModuloWMH, and strings shorter than
        /// three characters give false. Unlike the TechVersion checks, it has no branch that throws
        /// for an unexpected value.
        /// </summary>
        public bool IsModulo()
        {
            DataItem dta = GetData(DataID.Type);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;
                //Jahr+[Woche:50+51]+“.”+“W”+“300”(TIG1)/”301”(TIG2)+”.”+“H”+“04”+”.”+“T”+“X/P”+[akt_Nummer]

                //Find WM in type
                if (val.Length > 2)
                {
                    // Only the first three characters are compared; the rest of the Type string is
                    // ignored whatever its layout.
                    if ((val[0] == 'W') && (val[1] == 'M'))
                    {
                        if (val[2] != 'H')
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The complement of IsModulo on the same Type prefix: a present Type starting with "WMH"
        /// gives true, so for any Type at most one of the two methods returns true.
        /// </summary>
        public bool IsModuloWMH()
        {
            DataItem dta = GetData(DataID.Type);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;
                //Jahr+[Woche:50+51]+“.”+“W”+“300”(TIG1)/”301”(TIG2)+”.”+“H”+“04”+”.”+“T”+“X/P”+[akt_Nummer]

                //Find WM in type
                if (val.Length > 2)
                {
                    if ((val[0] == 'W') && (val[1] == 'M'))
                    {
                        if (val[2] == 'H')
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only for the exact TechVersion "PB.T00". A present empty string gives
        /// false. Any other value starting with "PB.T", such as "PB.T90", throws instead of
        /// returning, and every other value gives false.
        /// </summary>
        public bool IsPiranha()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    // Checked before the prefix test because Substring(0, 4) on an empty string
                    // would throw ArgumentOutOfRangeException rather than return false.
                    return false;
                }

                //PB.T = Probebasis
                if (val == "PB.T00")
                {
                    return true;
                }

                //"PB.T" check since version Piranha 1.0 (possible PB.T90, PB.T91, PB.T92, PB.T95 ...??
                if (val.Substring(0, 4) == "PB.T")
                {
                    // The exception carries no message, and neither Init method catches it, so it
                    // propagates to their callers.
                    throw new Exception();
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts two exact values, "PB.H00" and "PB.H01"; any other "PB.H" value throws. The
        /// prefix differs from Piranha's only in its fourth character, so "PB.H00" passes
        /// IsPiranha's prefix test without throwing and reaches this check.
        /// </summary>
        public bool IsDragon()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    return false;
                }

                //PB.H = Probebasis Hight capacity
                if (val == "PB.H00")
                {
                    return true;
                }
                if (val == "PB.H01")
                {
                    return true;
                }

                //"PB.H" check since version Dragon 1.2 (possible PB.H90, PB.H91, PB.H98 ...??
                if (val.Substring(0, 4) == "PB.H")
                {
                    throw new Exception();
                }
            }
            return false;
        }

        /// <summary>
        /// Same pattern as IsPiranha, with "PL.H00" as the only accepted value and "PL.H" as the
        /// prefix that throws.
        /// </summary>
        public bool IsViking()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    return false;
                }
                if (val == "PL.H00")
                //PL.H = Profesional Laboratorium Hight capacity
                {
                    return true;
                }
                //"PL.H" check since version Dragon 1.2 (possible PL.H90, PL.H91, PL.H98 ...??
                if (val.Substring(0, 4) == "PL.H")
                {
                    throw new Exception();
                }
            }
            return false;
        }

        /// <summary>
        /// Same pattern, with "CB.H00" accepted and other "CB.H" values throwing; it runs after
        /// Viking, so a Viking or Dragon value never reaches it.
        /// </summary>
        public bool IsJLC()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    return false;
                }

                //CB.H = Compact Balance Hight capacity
                if (val == "CB.H00")
                {
                    return true;
                }

                //"CB.H" check since version JLC 1.x (possible CB.H90, CB.H91, CB.H98 ...??
                if (val.Substring(0, 4) == "CB.H")
                {
                    throw new Exception();
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts only "AB.T00". It runs second in both Init methods, so any other "AB.T" value
        /// throws before Piranha and the later checks are reached.
        /// </summary>
        public bool IsTake5()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    return false;
                }

                //AB.T = Take5 Platform
                if (val == "AB.T00")
                {
                    return true;
                }

                //"AB.T" check since version Take5 1.x (possible AB.T90, AB.T91, AB.T92, ...??
                if (val.Substring(0, 4) == "AB.T")
                {
                    throw new Exception();
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts only "AT.T00". It runs first in both Init methods, so a different "AT.T" value
        /// stops them before any other model is considered.
        /// </summary>
        public bool IsDuplo()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    return false;
                }

                //AT.T = Taxasto Platform
                if (val == "AT.T00")
                {
                    return true;
                }

                //"AT.T" check since version Duplo 1.x (possible AT.T90, AT.T91, AT.T92, ...??
                if (val.Substring(0, 4) == "AT.T")
                {
                    throw new Exception();
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts only "HB.T00"; other "HB.T" values throw, in the same way as the other
        /// TechVersion checks.
        /// </summary>
        public bool IsPhoenix()
        {
            DataItem dta = GetData(DataID.TechVersion);
            if (dta.Status == DataItemState.Present)
            {
                string val = (string)dta.Data;

                //empty = Simulation
                if (val.Length == 0)
                {
                    return false;
                }

                //HB.T = Phoenix Balance with Platform
                if (val == "HB.T00")
                {
                    return true;
                }

                //"HB.T" check since version Phoenix 1.x (possible HB.T90, HB.T91, HB.T92, ...??
                if (val.Substring(0, 4) == "HB.T")
                {
                    throw new Exception();
                }
            }
            return false;
        }

    }
}
