/*
 * Holds the outcome of one adjustment run: its type, start and end times and temperatures, a
 * numeric state with an operator prompt, timestamps and an abort flag. It also inherits the
 * level-sensor start and end states.
 */
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Adjustment
{
   public class AdjustmentResult : LevelSensorStateResult
   {
      private int state;
      public AdjustmentTypes AdjustmentType
      { get; set; }

      public DateTime StartTime
      { get; set; }

      public DateTime EndTime
      { get; set; }

      public int State
      { 
         get => state;
         set => state = value; 
      }
         
      public string Prompt
      { get; set; }

      public String StartTemperature
      { get; set; }

      public String EndTemperature
      { get; set; }

      /// <summary>
      /// None of these constructors set this list, so it stays null unless a subclass or caller
      /// assigns it.
      /// </summary>
      public List<DateTime> TimeStamps { get; set; }

      public Boolean AdjustmentAborted { get; set; }

      public AdjustmentResult(int state, string prompt)
      {
         State = state;
         Prompt = prompt;
      }

      public AdjustmentResult(int state)
      {
         State = state;
         Prompt = String.Empty;
      }

      public AdjustmentResult()
      {
         // Without arguments State starts at -2.
         State = -2;
         Prompt = String.Empty;
      }
   }
}
