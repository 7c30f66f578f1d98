/*
 * Loads a cell data file and writes its commands to the current device as an Activity. The steps
 * run as a state machine keyed on activityResult.Status. Execute sets things up once and sends the
 * first query. Every later step happens in Update: it takes ExecuteCommand results through
 * CommandUpdatedEventHandler, raw interface strings through StringReceivedHandler in the
 * CleaningRS and WriteTK states, and restartTimer expiry through TimeoutHandler. The usual path is
 * TryXP0238 (NEON_23 only), CellID, SetRestartMode (NEON_23 only), SerieNumb, ClearEarom,
 * UnlockXP, UnlockXM and UnlockXA (NEON_23 only), WriteTK and RestartAfterWriteTK. On DaVinci_48
 * some steps instead reconnect through ConnectToDaVinci and then resume from the saved status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.DSMTools;
using Errors = PRIRONOR.DevicePackage.Kernel.DevicePackageError;

namespace PRIRONOR.Lars.Core.Data.CellData
{
    /// <summary>
    /// Загрузка файла Cell Data
    /// </summary>
    public class CellDataLoader : Activity
    {
        /// <summary>
        /// Общая продолжительность перезагрузки в миллисекундах
        /// </summary>
        private const int WaitForRestart = 40000;
        /// <summary>
        /// Время ожидания ответа на XP0303 в миллисекундах
        /// </summary>
        private const int WaitForSNRCellID = 3000;
        /// <summary>
        /// Результат выполнения активности
        /// </summary>
        private CellDataLoaderResult activityResult;
        /// <summary>
        /// Created with WaitForSNRCellID. Started after the serial number query is sent and stopped
        /// when a result arrives in SerieNumb; TimeoutHandler ignores its expiry.
        /// </summary>
        private Timeout snrTimer;
        /// <summary>
        /// Runs for WaitForRestart after XP0356 is sent. On expiry TimeoutHandler sets
        /// restartTimerOccured and re-enters Update, which lets ClearEarom take its restart branch.
        /// </summary>
        private Timeout restartTimer;
        /// <summary>
        /// Created with WaitForSNRCellID and stopped when a result arrives in the CellID state;
        /// TimeoutHandler ignores its expiry.
        /// </summary>
        private Timeout cellIDTimer;
        /// <summary>
        /// Command lines taken from the file. During WriteTK they are removed from the front one at
        /// a time, so Count is the number of lines still to send.
        /// </summary>
        private List<string> mlstCommands;
        /// <summary>
        /// Current ExecuteCommand; its Updated event feeds Update. It is set to null while a
        /// DaVinci reconnect runs and recreated afterwards.
        /// </summary>
        private ExecuteCommand command;
        /// <summary>
        /// Set only by TimeoutHandler and cleared when ClearEarom consumes it or when an unlock
        /// reply stops the restart wait.
        /// </summary>
        private bool restartTimerOccured;
        /// <summary>
        /// Holds the full line only until it is sent; it is then cut to the text before the first
        /// space so replies can be matched by prefix, e.g. "XP0222 3 10" becomes "XP0222".
        /// </summary>
        private string lastSentCommand;
        /// <summary>
        /// Taken from args[0] on the first Execute and used for both reading the file and checking
        /// its name.
        /// </summary>
        private string pathName;
        /// <summary>
        /// Стала ли трубка в сервис после RT
        /// </summary>
        private bool waitForUserChangeToServiceMode = false;
        /// <summary>
        /// Для получения данных перед первым RT, ConnectToDaVinci()
        /// </summary>
        private ConnectToDaVinci connectToDaVinci;
        /// <summary>
        /// Последний статус перед реконектом к трубке во время DCL
        /// </summary>
        private CellDataLoaderStatus lastStatusBeforeDaVinciReconnect;

        /// <summary>
        /// Chosen from the file name in Execute. In CellID and SetRestartMode it is replaced by
        /// XP0142 on every platform except NEON_23, so the serial number query differs by platform.
        /// </summary>
        private CommandID loadDataIdCommand;

        /// <summary>
        /// A 2000 ms timeout created once all lines were written without error. Its expiry sends
        /// XP0005 through restart_TimeoutHandler, and it is restarted until the device answers with
        /// "I4".
        /// </summary>
        private Timeout restart;

        /// <summary>
        /// Создает экземпляр класса CellDataLoader
        /// </summary>
        public CellDataLoader()
        {
        }

        /// <summary>
        /// Выполняет процесс загрузки
        /// </summary>
        /// <param name="args">Путь к файлу Cell Data</param>
        /// <returns>true, если процесс удачно запущен</returns>
        public override bool Execute(params object[] args)
        {
            // Setup runs once per Result. Later calls skip to the command choice below and reuse
            // the same timers, list and subscription, but they still restart the query chain.
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                // No path given means nothing is created and false is returned; the protocol flags
                // have already been reset at this point.
                if (args.Length < 1)
                    return false;

                mlstCommands = new List<string>();
                activityResult = new CellDataLoaderResult();
                // Result.Data and the field share one object, so every Status and Flags change
                // made in Update is visible to listeners.
                Result.Data = activityResult;

                snrTimer = Timeout.CreateTimeout(WaitForSNRCellID);
                snrTimer.TimeoutHandler += new TimeoutEventHandler(TimeoutHandler);
                // Each timer is stopped right after creation, so it stays idle until a state calls
                // StartTimeout.
                snrTimer.StopTimeOut();

                restartTimer = Timeout.CreateTimeout(WaitForRestart);
                restartTimer.TimeoutHandler += new TimeoutEventHandler(TimeoutHandler);
                restartTimer.StopTimeOut();

                // Raw strings are forwarded to Update only in CleaningRS and WriteTK. End removes
                // this handler only when Result.Initialized is set, which matches this
                // subscription.
                DeviceManager.Instance.CurrentDevice.Interface.StringReceived +=
                    new StringReceivedHandler(this.StringReceivedHandler);

                cellIDTimer = Timeout.CreateTimeout(WaitForSNRCellID);
                cellIDTimer.TimeoutHandler += new TimeoutEventHandler(TimeoutHandler);
                cellIDTimer.StopTimeOut();

                // A non-string argument throws InvalidCastException here, before
                // Result.Initialized is set.
                pathName = (string)args[0];

                Result.Initialized = true;
            }

            // The ID query depends on the file name without extension: "X-AnalogPCBAC-1.xml" gives
            // XP0487, and every other name gives XP0303.
            if(Path.GetFileNameWithoutExtension(pathName).Contains("-AnalogPCBAC-"))
            {
                loadDataIdCommand = CommandID.XP0487;
            }
            else if (Path.GetFileNameWithoutExtension(pathName).Contains("-LoadCell-"))
            {
                loadDataIdCommand = CommandID.XP0303;
            }
            else
            {
                loadDataIdCommand = CommandID.XP0303;
            }
            // The old command is unsubscribed before it is ended, so a late result from it cannot
            // reach Update and disturb the new chain.
            if (command != null)
            {
                command.Updated -= new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
                command.End();
            }
            command = new ExecuteCommand();
            command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
            // NEON_23 first sends XP0506 in the TryXP0238 state. Its raw reply is stored as
            // ReplyToXP0238 and then the ID query follows; other platforms send the ID query
            // directly.
            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.NEON_23)
            {
                activityResult.Status = CellDataLoaderStatus.TryXP0238;
                command.Execute(CommandID.XP0506);
            }
            else
            {
                activityResult.Status = CellDataLoaderStatus.CellID;
                command.Execute(loadDataIdCommand);
            }
            // True only means the chain was started; the outcome is reported later through Update.
            return true;
        }

        /// <summary>
        /// Откликается на завершение активности - завершает задачи
        /// </summary>
        public override void End()
        {
            // Releases the DaVinci connection, the command and the timers, then removes the string
            // subscription, so no callback re-enters Update after base.End.
            if (connectToDaVinci != null)
            {
                connectToDaVinci.End();
                connectToDaVinci = null;
            }
            if (command != null)
            {
                command.End();
                command = null;
            }
            if (snrTimer != null)
            {
                snrTimer.DeleteTimeout();
                snrTimer = null;
            }
            if (restartTimer != null)
            {
                restartTimer.DeleteTimeout();
                restartTimer = null;
            }
            if (restart != null)
            {
                restart.DeleteTimeout();
                restart = null;
            }
            if (Result.Initialized)
                DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= new StringReceivedHandler(this.StringReceivedHandler);
            base.End();
        }

        /// <summary>
        /// Обрабатывает строку, полученную от трубки, и передает ее как результат команды
        /// </summary>
        /// <param name="sender">источник события</param>
        /// <param name="e">аргументы события</param>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            // Only these two states expect raw replies from lines sent straight to the interface;
            // in other states results come through ExecuteCommand.
            if (activityResult.Status == CellDataLoaderStatus.CleaningRS || activityResult.Status == CellDataLoaderStatus.WriteTK)
            {
                CommandResult commandResult = new CommandResult(e.ReceivedString);
                // The second space-separated token decides the status: "XP0222 A" gives OK,
                // "XP0222 C" gives Error, and any other token gives Unknown.
                string[] part = commandResult.RawData.Split(' ');
                if (part.Length > 1)
                {
                    switch (part[1])
                    {
                        case "C":
                            commandResult.Status = ResponseStatus.Error;
                            break;
                        case "A":
                            commandResult.Status = ResponseStatus.OK;
                            break;
                        default:
                            commandResult.Status = ResponseStatus.Unknown;
                            break;
                    }
                }
                else
                {
                    // A one-token reply starting with "ES" becomes SecurityViolation; any other
                    // one-token reply keeps the status set by the CommandResult constructor.
                    if (e.ReceivedString.StartsWith("ES"))
                    {
                        commandResult.Status = ResponseStatus.SecurityViolation;
                    }
                }
                // The reply is wrapped as a Success result so Update can read it through
                // e.Result.Data, as it does for ExecuteCommand results.
                Update(sender, new UpdatedEventArgs(new ActivityResult(ActivityEventState.Success, commandResult)));
            }
        }

        /// <summary>
        /// Обрабатывает остановку таймера SNR - сообщает об обрыве связи с трубкой
        /// </summary>
        /// <param name="sender">источник события</param>
        /// <param name="e">аргументы события</param>
        private void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            // All three timers share this handler, but only restartTimer expiry acts.
            if (sender == restartTimer)
            {
                restartTimer.StopTimeOut();
                restartTimerOccured = true;
                Update(this, new UpdatedEventArgs(activityResult));
            }
        }

        /// <summary>
        /// Производит расчет ответов команд и Cell Data файла и сообщает об обновлениях.
        /// </summary>
        /// <param name="sender">источник события</param>
        /// <param name="e">аргументы события</param>
        private void Update(object sender, UpdatedEventArgs e)
        {
            int index;
            CommandResult commandResult;
            bool abort = false;
            // Each case reads the current result, may store data, and usually sends the next
            // command and sets the next Status. A state stays unchanged until a fitting result
            // arrives.
            switch (this.activityResult.Status)
            {
                // After completion, failure or refusal, later updates are ignored.
                case CellDataLoaderStatus.No:
                    return;
                case CellDataLoaderStatus.TryXP0238:
                    commandResult = e.Result.Data as CommandResult;
                    // The raw reply is checked in SerieNumb: "ES" there stops the XP0255
                    // remapping.
                    this.activityResult.ReplyToXP0238 = commandResult.RawData;
                    activityResult.Status = CellDataLoaderStatus.CellID;
                    command.Execute(loadDataIdCommand);
                    return;
                case CellDataLoaderStatus.SerieNumb:
                    commandResult = e.Result.Data as CommandResult;
                    if (commandResult != null)
                    {
                        if (commandResult.ID == (int)CommandID.XP0142 && commandResult.ID == (int)CommandID.XP0303)
                            return;
                        else
                            snrTimer.StopTimeOut();

                        if (commandResult.Status == ResponseStatus.OK)
                        {
                            this.activityResult.CellDataFileName = Path.GetFileNameWithoutExtension(this.pathName);
                            // Item 2 of the reply, with its quotes trimmed, is taken as the serial
                            // number.
                            this.activityResult.SerialNumber = commandResult.Items[2].Item.Trim(new char[] { '\"' });
                            // The user is asked only when the file name matches neither the serial
                            // number nor the cell ID, and starts with neither the PCBA ID nor the
                            // serial number. Null IDs are replaced by " " so StartsWith gets an
                            // argument. Example: serial "123" and file "123-LoadCell-a" means no
                            // prompt.
                            if (
                                (this.activityResult.SerialNumber != this.activityResult.CellDataFileName
                                 && this.activityResult.CellID != this.activityResult.CellDataFileName)
                                && (!this.activityResult.CellDataFileName.StartsWith(this.activityResult.PCBACID ?? " ")
                                     && !this.activityResult.CellDataFileName.StartsWith(this.activityResult.SerialNumber ?? " ")))
                            {
                                // Flags tell the listener which query found the mismatch: 1024 for
                                // XP0487, 2 for XP0142 and 4 otherwise.
                                if (commandResult.ID == (int)CommandID.XP0487)
                                {
                                    this.activityResult.Flags = 1024;
                                    this.Update(ActivityEventState.NeedRequest);
                                }
                                else if (commandResult.ID == (int)CommandID.XP0142)
                                {
                                    this.activityResult.Flags = 2;
                                    this.Update(ActivityEventState.NeedRequest);
                                }
                                else
                                {
                                    this.activityResult.Flags = 4;
                                    this.Update(ActivityEventState.NeedRequest);
                                }
                                // The answer is read from Result.UserData as a bool right after
                                // the NeedRequest report, so the listener must set it during that
                                // call. False ends the activity with Flags 8.
                                if (!(bool)Result.UserData)
                                {
                                    this.activityResult.Status = CellDataLoaderStatus.No;
                                    this.activityResult.Flags = 8;
                                    this.Update(ActivityEventState.Success);
                                    return;
                                }
                            }
                            // The list is cleared so a repeated pass does not append to lines from
                            // an earlier read.
                            this.mlstCommands.Clear();
                            try
                            {
                                // Only the first line is read here, to sniff the format before the
                                // whole file is read again.
                                string Tmp = string.Empty;
                                StreamReader sr = new StreamReader(this.pathName);
                                while (!sr.EndOfStream)
                                {
                                    Tmp = sr.ReadLine();
                                    break;
                                }
                                sr.Close();

                                //encrypted string is alphanumeric ASCII value, hex string is from 0 to 255 ASCII value, xml file has '<' ASCII symbol
                                if (Tmp.Length > 128 || (!Tmp.StartsWith("X") && !Tmp.StartsWith("<")))
                                {
                                    // Example: a first line "XP0222 1 5" (short and starting with
                                    // X) is read as plain text, while a 200-character first line
                                    // is decrypted. The decrypted text is fed back through
                                    // Encoding.Default. A FormatException from here on is reported
                                    // as DSMError.
                                    Tmp = DSMInfo.DecryptString(Tmp);
                                    sr = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(Tmp)));
                                }
                                else
                                {
                                    sr = new StreamReader(this.pathName);
                                }

                                // The extension check is case-sensitive, so ".XML" files go to the
                                // line parser.
                                if (this.pathName.EndsWith(".xml"))
                                {
                                    try
                                    {
                                        ExtractXMLcommands(sr.ReadToEnd(), this.pathName, ref this.mlstCommands);
                                    }
                                    finally
                                    {
                                        sr.Close();
                                    }
                                }
                                else
                                {
                                    // Blank lines are kept here and are later rejected by the
                                    // space check.
                                    while (!sr.EndOfStream)
                                    {
                                        Tmp = sr.ReadLine();
                                        // Загружаем все строки из файла pathName кроме блокировок
                                        if (!(Tmp.StartsWith("XP0304") || Tmp.StartsWith("XP1700")))
                                            this.mlstCommands.Add(Tmp);
                                    }
                                    sr.Close();
                                }

                                // Remapping applies only when the active design starts with "LO.".
                                // Only the first XP0255 line is looked at, and remapping is
                                // skipped when XP0238 was answered with "ES".
                                DataItem item = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ActiveDesign);
                                bool sendXP0238 = false;
                                if (item.Data != null && item.Data.ToString().StartsWith("LO."))
                                {
                                    foreach (string s in mlstCommands)
                                    {
                                        if (s.StartsWith("XP0255"))
                                        {
                                            if (activityResult.ReplyToXP0238 == "ES")
                                            {
                                                sendXP0238 = false;
                                                break;
                                            }

                                            sendXP0238 = true;
                                            break;
                                        }
                                    }
                                    // Если на XP0238 пришел ответ "ES" (неизвестная команда), то XP0238 не посылаем вовсе
                                    if (sendXP0238)
                                        mlstCommands = ModifyCellData(mlstCommands);
                                }
                            }
                            catch (FormatException)
                            {
                                this.activityResult.Status = CellDataLoaderStatus.No;
                                this.Result.Error = Errors.DSMError;
                                Result.CustomError = -1;
                                this.Result.SetCustomErrorArgs(this.pathName);
                                this.Update(ActivityEventState.Error);
                                return;
                            }
                            catch
                            {
                                this.activityResult.Status = CellDataLoaderStatus.No;
                                this.Result.Error = Errors.ReadFileError;
                                this.Update(ActivityEventState.Error);
                                return;
                            }

                            if (this.mlstCommands.Count == 0)
                            {
                                this.activityResult.Status = CellDataLoaderStatus.No;
                                this.Result.Error = Errors.EmptyCells;
                                this.Update(ActivityEventState.Error);
                                return;
                            }
                            // Progress runs from 0 to the number of lines, and each line sent
                            // later reports Flags 64.
                            this.activityResult.Flags = 16;
                            activityResult.ProgressMin = 0;
                            activityResult.ProgressMax = this.mlstCommands.Count;
                            this.Update(ActivityEventState.Success);
                            // Inside this loop, command is the line text, not the ExecuteCommand
                            // field. Every line without a space is reported as a separate error,
                            // and Result.Data keeps the last such line. The abort happens after
                            // the loop.
                            foreach (string command in this.mlstCommands)
                            {
                                if (command.IndexOf(' ') == -1)
                                {
                                    this.activityResult.Status = CellDataLoaderStatus.No;
                                    this.Result.Data = command;
                                    this.Result.Error = Errors.CellParameterCorrectnessError;
                                    this.Update(ActivityEventState.Error);
                                    abort = true;
                                }
                            }

                            if (abort) return;

                            // SAMBA_7 lines are reordered by the device's command index list
                            // before writing.
                            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.SAMBA_7)
                                SortCommandList();

                            // Second prompt (Flags 32), read the same way through Result.UserData;
                            // a refusal ends with Flags 1.
                            activityResult.Flags = 32;
                            Update(ActivityEventState.NeedRequest);

                            if (!(bool)Result.UserData)
                            {
                                this.activityResult.Status = CellDataLoaderStatus.No;
                                this.activityResult.Flags = 1;
                                this.Update(ActivityEventState.Success);
                                return;
                            }

                            activityResult.Status = CellDataLoaderStatus.ClearEarom;
                            activityResult.Flags = 8;
                            this.Update(ActivityEventState.Success);

                            // AnalogPCBAC files skip EAROM clearing and the restart wait and go
                            // straight to unlocking.
                            if (Path.GetFileNameWithoutExtension(this.pathName).Contains("-AnalogPCBAC-"))
                            {
                                activityResult.Status = CellDataLoaderStatus.UnlockXP;
                                command.Execute(CommandID.XP0131);
                                return;
                            }

                            // XP0356 with argument 1 is followed by a 40 s wait. ClearEarom then
                            // proceeds either on a device reply or on restartTimer expiry.
                            command.Execute(CommandID.XP0356, new CommandArgs(1));
                            restartTimer.StartTimeout();
                            return;
                        }
                    }
                    // A null result or a non-OK reply leaves the status at SerieNumb and waits for
                    // the next update.
                    break;
                case CellDataLoaderStatus.CellID:
                    {
                        commandResult = e.Result.Data as CommandResult;
                        if (commandResult != null)
                        {
                            cellIDTimer.StopTimeOut();
                            if (commandResult.ID == (int)CommandID.XP0303)
                            {
                                // The ID is stored only from an OK reply that has more than two
                                // items; otherwise the flow still moves on with the ID unset.
                                if (commandResult.Status == ResponseStatus.OK && commandResult.Items != null && commandResult.Items.Count > 2)
                                {
                                    this.activityResult.CellID = commandResult.Items[2].Item.Trim(new char[] { '\"' });
                                }
                            }
                            else if (commandResult.ID == (int)CommandID.XP0487)
                            {
                                if (commandResult.Status == ResponseStatus.OK && commandResult.Items != null && commandResult.Items.Count > 2)
                                {
                                    this.activityResult.PCBACID = commandResult.Items[2].Item.Trim(new char[] { '\"' });
                                }
                            }

                            // NEON_23 first sets the restart mode with XP0228 2 and waits for an
                            // OK in SetRestartMode; other platforms go straight to the serial
                            // number query.
                            if (base.DeviceContext.BasePlatform == Platforms.NEON_23)
                            {
                                this.activityResult.Status = CellDataLoaderStatus.SetRestartMode;
                                command.Execute(CommandID.XP0228, new CommandArgs(2));
                            }
                            else
                            {
                                if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.NEON_23)
                                {
                                    this.loadDataIdCommand = CommandID.XP0142;
                                }
                                command.Execute(this.loadDataIdCommand);
                                this.activityResult.Status = CellDataLoaderStatus.SerieNumb;
                                this.activityResult.Flags = 8;
                                this.Update(ActivityEventState.Success);
                                this.snrTimer.StartTimeout();
                            }
                        }
                    }
                    break;
                case CellDataLoaderStatus.SetRestartMode:
                    commandResult = e.Result.Data as CommandResult;
                    // Only an OK reply advances; any other result leaves the state unchanged.
                    if (commandResult != null && commandResult.Status == ResponseStatus.OK)
                    {
                        // On NEON_23 the serial number is read with the ID query chosen in Execute
                        // (XP0487 or XP0303).
                        if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.NEON_23)
                        {
                            this.loadDataIdCommand = CommandID.XP0142;
                        }
                        command.Execute(this.loadDataIdCommand);
                        this.activityResult.Status = CellDataLoaderStatus.SerieNumb;
                        this.activityResult.Flags = 8;
                        this.Update(ActivityEventState.Success);
                        this.snrTimer.StartTimeout();
                    }
                    return;
                case CellDataLoaderStatus.ClearEarom:
                    // If Task is paused, wait untill it finished
                    if (waitForUserChangeToServiceMode)
                    {
                        return;
                    }

                    // On the platforms handled below, a reply that is neither "I4" with OK nor
                    // SecurityViolation falls through to the restartTimerOccured check.
                    commandResult = e.Result.Data as CommandResult;
                    if (commandResult != null)
                    {
						//На DaVinci команда ES5040-Clear EAROM работает на ура! На всех остальных трубках минимум с первого раза получаем ES.
						if (DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci_48)
						{
							StartDaVinciConnect();
							return;
						}
                        //--------XP-----------
                        if (commandResult.RawData.StartsWith("I4") && commandResult.Status == ResponseStatus.OK)
                        {
                            restartTimerOccured = false;
                            restartTimer.StopTimeOut();
                            activityResult.Status = CellDataLoaderStatus.UnlockXP;
                            command.Execute(CommandID.XP0131);
                            return;
                        }
                        
                        if (commandResult.Status == ResponseStatus.SecurityViolation)
                        {
                            restartTimerOccured = false;
                            restartTimer.StopTimeOut();
                            activityResult.Status = CellDataLoaderStatus.UnlockXP;
                            command.Execute(CommandID.XP0131);
                            return;
                        }
                    }
                    // The wait expired. The listener is told with Flags 512 while the guard above
                    // blocks re-entry into this case; then the serial port may be reopened and
                    // cleaning starts with XP0013.
                    if (restartTimerOccured)
                    {
                        restartTimerOccured = false;
                        activityResult.Flags = 512;
                        waitForUserChangeToServiceMode = true;
                        this.Update(ActivityEventState.Success);
                        waitForUserChangeToServiceMode = false;
                        //Hotfix тен порт закрывать не нужно для всех платформ
                        if (InterfaceParamsManager.Instance.ActiveParams.SerialInterfaceMode == SerialInterfaceMode.TEN_PORT)
                        {
                            DeviceManager.Instance.CloseInterface();
                            DeviceManager.Instance.Interface.OpenConnection();
                        }
						if (DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci_48)
						{
							StartDaVinciConnect();
							return;
						}
						//--------XP-----------
						activityResult.Status = CellDataLoaderStatus.CleaningRS;
                        command.Execute(CommandID.XP0013);
                    }
                    break;
                case CellDataLoaderStatus.UnlockXP:
                    commandResult = e.Result.Data as CommandResult;
                    if (commandResult == null) return;
                    // On XP0131 OK, NEON_23 goes on to XP0200 and XP0192; every other platform
                    // starts writing lines at once.
                    if (commandResult.ID == (int)CommandID.XP0131)
                    {
                        if (commandResult.Status == ResponseStatus.OK)
                        {
                            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.NEON_23)
                            {
                                activityResult.Status = CellDataLoaderStatus.UnlockXM;
                                command.Execute(CommandID.XP0200);
                                return;
                            }
                            else
                            {
                                // Lines are sent straight to the interface rather than through
                                // ExecuteCommand, so their replies come back through
                                // StringReceivedHandler. The earlier space check makes IndexOf
                                // non-negative here.
                                activityResult.AnswerErrorCount = 0;
                                activityResult.Status = CellDataLoaderStatus.WriteTK;
                                if (mlstCommands.Count > 0)
                                {
                                    lastSentCommand = mlstCommands[0];
                                    mlstCommands.RemoveAt(0);
                                    DeviceManager.Instance.CurrentDevice.Interface.Send(lastSentCommand);
                                    activityResult.Flags = 64;
                                    Update(ActivityEventState.Success);
                                    index = lastSentCommand.IndexOf(' ');
                                    lastSentCommand = lastSentCommand.Substring(0, index);
                                }
                            }
                        }
                    }
                    else if (commandResult.Status == ResponseStatus.SecurityViolation)
                    {
                        restartTimer.StopTimeOut();
                        restartTimerOccured = false;
                        waitForUserChangeToServiceMode = true;
                        activityResult.Flags = 256;
                        Update(ActivityEventState.Success);
                        waitForUserChangeToServiceMode = false;
                        activityResult.Status = CellDataLoaderStatus.CleaningRS;
                        command.Execute(CommandID.XP0013);
                    }
                    break;
                case CellDataLoaderStatus.UnlockXM:
                    commandResult = e.Result.Data as CommandResult;
                    if (commandResult == null) return;
                    // Only an OK reply to XP0200 advances; other results are ignored.
                    if (commandResult.ID == (int)CommandID.XP0200 && commandResult.Status == ResponseStatus.OK)
                    {
                        activityResult.Status = CellDataLoaderStatus.UnlockXA;
                        command.Execute(CommandID.XP0192);
                    }
                    break;
                case CellDataLoaderStatus.UnlockXA:
                    commandResult = e.Result.Data as CommandResult;
                    if (commandResult == null) return;
                    if (commandResult.ID == (int)CommandID.XP0192)
                        if (commandResult.Status == ResponseStatus.OK || commandResult.Status == ResponseStatus.SecurityViolation)
                        {
                            activityResult.AnswerErrorCount = 0;
                            activityResult.Status = CellDataLoaderStatus.WriteTK;
                            if (mlstCommands.Count > 0)
                            {
                                lastSentCommand = mlstCommands[0];
                                mlstCommands.RemoveAt(0);
                                DeviceManager.Instance.CurrentDevice.Interface.Send(lastSentCommand);
                                activityResult.Flags = 64;
                                Update(ActivityEventState.Success);
                                index = lastSentCommand.IndexOf(' ');
                                lastSentCommand = lastSentCommand.Substring(0, index);
                            }
                        }
                    break;
                // Any update that arrives after XP0013, raw string or command result, moves on to
                // XP0131.
                case CellDataLoaderStatus.CleaningRS:
                    activityResult.Status = CellDataLoaderStatus.UnlockXP;
                    command.Execute(CommandID.XP0131);
                    return;
                case CellDataLoaderStatus.WriteTK:
					{
						commandResult = e.Result.Data as CommandResult;
						if (commandResult == null) return;
						string r = commandResult.RawData;
						// A security violation counts as one error and the next line is still
						// sent.
						if (commandResult.Status == ResponseStatus.SecurityViolation)
						{
							activityResult.AnswerErrorCount++;
						}
						else
						{
							// A reply that does not start with the last command token is ignored,
							// so no new line is sent. Only one line is ever waiting for a reply.
							if (r.StartsWith(lastSentCommand))
							{
								// The reply must carry at least a space and a status letter: for
								// "XP0222" the reply "XP0222 A" has length 8, which is at least 6
								// + 2, so its status is checked. OK and Error are not counted;
								// Unknown and a bare "XP0222" are counted.
								if (r.Length >= lastSentCommand.Length + 2)
								{
									if (commandResult.Status != ResponseStatus.OK && commandResult.Status != ResponseStatus.Error)
									{
										activityResult.AnswerErrorCount++;
									}
								}
								else
								{
									activityResult.AnswerErrorCount++;
								}
							}
							else
							{
								return;
							}
						}

						if (mlstCommands.Count > 0)
						{
							lastSentCommand = mlstCommands[0];
							mlstCommands.RemoveAt(0);

							DeviceManager.Instance.CurrentDevice.Interface.Send(lastSentCommand);
							activityResult.Flags = 64;
							Update(ActivityEventState.Success);
							index = lastSentCommand.IndexOf(' ');
							lastSentCommand = lastSentCommand.Substring(0, index);
						}

						else
						{
                            //активность Ready
                            activityResult.Status = CellDataLoaderStatus.No;
							// Flags 1 reports the end of writing. With no errors the status is
							// changed right after this report.
							activityResult.Flags = 1;
							Update(ActivityEventState.Success);

							if (activityResult.AnswerErrorCount == 0)
							{
								// XP0164 is sent and a 2000 ms retry timer is created. On
								// DaVinci_48 a reconnect runs instead of starting the timer, and
								// it resumes from RestartAfterWriteTK.
								activityResult.Status = CellDataLoaderStatus.RestartAfterWriteTK;
								command.Execute(CommandID.XP0164);
								
								restart = Timeout.CreateTimeout(2000L);
								restart.TimeoutHandler += new TimeoutEventHandler(restart_TimeoutHandler);
								if (DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci_48)
								{
									StartDaVinciConnect();
									return;
								}
								restart.StartTimeout();
							}
							else
							{
								// Errors leave the status at No with Flags 128, and no restart is
								// sent.
								activityResult.Flags = 128;
								Update(ActivityEventState.Success);
							}
						}
						break;
					}
				case CellDataLoaderStatus.RestartAfterWriteTK:
					commandResult = e.Result.Data as CommandResult;
					if (commandResult != null)
					{
						// "I4" ends the activity with ResetDevice set. Any other result restarts
						// the 2000 ms wait, whose expiry sends XP0005 and brings its reply back
						// here.
						if (commandResult.RawData.StartsWith("I4"))
						{
							restart.StopTimeOut();
							activityResult.ResetDevice = true;
							Update(ActivityEventState.CompleteUpdating);
						}
						else
						{
							if (DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci_48)
							{
								StartDaVinciConnect();
								return;
							}
							restart.StartTimeout();
						}
					}
					else
                    {
						if (DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci_48)
						{
							StartDaVinciConnect();
							return;
						}
						restart.StartTimeout();
					}
					break;
            }
        }

        /// <summary>
        /// Reuses one ConnectToDaVinci instance. It ends the command so device results cannot reach
        /// Update during the reconnect, and saves the status so ConnectToDaVinci_Updated can
        /// resume. Update's switch has no case for the ConnectToDaVinci status, so stray updates
        /// are ignored meanwhile.
        /// </summary>
        private void StartDaVinciConnect()
        {
            if (connectToDaVinci == null)
            {
                connectToDaVinci = new ConnectToDaVinci();
                connectToDaVinci.Updated += ConnectToDaVinci_Updated;
            }
            if (command != null)
            {
                command.End();
                command = null;
            }
            lastStatusBeforeDaVinciReconnect = activityResult.Status;
            activityResult.Status = CellDataLoaderStatus.ConnectToDaVinci;
            connectToDaVinci.Execute();
        }

        /// <summary>
        /// Each expiry re-sends XP0005 in RestartAfterWriteTK, whose case then checks for "I4".
        /// </summary>
        private void restart_TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            activityResult.Status = CellDataLoaderStatus.RestartAfterWriteTK;
            command.Execute(CommandID.XP0005);
        }

        /// <summary>
        /// Drops XP0222, XP0228, XP0242 and XP0248 lines with parameter 0–11 and XP0238 lines with
        /// parameter 0–13. XP0255 lines are rewritten as XP0238 with a renumbered parameter, and
        /// then all XP0238 lines are sorted into one block. ushort.Parse throws FormatException on
        /// a non-numeric parameter and OverflowException on a value above 65535.
        /// </summary>
        private List<string> ModifyCellData(List<string> commands)
        {
            List<string> resultList = new List<string>();
            string command = string.Empty;
            int xp0238Index = 0;
            int skipedTrimmsCount = 0;
            foreach (string cell in commands)
            {
                ushort param = 0;
                string[] secondArgument = new string[0];
                if (cell.StartsWith("XP0222") || cell.StartsWith("XP0228") || cell.StartsWith("XP0238") || cell.StartsWith("XP0242") || cell.StartsWith("XP0248") || cell.StartsWith("XP0255"))
                {
                    secondArgument = cell.Split(' ');
                    param = ushort.Parse(secondArgument[1]);
                }

                if ((cell.StartsWith("XP0222") && (param >= 0 && param <= 11)))
                {
                    skipedTrimmsCount++;
                    continue;
                }
                else if (cell.StartsWith("XP0228") && (param >= 0 && param <= 11))
                {
                    skipedTrimmsCount++;
                    continue;
                }
                else if (cell.StartsWith("XP0238") && (param >= 0 && param <= 13))
                {
                    skipedTrimmsCount++;
                    continue;
                }
                else if (cell.StartsWith("XP0242") && (param >= 0 && param <= 11))
                {
                    skipedTrimmsCount++;
                    continue;
                }
                else if (cell.StartsWith("XP0248") && (param >= 0 && param <= 11))
                {
                    skipedTrimmsCount++;
                    continue;
                }
                else if (cell.StartsWith("XP0255"))
                {
                    if (cell.StartsWith("XP0255 0"))
                    {
                        // This estimates where the XP0238 block begins in the result list. The
                        // position in the input is reduced by the trim lines skipped before it.
                        // Example: "XP0255 0" at input index 10, after 4 skipped trims, gives
                        // index 6.
                        xp0238Index = commands.IndexOf(cell);
                        xp0238Index -= skipedTrimmsCount;
                    }

                    // XP0255 parameters 1 and 15–20 are dropped, and values above 20 are dropped
                    // through the default case.
                    if (param == 1 || (param >= 15 && param <= 20))
                    {
                        continue;
                    }
                    // Renumbering examples: "XP0255 0 v" becomes "XP0238 0 v", "XP0255 3 v"
                    // becomes "XP0238 2 v", "XP0255 6 v" becomes "XP0238 8 v", and "XP0255 9 v"
                    // becomes "XP0238 5 v".
                    switch (param)
                    {
                        case 0:
                            command = string.Format("XP0238 {0} {1}", param, secondArgument[2]);
                            break;

                        case 2:
                        case 3:
                        case 4:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            command = string.Format("XP0238 {0} {1}", param - 1,  secondArgument[2]);
                            break;

                        case 5:
                        case 6:
                        case 7:
                            command = string.Format("XP0238 {0} {1}", param + 2, secondArgument[2]);
                            break;

                        case 8:
                        case 9:
                        case 10:
                            command = string.Format("XP0238 {0} {1}", param - 4, secondArgument[2]);
                            break;
                        default:
                            continue;
                    }
                }
                else
                {
                    command = cell;
                }
                resultList.Add(command);
            }
            // Sorting xp0238 from low index to higher
            List<string> xp0238commands = new List<string>();
            // The estimate from the XP0255 0 line is replaced by the position of the first XP0238
            // in the result list whenever one exists.
            for (int j = 0; j <= resultList.Count - 1; j++)
            {
                if (resultList[j].StartsWith("XP0238"))
                {
                    if (xp0238commands.Count == 0)
                        xp0238Index = j;
                    xp0238commands.Add(resultList[j]);
                }
            }

            // All XP0238 lines are cut out wherever they sit. They are then put back sorted at
            // the place of the first one.
            resultList.RemoveAll(s => s.StartsWith("XP0238"));

            // Bubble sort on the numeric second token. Swaps happen only on greater, so equal
            // parameters keep their order: parameters 7, 0 and 2 end up as 0, 2 and 7.
            for (int i = 0; i <= xp0238commands.Count - 2; i++)
            {
                for (int j = 0; j <= xp0238commands.Count - 2; j++)
                {
                    string[] arrayCommands = xp0238commands[j].Split(' ');
                    string[] arrayCommandsInAnotherEl = xp0238commands[j + 1].Split(' ');
                    if (ushort.Parse(arrayCommands[1]) > uint.Parse(arrayCommandsInAnotherEl[1]))
                    {
                        string tmp = xp0238commands[j + 1];
                        xp0238commands[j + 1] = xp0238commands[j];
                        xp0238commands[j] = tmp;
                    }
                }
            }
            // No XP0238 line comes before the first one, so after removal its index is at most the
            // list count and the insert is in range.
            resultList.InsertRange(xp0238Index, xp0238commands);
            return resultList;
        }

        /// <summary>
        /// Routes ExecuteCommand updates into the same state machine as raw strings.
        /// </summary>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            this.Update(sender, e);
        }

        /// <summary>
        /// Производит сортировку команд в соответствии с SF команд
        /// </summary>
        private void SortCommandList()
        {
            int i, c;
            List<int> lstCommandIndexes = null;
            int iTemplete = 0;
            int temp = 0;
            bool replace = false;
            int moved = 0;

            c = this.mlstCommands.Count;

            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.SAMBA_7)
            {
                DataItem item = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CommandFindex);
                if (item.Status == DataItemState.OK)
                    lstCommandIndexes = (List<int>)item.Data;
            }

            if (lstCommandIndexes == null)
                return;

            // Sorting || every element compare by exchange is made only once 
            while (lstCommandIndexes[iTemplete] > 0)
            {
                moved = 0;
                // After a run of matching lines has been moved, the first non-matching line sets i
                // to -1 and ends the pass. Example for index 5: ["XP0200 a","XP0205 b","XP0205
                // c","XP0210 d"] becomes ["XP0200 a","XP0210 d","XP0205 b","XP0205 c"].
                for (i = 0; i != -1 && i < this.mlstCommands.Count; )
                {
                    int p = i;
                    string timestring = this.mlstCommands[p];
                    p++;
                    if (i == c) i = -1;
                    temp = timestring.IndexOf(' ');
                    timestring = timestring.Substring(0, temp);
                    if (timestring.StartsWith("XP02"))
                    {
                        // The last two characters of the command token give the index, e.g.
                        // "XP0205" gives 5.
                        timestring = timestring.Substring(timestring.Length - 2);
                        int commandIndex = -1;
                        if (Int32.TryParse(timestring, out commandIndex))
                        {
                            if (commandIndex == lstCommandIndexes[iTemplete])
                            {
                                // Items already moved to the end are not moved again.
                                if (i >= this.mlstCommands.Count - moved)
                                {
                                    replace = false;
                                    break;
                                }
                                timestring = this.mlstCommands[i];
                                this.mlstCommands.RemoveAt(i);
                                this.mlstCommands.Add(timestring);
                                moved++;
                                replace = true;
                                // i is not advanced because removal shifts the next line into
                                // position i.
                                continue;
                            }
                            else
                            {
                                if (replace)
                                {
                                    i = p = -1;
                                    replace = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (replace)
                        {
                            i = p = -1;
                            replace = false;
                        }

                    }
                    if (i == c) i = p = -1;
                    else i = p;
                }
                iTemplete++;
            }
        }

        /// <summary>
        /// On error the connection object is kept, Flags 2048 and the error data are reported, and
        /// the re-entry guard is left set. On success the loader resumes at cleaning after
        /// ClearEarom, or at the restart wait after RestartAfterWriteTK. Any other state just drops
        /// the connection.
        /// </summary>
        private void ConnectToDaVinci_Updated(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Error)
            {
                activityResult.Data = e.Result.Data;
                activityResult.Flags = 2048;
                waitForUserChangeToServiceMode = true;
                this.Update(ActivityEventState.Success);
                return;
            }
            connectToDaVinci.End();
            connectToDaVinci = null;
            if (e.Result.State == ActivityEventState.CompleteUpdating)
            {
                // StartDaVinciConnect set command to null, so a new one is made and subscribed
                // before it is used.
                if (command == null)
                {
                    command = new ExecuteCommand();
                    command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
                }
                if (lastStatusBeforeDaVinciReconnect == CellDataLoaderStatus.ClearEarom)
                {
                    activityResult.Status = CellDataLoaderStatus.CleaningRS;
                    command.Execute(CommandID.XP0013);
                }
                else if (lastStatusBeforeDaVinciReconnect == CellDataLoaderStatus.RestartAfterWriteTK)
                {
                    activityResult.Status = CellDataLoaderStatus.RestartAfterWriteTK;
                    restart.StartTimeout();
                }
            }
        }


        #region XmlParse

        private void ExtractXMLcommands(string Xmlstring, string xmlfilename, ref List<string> strList)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps any DTD or external entity in the file from being fetched.
            xmlDoc.XmlResolver = null;
            try
            {
                // Malformed XML returns with no lines added, which Update then reports as
                // EmptyCells.
                xmlDoc.LoadXml(Xmlstring);
            }
            catch (XmlException)
            {
                return;
            }
            XmlNodeList nodeList = null;
            string namefromfile = Path.GetFileNameWithoutExtension(xmlfilename);

            // Only -LoadCell- and -AnalogPCBAC- names use the configuration layout; other names,
            // or a layout that matches no nodes, fall back to the plain parameters text.
            if (namefromfile.Contains("-LoadCell-") || namefromfile.Contains("-AnalogPCBAC-"))
            {
                nodeList = xmlDoc.SelectNodes("file/parameters/configuration");
            }

            if (nodeList != null && nodeList.Count != 0)
            {
                // Going by node-list. Node Element is "configuration" node
                foreach (XmlNode nodeXml in nodeList)
                {
                    // Each value under a configuration node becomes one line, e.g. command
                    // "XP0222" with value "1 5" gives "XP0222 1 5". A node without a command
                    // attribute throws NullReferenceException, which Update reports as
                    // ReadFileError.
                    string command = nodeXml.Attributes["command"].Value;
                    XmlNodeList valueNodes = nodeXml.SelectNodes("values/value");

                    // Going by value-nodes-list
                    foreach (XmlNode value in valueNodes)
                    {
                        // Загружаем все строки из файла pathName кроме блокировок
                        if (!(command.StartsWith("XP0304") || command.StartsWith("XP1700") || command.StartsWith("XM2017")))
                            strList.Add(command + " " + value.InnerText);
                    }
                }
            }
            else
            {
                XmlNode xmlNode = xmlDoc.SelectSingleNode("file/parameters");
                if (xmlNode != null)
                {
                   // Rows are split only on CRLF, so text with bare LF line ends stays one row and
                   // fails the later space check only if it has no space.
                   string[] rowArray = xmlNode.InnerText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string row in rowArray)
                    {
                        if (!(row.StartsWith("XP0304") || row.StartsWith("XP1700") || row.StartsWith("XM2017")))
                            mlstCommands.Add(row);
                    }
                }
            }
        }
#endregion
    }
}
