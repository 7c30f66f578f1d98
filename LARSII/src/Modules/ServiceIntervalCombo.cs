/*
 * Hosts up to four service sub-modules (NextServiceDate, LastServiceDate, ServiceInterval,
 * ServiceIcon) on one page and lets the user run one of them at a time. On load it sends a type
 * query to the device. An OK reply yields a type code that a fixed table in Initialize maps to a
 * set of panels; an error reply starts a probe chain whose results decide the panels instead.
 * Initialize builds each chosen module around one shared ServiceIntervalData, places its group in
 * the next grid slot and records it in activemodules and checkEditList, which stay in the same
 * order. Ticking a group's check box starts its module and ends and disables the others.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;
    using PRIRONOR.DevicePackage;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.Kernel;

    public partial class ServiceIntervalCombo : LarsModuleBase
    {
        /// <summary>
        /// Set by Initialize, either from the type table or from the probe results; each true flag
        /// makes Initialize build and show one group.
        /// </summary>
        private bool nextdate;
        private bool lastdate;
        private bool workhours;
        private bool showicon;
        /// <summary>
        /// Set only by the default branch of the type table; it makes Initialize show all four
        /// groups.
        /// </summary>
        private bool undefined;
        /// <summary>
        /// Modules built so far, in display order; EndOtherModules and StartSelectedModule walk
        /// this list.
        /// </summary>
        private List<LarsModuleBase> activemodules = new List<LarsModuleBase>();
        /// <summary>
        /// One data object passed to every module, so all four work on the same
        /// ServiceIntervalData.
        /// </summary>
        private ServiceIntervalData data = new ServiceIntervalData();
        private object lastControl = null;
        private LarsModuleBase nextservicedatemodule = null;
        private LarsModuleBase lastservicedatemodule = null;
        private LarsModuleBase serviceintervalmodule = null;
        private LarsModuleBase serviceiconlarsmodule = null;
        /// <summary>
        /// Kept in a field because Command_Updated reuses it for each probe query and Close may
        /// still need to end it.
        /// </summary>
        private ExecuteCommand command;
        /// <summary>
        /// Check boxes of the displayed groups only, added in step with activemodules;
        /// DisableOtherControls and the check handler loop over it.
        /// </summary>
        private List<CheckEdit> checkEditList = new List<CheckEdit>();
        private String deviceType = string.Empty;
        /// <summary>
        /// Current step of the probe chain; Command_Updated reads it to decide which reply just
        /// arrived and which query comes next.
        /// </summary>
        private InternalState Status;
        /// <summary>
        /// Results of the probe chain, set only on an OK reply to the matching query; Initialize
        /// reads them only when deviceType is empty.
        /// </summary>
        private Boolean AvailableLastDate;
        private Boolean AvailableNextDate;
        private Boolean AvailableWorkhours;
        private Boolean AvailableShowIcon;

        /// <summary>
        /// Index of the next free slot for GetLocation; each Display method takes the current value
        /// and increments it.
        /// </summary>
        private int counter = 0;

        /// <summary>
        /// The constructor builds no modules, because the device type is not yet known.
        /// </summary>
        public ServiceIntervalCombo(params object[] args)
        {
            InitializeComponent();
            // All four groups start hidden; Initialize shows only those that apply to the device.
            groupLastServiceDate.Visible = false;
            groupNextServiceDate.Visible = false;
            groupWorkingHours.Visible = false;
            groupServiceIcon.Visible = false;
            // The Start button is hidden and Close takes its place at the top of the command
            // panel.
            buttonStart.Visible = false;
            CancelButton = buttonCancel;
            buttonCancel.Location = buttonStart.Location;
        }

        #region Public methods

        /// <summary>
        /// Chooses which modules to show and builds them; it runs once the type query or the probe
        /// chain has finished.
        /// </summary>
        public override bool Initialize()
        {
            // Command_Updated calls this from the command's reply, so the call is moved to the UI
            // thread before any control is created.
            if (InvokeRequired)
                return (bool)Invoke(new delInitialize(Initialize));

            // Resetting to 0 makes the first group built take slot 0 at the top left.
            counter = 0;

            if (deviceType.Length > 0)
            {
                // The listed type codes fall into three sets: next date only; next and last date;
                // or all four functions. Any other code sets undefined.
                switch (deviceType)
                {
                    case "AB.T00":
                    case "AV.H00":
                    case "CU.000":
                    case "CU.100":
                    case "HB.T00":
                    case "KP.000":
                    case "MP.500":
                    case "PB.H00":
                    case "PB.H01":
                    case "PB.T00":
                    case "PL.H00":
                    case "PL.R00":
                    case "PL.R01":
                    case "QU.000":
                    case "WK.T00":
                    case "WM.T00":
                    case "WS.000":
                        {
                            nextdate = true;
                            break;
                        }

                    case "AT.T00":
                    case "CB.H00":
                    case "DA.000":
                    case "DP.000":
                    case "BF.000":
                    case "FF.000":
                    case "FB.000":
                    case "LO.000":
                    case "LO.001":
                    case "LO.003":
                    case "LO.004":
                    case "MA.000":
                    case "MA.001":
                    case "MA.002":
                    case "MA.003":
                    case "MC.000":
                    case "MC.001":
                    case "MP.600":
                    case "DV.000":
                    case "DV.100":
                    case "DV.101":
                    case "DV.102":
                    case "DV.200":
                    case "DV.201":
                    case "DV.202":
                        {
                            nextdate = true;
                            lastdate = true;
                            break;
                        }

                    case "MP.000":
                    case "MP.001":
                    case "MP.002":
                    case "MP.003":
                    case "MP.004":
                    case "MP.300":
                    case "MP.301":
                    case "MP.302":
                    case "MP.303":
                    case "MP.400":
                    case "MP.401":
                    case "MP.402":
                        {
                            nextdate = true;
                            lastdate = true;
                            workhours = true;
                            showicon = true;
                            break;
                        }

                    default:
                        {
                            undefined = true;
                            break;
                        }
                }
            }
            else
            {
                // No type code was read, so the panels follow what the probe chain found the
                // device to answer.
                nextdate = AvailableNextDate;
                lastdate = AvailableLastDate;
                workhours = AvailableWorkhours;
                showicon = AvailableShowIcon;
            }

            // Panels are built only if the base initialization succeeds; otherwise nothing is
            // shown and false is returned.
            if (base.Initialize())
            {
                // Call order fixes the slots: for a code in the second set, next date takes slot 0
                // at (6, 11) and last date takes slot 1 at (6, 317).
                if (nextdate)
                    DisplayNextDateModule();
                if (lastdate)
                    DisplayLastDateModule();
                if (workhours)
                    DisplayWorkingHoursModule();
                if (showicon)
                    DisplayshowIconModule();

                //Anzeige für den Undefinierten Zustand
                if (undefined)
                {
                    // An unknown code leaves the four flags unset by the table, so all four groups
                    // are built here in slots 0 to 3.
                    DisplayNextDateModule();
                    DisplayLastDateModule();
                    DisplayWorkingHoursModule();
                    DisplayshowIconModule();
                }
                return true;
            }
            return false;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Builds the last-date module, puts it into its group's inner panel and registers the
        /// module and its check box in the two lists.
        /// </summary>
        private void DisplayLastDateModule()
        {
            bool bUpdateService = false;
            bool bUseCatchWeight = true;

            // The module is created with updating off and catch weight on, and it shares the
            // page's data object.
            lastservicedatemodule = new LastServiceDate(bUpdateService, bUseCatchWeight, data);
            groupLastServiceDate.Controls["panelLastServiceDate"].Controls.Add(lastservicedatemodule);
            activemodules.Add(lastservicedatemodule);
            checkEditList.Add(checkStartLastServiceDate);
            // The post-increment gives this group the current slot and moves counter on for the
            // next group.
            groupLastServiceDate.Location = GetLocation(counter++);
            groupLastServiceDate.Visible = true;
        }

        /// <summary>
        /// Same steps as DisplayLastDateModule, for the next-date module and its group.
        /// </summary>
        private void DisplayNextDateModule()
        {
            bool bUpdateService = false;
            bool bUseCatchWeight = true;

            nextservicedatemodule = new NextServiceDate(bUpdateService, bUseCatchWeight, data);
            groupNextServiceDate.Controls["panelNextServiceDate"].Controls.Add(nextservicedatemodule);
            activemodules.Add(nextservicedatemodule);
            checkEditList.Add(checkStartNextServiceDate);
            groupNextServiceDate.Location = GetLocation(counter++);
            groupNextServiceDate.Visible = true;
        }

        /// <summary>
        /// Builds the working-hours module; its constructor takes only the catch-weight flag and
        /// the shared data.
        /// </summary>
        private void DisplayWorkingHoursModule()
        {
            bool bUseCatchWeight = true;

            serviceintervalmodule = new ServiceInterval(bUseCatchWeight, data);
            groupWorkingHours.Controls["panelServiceInterval"].Controls.Add(serviceintervalmodule);
            activemodules.Add(serviceintervalmodule);
            checkEditList.Add(checkStartWorkingHours);
            groupWorkingHours.Location = GetLocation(counter++);
            groupWorkingHours.Visible = true;
        }

        /// <summary>
        /// Builds the icon module the same way and registers its check box last in checkEditList
        /// when all four are shown.
        /// </summary>
        private void DisplayshowIconModule()
        {
            bool bUseCatchWeight = true;

            serviceiconlarsmodule = new ServiceIcon(bUseCatchWeight, data);
            groupServiceIcon.Controls["panelServiceIcon"].Controls.Add(serviceiconlarsmodule);
            activemodules.Add(serviceiconlarsmodule);
            checkEditList.Add(checkStartShowIcon);
            groupServiceIcon.Location = GetLocation(counter++);
            groupServiceIcon.Visible = true;
        }

        /// <summary>
        /// Maps a slot index to a fixed position: 0 and 1 are the top and bottom of the left column
        /// at x 6, 2 and 3 the top and bottom of the right column at x 612.
        /// </summary>
        Point GetLocation(int counter)
        {
            switch (counter)
            {
                case 0:
                    {
                        return new Point(6, 11);
                    }

                case 1:
                    {
                        return new Point(6, 317);
                    }

                case 2:
                    {
                        return new Point(612, 11);
                    }

                case 3:
                    {
                        return new Point(612, 317);
                    }
                default:
                    {
                        //Never Happens
                        return new Point(0, 0);
                    }
            }
        }

        /// <summary>
        /// Wired to the control's Load event; the device query starts here, so the panels appear
        /// only after the device replies.
        /// </summary>
        private void ServiceInterval_Load(object sender, EventArgs e)
        {
            GetBalanceType();
        }

        /// <summary>
        /// Subscribes before executing so that the reply to the type query reaches Command_Updated.
        /// </summary>
        private void GetBalanceType()
        {
            command = new ExecuteCommand();
            command.Updated += Command_Updated;
            command.Execute(CommandID.SelectDBQuery, null);
        }

        /// <summary>
        /// Replies whose Result.Data is not a CommandResult are ignored.
        /// </summary>
        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
            PRIRONOR.DevicePackage.Kernel.CommandResult commandresult = e.Result.Data as PRIRONOR.DevicePackage.Kernel.CommandResult;
            if (commandresult != null)
            {
                switch (commandresult.Status)
                {
                    // An error to the type query starts a probe chain: last date, next date, work
                    // interval, show icon. Each probe advances on OK or Error alike; only OK marks
                    // its function available. After the show-icon reply, Initialize runs with
                    // deviceType still empty, so the Available flags decide which panels appear.
                    // A balance refuses a query it doesn't know with ES (SyntaxError) or L (LogicalError).
                    case PRIRONOR.DevicePackage.Kernel.ResponseStatus.Error:
                    case PRIRONOR.DevicePackage.Kernel.ResponseStatus.SyntaxError:
                    case PRIRONOR.DevicePackage.Kernel.ResponseStatus.LogicalError:
                        {
                            //Wir testen auf bestimmte Available Skalenfunktionen
                            if (Status == InternalState.Undefined)
                            {
                                // The first error means the type query failed, so probing starts
                                // with the last-date query.
                                Status = InternalState.testLastDate;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetLastServiceDate, null);
                            }
                            else if (Status == InternalState.testLastDate)
                            {
                                Status = InternalState.testNextDate;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetNextServiceDate, null);
                            }
                            else if (Status == InternalState.testNextDate)
                            {
                                Status = InternalState.testWorkHours;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetWorkInterval, null);
                            }
                            else if (Status == InternalState.testWorkHours)
                            {
                                Status = InternalState.testShowIcon;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetShowIcon, null);
                            }
                            else if (Status == InternalState.testShowIcon)
                            {
                                // The icon probe was the last one, so the panels are built from
                                // the Available flags and the command is torn down.
                                Initialize();
                                data.SetReadOnlyMode = false;
                                // Called with no selection, this disables every displayed panel
                                // and clears every check box, so no module runs until the user
                                // picks one.
                                DisableOtherControls();
                                // Unsubscribing before End keeps further replies out of this
                                // handler; setting the field to null tells Close there is nothing
                                // left to end.
                                command.Updated -= Command_Updated;
                                command.End();
                                command = null;
                            }
                        }
                        break;
                    case PRIRONOR.DevicePackage.Kernel.ResponseStatus.OK:
                        {
                            // While Status is Undefined, an OK reply answers the type query
                            // itself, and no probing is needed.
                            if (Status == InternalState.Undefined)
                            {
                                // The type code is the text between the first and second double
                                // quote: for a reply of a "XY.000" b, the split gives ["a ",
                                // "XY.000", " b"] and element 1 is XY.000.
                                String[] strXmlParser = commandresult.RawData.Split('"');
                                deviceType = strXmlParser[1];

                                Initialize();
                                data.SetReadOnlyMode = false;
                                DisableOtherControls();
                                command.Updated -= Command_Updated;
                                command.End();
                                command = null;
                            }
                            else if (Status == InternalState.testLastDate)
                            {
                                // The device answered the last-date query, so that function is
                                // marked available before the next probe is sent.
                                AvailableLastDate = true;
                                Status = InternalState.testNextDate;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetNextServiceDate, null);
                            }
                            else if (Status == InternalState.testNextDate)
                            {
                                AvailableNextDate = true;
                                Status = InternalState.testWorkHours;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetWorkInterval, null);
                            }
                            else if (Status == InternalState.testWorkHours)
                            {
                                AvailableWorkhours = true;
                                Status = InternalState.testShowIcon;
                                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.GetShowIcon, null);
                            }
                            else if (Status == InternalState.testShowIcon)
                            {
                                // The last probe succeeded; setup then finishes exactly as in the
                                // error branch.
                                AvailableShowIcon = true;
                                Initialize();
                                data.SetReadOnlyMode = false;
                                DisableOtherControls();
                                command.Updated -= Command_Updated;
                                command.End();
                                command = null;
                            }
                        }
                        break;
                    // Any other status sends no further query, so the chain stops at its current
                    // step.
                    default:
                        break;
                }
            }
        }

        #endregion Private methods

        #region Protected methods

        /// <summary>
        /// Service notifications are accepted without any handling here.
        /// </summary>
        protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Captions come from the language resources under the buttonLoad and buttonClose keys.
        /// </summary>
        protected override void TranslateControls()
        {
            buttonStart.Text = LanguageHelper.GetCaption("buttonLoad");
            buttonCancel.Text = LanguageHelper.GetCaption("buttonClose");
        }

        /// <summary>
        /// If the user closes the page while the query or probe chain is still running, the command
        /// is ended here.
        /// </summary>
        public override void Close(ModuleCloseMethod method)
        {
            if (command != null)
            {
                command.Updated -= Command_Updated;
                command.End();
                command = null;
            }
            // With no selection, every active module's function is ended before the base class
            // closes the control.
            EndOtherModules();
            base.Close(method);
        }

        #endregion Protected methods

        /// <summary>
        /// Used by Initialize to re-invoke itself on the UI thread.
        /// </summary>
        private delegate bool delInitialize();

        /// <summary>
        /// Starts the module whose check box was ticked and stops the others, or stops all of them
        /// when a box is cleared.
        /// </summary>
        private void CheckStartModule_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CheckEdit item = sender as CheckEdit;
            LarsModuleBase moduleToTest = null;

            //Alle unbeteiligten checkhandler weghängen um eventüllen enableloop zu vermeiden.
            foreach (CheckEdit c in checkEditList)
                if (c.Name != item.Name)
                    c.CheckedChanged -= new EventHandler(this.CheckStartModule_CheckedChanged);

            //Wenn geschlossen:
            if (!item.Checked)
            {
                //Hier werden alle Anderen Module beendet
                EndOtherModules();
                //Bedienelemente freischalten
                DisableOtherControls();
                // Each check box has had its handler removed once, either before the branch or
                // here, so the loop below leaves each with one subscription.
                item.CheckedChanged -= new EventHandler(CheckStartModule_CheckedChanged);
                foreach (CheckEdit c in checkEditList)
                    c.CheckedChanged += new EventHandler(this.CheckStartModule_CheckedChanged);
                Cursor.Current = Cursors.Default;
                return;
            }

            //Wir prüfen welcher Ausgewählt worden ist
            if (item.Name == "checkStartLastServiceDate")
                moduleToTest = lastservicedatemodule;
            else if (item.Name == "checkStartNextServiceDate")
                moduleToTest = nextservicedatemodule;
            else if (item.Name == "checkStartShowIcon")
                moduleToTest = serviceiconlarsmodule;
            else if (item.Name == "checkStartWorkingHours")
                moduleToTest = serviceintervalmodule;

            //Hier werden alle Anderen Module beendet
            EndOtherModules(moduleToTest);
            //Bedienelemente freischalten
            DisableOtherControls(item);
            //Wenn alle Vorher beendet sind nun das Ausgewählte starten.
            StartSelectedModule(moduleToTest);
            // Removing the sender's own handler before the loop keeps it from being attached
            // twice.
            item.CheckedChanged -= new EventHandler(CheckStartModule_CheckedChanged);
            foreach (CheckEdit c in checkEditList)
                c.CheckedChanged += new EventHandler(this.CheckStartModule_CheckedChanged);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Ends every active module, because no module reference equals null.
        /// </summary>
        private void EndOtherModules()
        {
            EndOtherModules(null);
        }

        /// <summary>
        /// Calls EndFunction on every active module except the selected one, comparing by
        /// reference.
        /// </summary>
        private void EndOtherModules(LarsModuleBase selected)
        {
            foreach (LarsModuleBase item in activemodules)
            {
                IServiceIntervalFunction function = item as IServiceIntervalFunction;
                // Writes each module's Name to the console as it is visited.
                System.Console.Write(item.Name);
                if (item != selected)
                    function.EndFunction();
            }
        }

        /// <summary>
        /// Used by the parameterless DisableOtherControls to run itself on the UI thread.
        /// </summary>
        private delegate void delDisableOtherControls();

        /// <summary>
        /// Command_Updated calls this from the command's reply, so the work is moved to the UI
        /// thread first.
        /// </summary>
        private void DisableOtherControls()
        {
            if (InvokeRequired)
            {
                Invoke(new delDisableOtherControls(DisableOtherControls));
                return;
            }
            // With no selection, every listed panel is disabled and every check box is cleared.
            DisableOtherControls(null);
        }

        /// <summary>
        /// Matches check boxes by Name: the selected one's panel is enabled and its box left as is;
        /// every other panel is disabled and its box cleared.
        /// </summary>
        private void DisableOtherControls(CheckEdit selected)
        {
            foreach (CheckEdit item in checkEditList)
            {
                if (selected != null && item.Name == selected.Name)
                {
                    if (item.Name == "checkStartLastServiceDate")
                    {
                        panelLastServiceDate.Enabled = true;
                    }
                    else if (item.Name == "checkStartNextServiceDate")
                    {
                        panelNextServiceDate.Enabled = true;
                    }

                    else if (item.Name == "checkStartShowIcon")
                    {
                        panelServiceIcon.Enabled = true;
                    }
                    else if (item.Name == "checkStartWorkingHours")
                    {
                        panelServiceInterval.Enabled = true;
                    }
                }
                else
                {
                    if (item.Name == "checkStartLastServiceDate")
                    {
                        panelLastServiceDate.Enabled = false;
                    }
                    else if (item.Name == "checkStartNextServiceDate")
                    {
                        panelNextServiceDate.Enabled = false;
                    }

                    else if (item.Name == "checkStartShowIcon")
                    {
                        panelServiceIcon.Enabled = false;
                    }
                    else if (item.Name == "checkStartWorkingHours")
                    {
                        panelServiceInterval.Enabled = false;
                    }

                    //checkbox
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Calls StartFunction only on the module that matches the selection by reference; a null
        /// selection starts none.
        /// </summary>
        private void StartSelectedModule(LarsModuleBase selected)
        {
            foreach (LarsModuleBase item in activemodules)
            {
                IServiceIntervalFunction function = item as IServiceIntervalFunction;
                if (item == selected)
                    function.StartFunction();
            }
        }
    }
}
