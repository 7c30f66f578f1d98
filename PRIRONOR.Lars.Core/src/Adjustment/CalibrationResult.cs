/*
 * Extends the adjustment outcome with an adjustment weight and flags for its validity and
 * editability. Every constructor makes the weight editable and gives TimeStamps a fresh empty
 * list.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
   using System;
   using System.Collections.Generic;    

   public class CalibrationResult : AdjustmentResult
   {
      public bool AdjustmentWeightIsValid
      { get; set; }

      public Double AdjustmentWeight
      { get; set; }

      public Boolean AdjustmentWeightIsEditable
      { get; set; }

      /// <summary>
      /// Here the base parameterless constructor runs, so State is -2 and the weight stays 0.
      /// </summary>
      public CalibrationResult ()
      {
         AdjustmentWeightIsEditable = true;
         TimeStamps = new List<DateTime>();
      }

      public CalibrationResult(int state, double weight) : base ( state )
      {
         AdjustmentWeight = weight;
         AdjustmentWeightIsEditable = true;
         TimeStamps = new List<DateTime>();
      }

      public CalibrationResult ( int state, string prompt ) : base ( state, prompt )
      {
         AdjustmentWeight = 0.0;
         AdjustmentWeightIsEditable = true;
         TimeStamps = new List<DateTime>();
      }
   }
}
