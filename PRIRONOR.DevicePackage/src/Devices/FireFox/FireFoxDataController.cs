/*
 * Extends the Lotus data controller for the FireFox device, with its own data block and its own
 * handling of several data items. GetCommandToReadData picks the device command for each item. For
 * the history and SmartCal items it first empties the stored string list, so each read starts from
 * nothing. GetData_ProcessResponse then writes each reply into the shared DeviceDataBlock:
 * counters and dates go into an object list, view entries into a dictionary, and multi-reply text
 * is appended until the status stops being MoreResponsesPending. Any other item goes to the Lotus
 * base class.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.FireFox
{
   public class FireFoxDataController : PRIRONOR.DevicePackage.Devices.Lotus.LotusDataController
   {
      /// <summary>
      /// Constructs the firefox specific data controller
      /// </summary>
      public FireFoxDataController()
      {
         // The block must be a FireFoxData, because the TechVersion case casts DeviceDataBlock to
         // that type.
         DeviceDataBlock = new FireFoxData();
      }

      /// <summary>
      /// Handles the response to the "Get" commands for various data items
      /// </summary>
      /// <param name="id">The <see cref="DataID"/> being updated</param>
      /// <param name="commandResult">The command result</param>
      /// <param name="dataResult">The data result to update</param>
      /// <returns>Type of the response message</returns>
      public override ResponseType GetData_ProcessResponse(PRIRONOR.DevicePackage.Kernel.DataID id, PRIRONOR.DevicePackage.Kernel.CommandResult result, ref PRIRONOR.DevicePackage.Kernel.DataResult dataResult)
      {
         // The TechVersion case passes this value, not id, to SetData.
         CurrentDataItem = id;
         switch (id)
         {
            case Kernel.DataID.TechVersion:
               // The version text at item 2 is stored without checking the status. The interest
               // block list is initialised only after that store.
               dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
               ((FireFoxData)DeviceDataBlock).InitCurrentInterestBlockList();
               break;

            case Kernel.DataID.TotalDoorCycles:
               if (result.Status == Kernel.ResponseStatus.Success)
               {
                  dataResult.DataItem = DeviceDataBlock.GetData(id);
                  if (dataResult.DataItem != null)
                  {
                     // The reply carries count, year, month and day at items 2 to 5.
                     int count, month, day, year;
                     count = int.Parse(result.Items[2].Item);
                     year = int.Parse(result.Items[3].Item);
                     month = int.Parse(result.Items[4].Item);
                     day = int.Parse(result.Items[5].Item);

                     int temp = 0;
                     // The stored data is a List<object>: index 0 holds the count and index 1
                     // holds the date.
                     var dataArr = dataResult.DataItem.Data as System.Collections.Generic.List<object>;
                     if (dataArr.Count < 1)
                        dataArr.Add(count);
                     else
                        dataArr[0] = count;

                     // A day above 1000 is taken to be the year, so year and day swap places. For
                     // example, year field 7 with day field 1999 becomes year 1999, day 7. Values
                     // that still do not form a valid date make the DateTime constructor throw.
                     if (day > 1000)
                     {
                        temp = day;
                        day = year;
                        year = temp;
                     }

                     // The count was placed at index 0 just before, so an empty list now has one
                     // entry and the date is appended at index 1.
                     if (dataArr.Count < 2)
                        dataArr.Add(new DateTime(year, month, day));
                     else
                        dataArr[1] = new DateTime(year, month, day);

                     dataResult.DataItem = DeviceDataBlock.SetData(id, dataArr);
                  }
               }
               break;

            case Kernel.DataID.LampWorkingHours:
               if (result.Status == Kernel.ResponseStatus.Success)
               {
                  dataResult.DataItem = DeviceDataBlock.GetData(id);

                  if (dataResult.DataItem != null)
                  {
                     // The field order here differs from door cycles: seconds, minutes, day, month
                     // and year sit at items 2 to 6.
                     int seconds, minutes, day, month, year;
                     seconds = int.Parse(result.Items[2].Item);
                     minutes = int.Parse(result.Items[3].Item);
                     day = int.Parse(result.Items[4].Item);
                     month = int.Parse(result.Items[5].Item);
                     year = int.Parse(result.Items[6].Item);
                     int temp = 0;

                     var dataArr = dataResult.DataItem.Data as System.Collections.Generic.List<object>;

                     // An empty list gets seconds and minutes appended as indexes 0 and 1.
                     // Otherwise both are overwritten in place.
                     if (dataArr.Count < 1)
                     {
                        dataArr.Add(seconds);
                        dataArr.Add(minutes);
                     }
                     else
                     {
                        dataArr[0] = seconds;
                        dataArr[1] = minutes;
                     }

                     if (day > 1000)
                     {
                        temp = day;
                        day = year;
                        year = temp;
                     }

                     // The date goes at index 2, after seconds and minutes.
                     if (dataArr.Count < 3)
                        dataArr.Add(new DateTime(year, month, day));
                     else
                        dataArr[2] = new DateTime(year, month, day);

                     dataResult.DataItem = DeviceDataBlock.SetData(id, dataArr);
                  }
               }
               break;

            case Kernel.DataID.MAC_Address:
               // Only replies with status "B" carry an entry. Each one is stored and reported as
               // intermediate data. The closing reply breaks out of the switch and returns
               // FinalData with the data unchanged.
               if (result.Items[1].Item == "B")
               {
                  dataResult.DataItem = DeviceDataBlock.GetData(id);

                  if (dataResult.DataItem != null)
                  {
                     // The entry is stored under the view index from item 2. Items 3 and 4 lose
                     // their surrounding quotes, and a repeated index replaces the earlier pair.
                     var dataArr = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>)dataResult.DataItem.Data;
                     var viewIndex = int.Parse(result.Items[2].Item);

                     if (dataArr.ContainsKey(viewIndex))
                     {
                        dataArr[viewIndex] = new System.Collections.Generic.List<string>(new[] { result.Items[3].Item.Trim('"'), result.Items[4].Item.Trim('"') });
                     }
                     else
                     {
                        dataArr.Add(viewIndex, new System.Collections.Generic.List<string>(new[] { result.Items[3].Item.Trim('"'), result.Items[4].Item.Trim('"') }));
                     }

                     dataResult.DataItem = DeviceDataBlock.SetData(id, dataArr);
                  }

                  return ResponseType.IntermediateData;
               }
               break;

            // Every raw reply is appended to the list that GetCommandToReadData emptied. The
            // filled item is handed back only with the last reply.
            case Kernel.DataID.Report_InitialUserTempAdjustmentHistory:
            case Kernel.DataID.Report_InitialUserTempTestHistory:
               var item = this.DeviceDataBlock.GetData(id);
               var arr = item.Data as System.Collections.Generic.List<string>;
               arr.Add(result.RawData);

               var storedItem = this.DeviceDataBlock.SetData(id, arr);

               if (result.Status == Kernel.ResponseStatus.MoreResponsesPending)
                  return ResponseType.IntermediateData;
               else
               {
                  dataResult.DataItem = storedItem;
                  return ResponseType.FinalData;
               }

            // Unlike the history items, dataResult is never set here. When the stored data is not
            // a List<string>, the reply is dropped but the status still decides the return.
            case Kernel.DataID.GetSmartCalAdjustmentData:
               var itemTemp = this.DeviceDataBlock.GetData(id);
               var arrTemp = itemTemp.Data as System.Collections.Generic.List<string>;
               if (arrTemp != null)
               {
                  arrTemp.Add(result.RawData);
                  this.DeviceDataBlock.SetData(id, arrTemp);
               }

               if (result.Status == Kernel.ResponseStatus.MoreResponsesPending)
                  return ResponseType.IntermediateData;
               else
                  return ResponseType.FinalData;

            default:
               return base.GetData_ProcessResponse(id, result, ref dataResult);
         }

         // TechVersion, door cycles, lamp hours and the closing view-index reply all end here.
         return ResponseType.FinalData;
      }

      /// <summary>
      /// Returns the command to request the specified data item
      /// </summary>
      /// <param name="id">The data item</param>
      /// <returns>A <see cref="Command"/> representing the request</returns>
      public override PRIRONOR.DevicePackage.Kernel.PendingCommand GetCommandToReadData(PRIRONOR.DevicePackage.Kernel.DataID id)
      {
         // Each item handled here maps to a single device command. Unknown items go to the Lotus
         // base class.
         switch (id)
         {
            case Kernel.DataID.MAC_Address:
               return new Kernel.PendingCommand(Kernel.CommandID.GetMACAddress);
            case Kernel.DataID.TotalDoorCycles:
               return new Kernel.PendingCommand(Kernel.CommandID.GetTotalDoorCycles);
            case Kernel.DataID.LampWorkingHours:
               return new Kernel.PendingCommand(Kernel.CommandID.GetTotalLampWorkingHours);
            // Null-conditional clearing leaves a missing item or a non-list value untouched, and
            // the command is still returned.
            case Kernel.DataID.Report_InitialUserTempAdjustmentHistory:
               (DeviceDataBlock.GetData(id)?.Data as System.Collections.Generic.List<string>)?.Clear();
               return new Kernel.PendingCommand(Kernel.CommandID.GetUserTempAdjustmentHistory);
            case Kernel.DataID.Report_InitialUserTempTestHistory:
               (DeviceDataBlock.GetData(id)?.Data as System.Collections.Generic.List<string>)?.Clear();
               return new Kernel.PendingCommand(Kernel.CommandID.GetUserTempTestHistory);
            case Kernel.DataID.GetSmartCalAdjustmentData:
               (DeviceDataBlock.GetData(id)?.Data as System.Collections.Generic.List<string>)?.Clear();
               return new Kernel.PendingCommand(Kernel.CommandID.GetSmartCalAdjustmentData);
            default:
               return base.GetCommandToReadData(id);
         }
      }
   }
}
