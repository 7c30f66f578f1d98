/*
 * Performs a single read or write of one DataID through a child activity. Each Execute call uses
 * args[0] to choose read or write, ends any existing child, builds a new GetDataActivity or
 * SetDataActivity and subscribes to it. The function field records the latest choice, so each
 * handler forwards updates only from the matching kind of child. Read updates are forwarded only
 * when Done or Error, while write updates replace the whole Result.
 */
using PRIRONOR.DevicePackage.Kernel;


namespace PRIRONOR.DevicePackage.Task
{
	public class GetSetSingleDataActivity : Activity
	{
		private SetDataActivity dataWriter;
		private GetDataActivity dataGetter;
		/// <summary>
		/// Fixed at construction and used for every read and write.
		/// </summary>
		private DataID dataID;
		/// <summary>
		/// The latest operation requested; the handlers use it to drop updates from the other kind
		/// of child.
		/// </summary>
		private DevicePackageFunction function;

		public GetSetSingleDataActivity(DataID dataID)
		{
			this.dataID = dataID;
		}
		
		public override bool Execute(params object[] args)
		{
			bool ret = true;
			if(!Result.Initialized)
			{
				Result.Initialized = true;
			}

			// args[0] must be a DevicePackageFunction. Any value other than Read or Write leaves
			// the children untouched and returns true.
			DevicePackageFunction funcID = (DevicePackageFunction)args[0];
			switch(funcID)
			{
				case DevicePackageFunction.Function_Read:
					// The writer is ended without being unsubscribed; its later updates are
					// dropped because function is now Read.
					if(dataWriter != null)
					{
						dataWriter.End();
						dataWriter = null;
					}
					if(dataGetter != null)
					{
						// The old getter is unsubscribed before End, so its final updates cannot
						// mix with those of the new getter.
						dataGetter.Updated -= new ActivityUpdatedEventHandler(DataGetterUpdatedEventHandler);
						dataGetter.End();
					}
					dataGetter = new GetDataActivity(dataID);
					dataGetter.Updated += new ActivityUpdatedEventHandler(DataGetterUpdatedEventHandler);
					function = DevicePackageFunction.Function_Read;
					ret = dataGetter.Execute(dataID);

					break;
					
				case DevicePackageFunction.Function_Write:
					if(dataGetter != null)
					{
						dataGetter.End();
						dataGetter = null;
					}
					if(dataWriter != null)
					{
						dataWriter.Updated -= new ActivityUpdatedEventHandler(DataWriterUpdatedEventHandler);
						dataWriter.End();
					}
					dataWriter = new SetDataActivity(dataID);
					dataWriter.Updated += new ActivityUpdatedEventHandler(DataWriterUpdatedEventHandler);
					function = DevicePackageFunction.Function_Write;
					// args[1] carries the value to write, so a write call needs at least two
					// arguments.
					ret = dataWriter.Execute(dataID, args[1]);
					
					break;
			}
			return ret;
		}
		
		/// <summary>
		/// Ends and clears whichever children exist; a second call does nothing because both fields
		/// are then null.
		/// </summary>
		public override void End()
		{
			if(dataGetter != null)
			{
				dataGetter.End();
				dataGetter = null;
			}
			if(dataWriter != null)
			{
				dataWriter.End();
				dataWriter = null;
			}
		}

		/// <summary>
		/// Reads forward the finished read with its data, and error updates; other read states are
		/// not passed to listeners.
		/// </summary>
		protected virtual void OnGetSingleDataUpdated(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			switch(e.Result.State)
			{
				case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Done:
					Result.Data = e.Result.Data;
					Result.State = e.Result.State;
					Update();
					break;

				case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Error:
					Result.Error = e.Result.Error;
					Result.State = e.Result.State;
					Update();
					break;
			}
		}

		protected virtual void OnSetSingleDataUpdated(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			// Replaces the whole Result object with the writer's, so its state, data and error all
			// pass through unchanged.
			Result = e.Result;
			Update();
		}

		void DataWriterUpdatedEventHandler(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			if(function == DevicePackageFunction.Function_Write)
			{
				OnSetSingleDataUpdated(sender, e);
			}
		}

		void DataGetterUpdatedEventHandler(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			if(function == DevicePackageFunction.Function_Read)
			{
				OnGetSingleDataUpdated(sender, e);
			}
		}

	}
}
