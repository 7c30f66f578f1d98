/*
 * Keeps a device's data items in a dictionary keyed by DataID, and serves several of them from an
 * attached EAROM image instead of the base block. SetEarom must run first: until then writes to
 * EAROM-backed items, the user-config copy and paste, TD loading and TDNR checks return
 * Err_Earom_NotSet. Reads try the EAROM case first and fall back to the base class whenever the
 * result stays Absent. The byte-level methods check or rebuild fixed checksummed regions:
 * 0x00–0x57 in four blocks that a TD file overwrites, and 0x58–0xFF in five blocks.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;
using System.IO;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
    public class VulkanData : DeviceDataBlock
    {
        /// <summary>
        /// Set to true only by SetEarom. Once it is set, nothing in this class clears it.
        /// </summary>
        public bool EaromSet
        {
            get;
            set;
        }

        public VulkanEarom Earom
        {
            get { return this.myEarom; }
        }

        /// <summary>
        /// Each id listed here gets an empty DataItem in the constructor. ServiceDate, Lin5Flag,
        /// StandardCalibrationWeight and AutoZeroFlag are not listed, but GetData still answers
        /// them from the EAROM.
        /// </summary>
        private DataID[] dataID = new DataID[]
        {
            DataID.SoftwareVersion,
            DataID.Type,            
            DataID.TDNR,                                   
            DataID.SNRBalance,
            DataID.ModStdCalWeight,
            DataID.G_EaLayout,
            DataID.G_WCal,
            DataID.G_TCal,
            DataID.G_PressedKeys,
            DataID.G_EaRomWrite,
            DataID.G_TruckMoves,
            DataID.G_PrtLine,
            DataID.G_Series,
            DataID.G_SerieTimes,
            DataID.G_TKComp,
            DataID.G_Lin,
            DataID.G_FieldCal,
            DataID.ApplyFlags,
            DataID.ConfirmFlags,
            DataID.G_TCalValid,
            DataID.G_TCalDate,
            DataID.G_CellCableFailW,
            DataID.G_CellCableFailT,
            DataID.LinWeight1,
            DataID.LinWeight2,
            DataID.LinWeight3,
            DataID.LinWeight4,
            DataID.InquirePowerUpTime,
            DataID.ProductionDate
        };

        /// <summary>
        /// Created together with the instance. SetEarom and the paste methods change its contents
        /// through Attach and never swap the object itself.
        /// </summary>
        private VulkanEarom myEarom = new VulkanEarom();

        public VulkanData()
            : base()
        {
            this.DataBlock = new Dictionary<DataID, DataItem>();

            // Dictionary.Add throws if an id appears twice in dataID.
            foreach (DataID id in this.dataID)
                this.DataBlock.Add(id, new DataItem(id));
        }

        public void SetEarom(Earom earom)
        {
            // The image is attached before the stickers are rebuilt, so the stickers are read from
            // the new bytes. The flag is set last.
            this.myEarom.Attach(earom);
            this.myEarom.UpdateAllStickers();
            this.EaromSet = true;
        }

        public override DataItem GetData(DataID id)
        {
            // Starts as Absent with null data. Only a case below that sets Present stops the
            // fall-through to base.GetData.
            DataItem returnValue = new DataItem(id, null, DataItemState.Absent);
            Weight w;

            switch (id)
            {
                case DataID.TDNR:
                    // An empty TDNR string leaves the item Absent, so the base block's value is
                    // returned instead.
                    returnValue.Data = this.myEarom.GetTDNRString();
                    if (((string)returnValue.Data).Length > 0)
                        returnValue.Status = DataItemState.Present;
                    break;

                case DataID.ServiceDate:
                    // If the stored date can't form a DateTime, the raw value from GetDate is
                    // returned. ServiceDate is therefore reported Present in every case.
                    try { returnValue.Data = this.myEarom.GetDateAsDateTime(); }
                    catch (ArgumentOutOfRangeException) { returnValue.Data = this.myEarom.GetDate(); }
                    returnValue.Status = DataItemState.Present;
                    break;

                case DataID.Lin5Flag:
                    returnValue.Data = this.myEarom.GetLin5Flag();
                    if (((string)returnValue.Data).Length > 0)
                        returnValue.Status = DataItemState.Present;
                    break;

                case DataID.SNRBalance:
                    returnValue.Data = this.myEarom.GetSerialNumber();
                    if (((string)returnValue.Data).Length > 0)
                        returnValue.Status = DataItemState.Present;
                    break;

                case DataID.StandardCalibrationWeight:
                    returnValue.Data = this.myEarom.GetStandardCalibrationWeight();
                    if (((string)returnValue.Data).Length > 0)
                        returnValue.Status = DataItemState.Present;
                    // Status is decided before parsing, so turning the data into a Weight keeps it
                    // Present. If parsing throws, the exception is swallowed and Data stays the
                    // raw string. When the unit comes back Unknown, for example a bare "500", the
                    // value is re-wrapped as 500 grams.
                    try
                    {
                        w = Weight.Parse(returnValue.Data.ToString());
                        if (w.Unit == Unit.Unknown)
                            returnValue.Data = new Weight(w.Value, Unit.Gram);
                    }
                    catch { }
                    break;

                case DataID.AutoZeroFlag:
                    returnValue.Data = this.myEarom.GetAutozeroFlag();
                    if (((string)returnValue.Data).Length > 0)
                        returnValue.Status = DataItemState.Present;
                    break;

                case DataID.Sticker_All:
                case DataID.Sticker_PRC:
                    // Sticker ids carry no data here, only presence. Callers fetch the content
                    // through GetSticker.
                    if (this.EaromSet)
                        returnValue.Status = DataItemState.Present;
                    break;
            }

            if (returnValue.Status != DataItemState.Absent)
                return returnValue;
            else return base.GetData(id);
        }

        public override DataItem SetData(DataID id, object value)
        {
            switch (id)
            {
                case DataID.TDNR:
                case DataID.ServiceDate:
                case DataID.Lin5Flag:
                case DataID.SNRBalance:
                case DataID.StandardCalibrationWeight:
                case DataID.AutoZeroFlag:
                    // Every EAROM-backed id needs an attached image. Without one, the error goes
                    // into DeviceManager.LastError and null is returned instead of a DataItem.
                    if (!this.EaromSet)
                    {
                        DeviceManager.LastError = DevicePackageError.Err_Earom_NotSet;
                        return null;
                    }
                    DevicePackageError err = this.myEarom.SetEaromParameter(value, id);
                    // Only SNRBalance turns a failed write into an Invalid item carrying the
                    // error. For the other ids the error is dropped, and the re-read shows
                    // whatever the EAROM now holds.
                    if (id == DataID.SNRBalance && err != DevicePackageError.Err_None)
                    {
                        DataItem error = new DataItem();
                        error.Data = null;
                        error.ID = id;
                        error.Error = err;
                        error.Status = DataItemState.Invalid;
                        return error;
                    }
                    else
                    {
                        return this.GetData(id);
                    }
            }

            return base.SetData(id, value);
        }

        public DevicePackageError CopyUserConf(StreamWriter userFile)
        {
            // Only the first 16 bytes are exported, and only when their checksum passes.
            if (!this.EaromSet)
                return DevicePackageError.Err_Earom_NotSet;
            else if (!this.myEarom.BlockCheckSum(0, 16, 0x72))
                return DevicePackageError.Err_Earom_Checksum;
            else
            {
                ByteBuffer block = new ByteBuffer(0, 16);
                block.Attach(this.myEarom);
                userFile.Flush();
                // The loop uses Length as its end bound, which covers the whole block only because
                // it starts at 0. Each byte is written as a decimal number followed by a space,
                // for example "12 0 255 ", with no line break.
                for (int i = block.StartAddress; i < block.Length; i++)
                {
                    userFile.Write(block.GetByte(i).ToString());
                    userFile.Write(' ');
                }
                return DevicePackageError.Err_None;
            }
        }

        public DevicePackageError PasteUserConf(StreamReader userFile)
        {
            if (!this.EaromSet)
                return DevicePackageError.Err_Earom_NotSet;
            else
            {
                ByteBuffer block = new ByteBuffer(0, 16);
                // Reads only the first line and expects at least 16 space-separated decimal
                // tokens, matching what CopyUserConf writes. A trailing space yields an empty last
                // token, which is never read. Too few tokens, or a token that isn't a number,
                // throws to the caller.
                string buffer = userFile.ReadLine();
                string[] values = buffer.Split(new char[] { ' ' });

                for (int i = block.StartAddress; i < block.Length; i++)
                    block.SetByte(i, int.Parse(values[i]));
                // Both checks must pass before anything is attached, so a rejected file leaves the
                // EAROM unchanged.
                if (!block.Check())
                    return DevicePackageError.Err_Earom_Checksum;

                else if (!block.BlockCheckSum(0, 16, 0x72))
                    return DevicePackageError.Err_Earom_Checksum;

                else
                {
                    this.myEarom.Attach(block);
                    return DevicePackageError.Err_None;
                }
            }
        }

        public DevicePackageError PasteTD(TD td)
        {
            string serno = string.Empty;
            int day = -1, month = -1, year = -1;

            // The TDNR format and platform are checked before the EAROM state.
            if (td.TDNR.KindOfTDNR != TDNRKind.Eight)
                return DevicePackageError.Err_TDNR_Format;
            if (td.TDNR.BalFamOfTDNR != Platforms.Vulkan)
                return DevicePackageError.Err_TDNR_Format;

            if (!this.EaromSet)
                return DevicePackageError.Err_Earom_NotSet;

            // These four blocks are contiguous: 0x00+16=0x10, 0x10+10=0x1A, 0x1A+0x2E=0x48,
            // 0x48+0x10=0x58. They span exactly the region the TD file will overwrite.
            if (!this.Earom.BlockCheckSum(0, 16, 0x72))
                return DevicePackageError.Err_Earom_Checksum;
            if (!this.Earom.BlockCheckSum(0x10, 10, 0x72))
                return DevicePackageError.Err_Earom_Checksum;
            if (!this.Earom.BlockCheckSum(0x1A, 0x2E, 0x72))
                return DevicePackageError.Err_Earom_Checksum;
            if (!this.Earom.BlockCheckSum(0x48, 0x10, 0x72))
                return DevicePackageError.Err_Earom_Checksum;

            // Bytes 16–24 hold the serial number. If all nine are zero, no serial number or date
            // is saved and restored.
            bool serialNumberNull = true;
            for (int i = 16; i < 25; i++)
                if (this.Earom.GetByte(i) != 0)
                    serialNumberNull = false;
            if (!serialNumberNull)
            {
                serno = this.Earom.GetSerialNumber();
                this.Earom.GetDate(ref day, ref month, ref year);
            }

            bool resetCRCs = true;
            // These checks stop at the first failing block. The five blocks run contiguously from
            // 0x58 to 0x100 (0xDC+0x24).
            resetCRCs = resetCRCs && this.Earom.BlockCheckSum(0x58, 0x0E, 0x72);
            resetCRCs = resetCRCs && this.Earom.BlockCheckSum(0x66, 0x3C, 0x72);
            resetCRCs = resetCRCs && this.Earom.BlockCheckSum(0xa2, 0x22, 0x72);
            resetCRCs = resetCRCs && this.Earom.BlockCheckSum(0xC4, 0x18, 0x72);
            resetCRCs = resetCRCs && this.Earom.BlockCheckSum(0xDC, 0x24, 0x72);
            if (!resetCRCs)
            {
                // If any upper block fails, the whole region from 0x58 to the end is zeroed. Then
                // each block is passed to the flag form of BlockCheckSum, and its result is
                // ignored.
                for (int i = 0x58; i <= this.Earom.Length - 1; i++)
                    this.Earom.SetByte(i, 0);
                this.Earom.BlockCheckSum(0x58, 0x0E, 0x72, true);
                this.Earom.BlockCheckSum(0x66, 0x3C, 0x72, true);
                this.Earom.BlockCheckSum(0xa2, 0x22, 0x72, true);
                this.Earom.BlockCheckSum(0xC4, 0x18, 0x72, true);
                this.Earom.BlockCheckSum(0xDC, 0x24, 0x72, true);
            }

            ByteBuffer buffer1 = new ByteBuffer(0, 16);
            ByteBuffer buffer2 = new ByteBuffer(0x10, 10);
            ByteBuffer buffer3 = new ByteBuffer(0x1A, 0x2E);
            ByteBuffer buffer4 = new ByteBuffer(0x48, 0x10);

            // The stream is rewound once, and the four blocks are then read back to back. They
            // must be extracted in address order, because each call continues where the previous
            // one stopped.
            td.Stream.Position = 0;
            // If this check fails, the upper region may already be zeroed, but none of the four
            // buffers has been attached yet.
            if (!this.ExtractBlock(td, buffer1) ||
                !this.ExtractBlock(td, buffer2) ||
                !this.ExtractBlock(td, buffer3) ||
                !this.ExtractBlock(td, buffer4))
                return DevicePackageError.Err_TD_Definition;

            this.Earom.Attach(buffer1);
            this.Earom.Attach(buffer2);
            this.Earom.Attach(buffer3);
            this.Earom.Attach(buffer4);

            if (!serialNumberNull)
            {
                // The saved serial number and date replace the ones that came from the TD. Then
                // the two blocks covering 0x10–0x47 are passed to the flag form of BlockCheckSum
                // again.
                this.Earom.PutSerialNumber(serno);
                this.Earom.PutDate(day, month, year);
                this.Earom.BlockCheckSum(0x10, 10, 0x72, true);
                this.Earom.BlockCheckSum(0x1A, 0x2E, 0x72, true);
            }
            
            if (!this.Earom.Check())
                return DevicePackageError.Err_Earom_Checksum;

            // Stickers are rebuilt from the image that now holds the newly loaded bytes.
            this.Earom.UpdateAllStickers(true);
            return DevicePackageError.Err_None;
        }

        public DevicePackageError CheckTDNR(TDNR tdnr)
        {
            if (tdnr.KindOfTDNR != TDNRKind.Eight)
                return DevicePackageError.Err_TDNR_Format;
            if (tdnr.BalFamOfTDNR != Platforms.Vulkan)
                return DevicePackageError.Err_TDNR_Format;
            
            if (!this.EaromSet)
                return DevicePackageError.Err_Earom_NotSet;

            // Only the block at 0x10 is checked here, since it is the block the stored TDNR is
            // read from.
            if (!this.Earom.BlockCheckSum(0x10, 10, 0x72))
                return DevicePackageError.Err_Earom_Checksum;

            if (this.Earom.GetTDNRString() == null || this.Earom.GetTDNRString() == string.Empty) 
                return DevicePackageError.Err_TDNR_Empty;

            long tdnrEarom = this.Earom.GetTDNR();
            long tdnrNew = tdnr.TDNR8;

            // The eight digits are split into fields. For example, 12345678 gives brand 1, balance
            // 2, resolution 3, construction 45, model 67 and tech version 8.
            int earBrand = (int)(tdnrEarom / 10000000);
            int newBrand = (int)(tdnrNew / 10000000);
            int earBalance = (int)((tdnrEarom % 10000000) / 1000000);
            int newBalance = (int)((tdnrNew % 10000000) / 1000000);
            int earResolution = (int)((tdnrEarom % 1000000) / 100000);
            int newResolution = (int)((tdnrNew % 1000000) / 100000);
            int earConstruction = (int)((tdnrEarom % 100000) / 1000);
            int newConstruction = (int)((tdnrNew % 100000) / 1000);
            int earModel = (int)((tdnrEarom % 1000) / 10);
            int newModel = (int)((tdnrNew % 1000) / 10);
            int earTechVersion = (int)(tdnrEarom % 10);
            int newTechVersion = (int)(tdnrNew % 10);

            // Brand, construction, model and tech version must match. Balance and resolution may
            // only stay the same or rise. An identical number passes every field check and is then
            // rejected as LoadSame.
            if (earBrand != newBrand)
                return DevicePackageError.Err_TDNR_DiffBrand;
            if (newBalance < earBalance)
                return DevicePackageError.Err_TDNR_UpgradeBalance;
            if (newResolution < earResolution)
                return DevicePackageError.Err_TDNR_UpgradeResolution;
            if (newConstruction != earConstruction)
                return DevicePackageError.Err_TDNR_DiffConstruction;
            if (newModel != earModel)
                return DevicePackageError.Err_TDNR_DiffModel;
            if (newTechVersion != earTechVersion)
                return DevicePackageError.Err_TDNR_DiffTechVersion;
            if (tdnrEarom == tdnrNew)
                return DevicePackageError.Err_TDNR_LoadSame;

            return DevicePackageError.Err_None;
        }


        
        #region Hilfsmethoden
        /// <summary>
        /// Builds each byte from two consecutive stream bytes, so a block of 10 bytes consumes 20.
        /// The four TD blocks together consume 176 stream bytes. An empty stream returns true and
        /// leaves the block unchanged.
        /// </summary>
        private bool ExtractBlock(TD td, ByteBuffer block)
        {
            int i = 0;
            char val = 'H';
            char nextVal = 'L';
            if (td.Stream.Length > 0)
            {
                // The end bound here is StartAddress + Length, so blocks that don't start at 0 are
                // read in full.
                for (i = block.StartAddress; i < block.StartAddress + block.Length; i++)
                {
                    val = (char)td.Stream.ReadByte();
                    nextVal = (char)td.Stream.ReadByte();
                    // SetByte decides whether the character pair is valid. A false result stops
                    // the read and fails the whole TD load.
                    if (!block.SetByte(i, val, nextVal))
                        return false;
                }
            }
            return true;
        }

        #endregion

        public Sticker GetSticker(StickerType value)
        {
            // Unlike the EAROM-backed reads, this call doesn't check EaromSet.
            return this.Earom.GetSticker(value);
        }
    }
}
