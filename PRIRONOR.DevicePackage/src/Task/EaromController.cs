/*
 * Reads an EAROM image from the current device or writes one to it, with Execute choosing the
 * direction from args[0]. A read hands an IntelHexBuffer sized to the EAROM to a
 * ReceiveIntelHexController. On success the buffer is attached to the EAROM, checksum-checked and
 * stored in the device data block. A write sends "PEW" and then streams the EAROM as Intel HEX
 * lines, judging the device's replies in OnStringReceived. One shared timeout reports Err_Timeout
 * on either path, and End must run to detach the handlers and delete it.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.Kernel;
using System;
using Thread = System.Threading.Thread;

namespace PRIRONOR.DevicePackage.Task
{
	// **********************************************************************
	//
	public class EaromController : Activity
	{
		public Earom Earom
		{
			get
			{
				return myEarom;
			}
		}
		// **********************************************************************
		//
		public EaromController()
		{
			// The timeout is created stopped; only FillThisEarom (30 s) or LoadThisEarom (7 s)
			// arms it.
			timeout = Timeout.CreateTimeout(30000, "earomcontroller");
			timeout.TimeoutHandler += OnTimeout;
			timeout.StopTimeOut();
			command = new ExecuteCommand();
		}
		// **********************************************************************
		//
		public override void End()
		{
			if (DeviceManager.Instance.CurrentDevice != null)
			{
				// Detaches the reply handler that only the write path in Execute attaches.
				DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= OnStringReceived;
			}
			if (receiveIntelHex != null)
			{
				receiveIntelHex.Updated -= ReceiveIntelHexUpdatedEventHandler;
				receiveIntelHex.End();
				receiveIntelHex = null;
			}
			timeout.TimeoutHandler -= OnTimeout;
			timeout.DeleteTimeout();
			base.End();
		}
		// **********************************************************************
		//
		public void FillThisEarom(Earom earom)
		{
			if (earom == null)
			{
				return;
			}
			myEarom = earom;
			myEarom.Clear();
			// The buffer spans the EAROM's StartAddress and Length, which is the range the
			// receiver fills.
			hexBuffer = new IntelHexBuffer(myEarom.StartAddress, myEarom.Length);
			receiveIntelHex = new ReceiveIntelHexController();
			receiveIntelHex.Updated += ReceiveIntelHexUpdatedEventHandler;
			receiveIntelHex.IntelHexBuffer = hexBuffer;
			receiveIntelHex.Execute();
			timeout.StartTimeout(30000);
		}
		// **********************************************************************
		//
		private void ReceiveIntelHexUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			// Busy progress is forwarded. A status other than Success falls through with no
			// update, so only the timeout ends the activity then.
			if (e.Result.State == ActivityEventState.Busy)
			{
				Update(ActivityEventState.Busy);
				return;
			}
			ResponseStatus commandStatus = (ResponseStatus)e.Result.Data;
			if (commandStatus == ResponseStatus.Success)
			{
				if (receiveIntelHex != null)
				{
					receiveIntelHex.End();
					receiveIntelHex = null;
				}
				myEarom.Attach(hexBuffer);
				if (!myEarom.Check())
				{
					// On a checksum failure myEarom is set to null, so the data block keeps what
					// it held instead of bad data.
					myEarom = null;
					Result.Error = DevicePackageError.Err_Earom_Checksum;
				}
				else
				{
					((VulkanData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).SetEarom(Earom);
				}
				// The state is Error exactly when the checksum check failed above.
				Result.State = (myEarom != null) ? ActivityEventState.Done : ActivityEventState.Error;
				Result.Data = Result;
				Update();
			}
		}
		// ****************************************************
		//
		public void LoadThisEarom(Earom earom)
		{
			myEarom = earom;
			string str = string.Empty;
			hexBuffer = new IntelHexBuffer(myEarom.StartAddress, myEarom.Length);
			hexBuffer.Attach(myEarom);
			DeviceManager.Instance.CurrentDevice.SendThroughInterface("PEW");
			// Waits 100 ms after "PEW" before the first line, and then 50 ms before each line.
			Thread.Sleep(100);
			int lineResult;
			// A return of 0 means str holds a data line. The offset is i*16, so i = 2 asks for
			// bytes 32 to 47. The loop stops at the first nonzero return.
			for (int i = 0; (lineResult = hexBuffer.GetIHexLine(ref str, i * 16, 16, 0)) == 0; i++)
			{
				Thread.Sleep(50);
				DeviceManager.Instance.CurrentDevice.SendThroughInterface(str);
			}
			// A return of 1 means str still holds an unsent last line. After it, the call with
			// length 0 and last argument 1 builds one closing line, which is sent too.
			if (lineResult == 1)
			{
				DeviceManager.Instance.CurrentDevice.SendThroughInterface(str);
				hexBuffer.GetIHexLine(ref str, 0, 0, 1);
				DeviceManager.Instance.CurrentDevice.SendThroughInterface(str);
			}
			// OnStringReceived restarts this timeout on every reply, so the 7 s limit applies
			// between replies.
			timeout.StartTimeout(7000);
		}
		// **********************************************************************
		//
		public override bool Execute(params object[] args)
		{
			if (!Result.Initialized)
			{
				if (args.Length > 0)
				{
					// Any value other than Function_Read is taken as a write, and args[1] must
					// then be an Earom. With no args nothing starts, yet Initialized is still set,
					// so later calls do nothing.
					if ((DevicePackageFunction)args[0] == DevicePackageFunction.Function_Read)
					{
						FillThisEarom(new VulkanEarom());
					}
					else
					{
						DeviceManager.Instance.CurrentDevice.Interface.StringReceived += OnStringReceived;
						myEarom = (Earom)args[1];
						LoadThisEarom(myEarom);
					}
				}
				Result.Initialized = true;
			}
			return true;
		}
		// **********************************************************************
		//
		private void OnStringReceived(object sender, PRIRONOR.DevicePackage.IO.StringReceivedEventArgs e)
		{
			timeout.StartTimeout();
			if (e.ReceivedString.Contains("Err 1"))
			{
				// Only the first "Err 1" or "ES" reply is reported, and later error replies are
				// dropped.
				if (inErrorNotify) // A previous or current error notification is active
				{
					return;
				}
				inErrorNotify = true;
				Result.State = ActivityEventState.Error;
				Result.Error = DevicePackageError.Err_Earom_Checksum;
				Update();
				return;
			}
			if (e.ReceivedString == "ES")
			{
				if (inErrorNotify) // A previous or current error notification is active
				{
					return;
				}
				inErrorNotify = true;
				Result.State = ActivityEventState.Error;
				Result.Error = DevicePackageError.Err_SICS_ES;
				Update();
				return;
			}
			// A reply containing "received", or exactly "EF", ends the write successfully. Any
			// other reply is reported as Busy.
			if (e.ReceivedString.Contains("received") || e.ReceivedString == "EF")
			{
				Result.Success = true;
				Result.State = ActivityEventState.Done;
				Update();
				return;
			}
			Update(ActivityEventState.Busy);
		}
		// ****************************************************
		//
		private void OnTimeout(object sender, TimeoutEventArgs e)
		{
			// Stopping the timeout here keeps it from firing again after the error is reported.
			timeout.StopTimeOut();
			Result.State = ActivityEventState.Error;
			Result.Error = DevicePackageError.Err_Timeout;
			Update();
		}
		// **********************************************************************
		//
		private Timeout timeout;
		//
		private ExecuteCommand command;
		//
		private Earom myEarom;
		private IntelHexBuffer hexBuffer;
		//
		private ReceiveIntelHexController receiveIntelHex;
		//
		private bool inErrorNotify;
	}
}
