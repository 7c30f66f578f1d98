/*
 * Records the level-sensor state at the start and end of a run, decoded from device command
 * results. Each ReadLevelSensorStatus call maps one result to a LevelState and stores it in the
 * slot chosen by isStartValue.
 */
namespace PRIRONOR.Lars.Core
{
   using PRIRONOR.DevicePackage.Kernel;
   using PRIRONOR.DevicePackage.Task;

   public class LevelSensorStateResult
   {
      public LevelState StartLevelState { get; private set; }
      public LevelState EndLevelState { get; private set; }

      public bool KnowsI28Command { get; set; }

      private ExecuteCommand levelSensorExecuteCommand;
      public LevelSensorStateResult()
      {
         StartLevelState = LevelState.Undefined;
         EndLevelState = LevelState.Undefined;
         // optimistically assume that we will be working with a I20 and I28 command 
         // until we prove otherwise
         KnowsI28Command = true;
      }

      public void ReadLevelSensorStatus( bool isStartValue, CommandResult result )
      {
         LevelState levelstate = LevelState.Undefined;
         switch ( result.Status )
         {
            case ResponseStatus.RS_CommandSuccess:
               // On success the third response item decides: "0" gives OK and "1" gives
               // OutOfRange. Any other value leaves Undefined.
               if ( result.Items[2].Item == "0" )
               {
                  levelstate = LevelState.OK;
               }
               else if ( result.Items[2].Item == "1" )
               {
                  levelstate = LevelState.OutOfRange;
               }

               break;

            case ResponseStatus.RS_InvalidCommand:
               levelstate = LevelState.NoI20;
               // Outside inclination sensor adjustment, an invalid command sets both slots to
               // NoI20 and clears KnowsI28Command, whatever isStartValue says.
               if (LarsApplication.Instance.CurrentService != LarsServiceId.InclinationSensorAdjustment)
               {
                  KnowsI28Command = false;
                  StartLevelState = levelstate;
                  EndLevelState = levelstate;
                  return;
               }
               break;

            default:
               // Every other response status maps to Unknown.
               levelstate = LevelState.Unknown;
               break;
         }

         if (isStartValue)
         {
            StartLevelState = levelstate;
            return;
         }

         EndLevelState = levelstate;
      }
   }
}
