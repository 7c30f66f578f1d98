/*
 * Lets the user edit lines of cell data in a memo, open and save them as text files, read them
 * from the device and send them back. On load it subscribes to service notifications and starts
 * the TaurusStickerController service, which becomes the Activity. The Read and Load buttons pass
 * a command to Activity.Execute and lock the editing controls while it runs. OnServiceNotification
 * then fills the memo with received lines, drives the progress bar and unlocks the controls when a
 * completed read or an error arrives. A completed read is also stored in the service report, and a
 * completed load closes the module.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Properties;

namespace LARSII.Modules
{
	public class TaurusStickerModule : LarsModuleBase
	{
		/// <summary>
		/// Has a separator at both ends, for example "\Data\CellData\" on Windows, and is added by
		/// plain string concatenation to LarsApplication.DataFolderRoot, both for the dialog's
		/// start folder and for resolving bare file names.
		/// </summary>
		private string localDownloadPath = Path.DirectorySeparatorChar + Path.Combine("Data", "CellData") + Path.DirectorySeparatorChar;

		/// <summary>
		/// Path of the last open or save; a relative name has already been resolved under the data
		/// folder.
		/// </summary>
		private string pathName;
		/// <summary>
		/// Set on every Completed notification and written to the service report by
		/// UpdateServiceReportItem.
		/// </summary>
		private DateTime EndDateTime;
		private IContainer components;
		private PanelControl panelCommands;
		private SimpleButton buttonLoad;
		private SimpleButton buttonCancel;
		private GroupControl groupControl1;
		private MemoEdit memoEdit2;
		private MemoEdit cellDataData;
		private GroupControl cellDataGroupCtrl;
		private SimpleButton browseButton;
		private ButtonEdit mChangeFile;
		private SimpleButton cellDataSaveButton;
		private SimpleButton cellDataOpenButton;
		private SimpleButton readButton;
		private ProgressBar progressBar1;

		public TaurusStickerModule()
		{
			InitializeComponent();
		}

		private void ReadButton_Click(object sender, EventArgs e)
		{
			// The controls are locked only if Execute accepts the command. They are unlocked again
			// by OnServiceNotification on a completed read that carries a sticker, or on an Error.
			if (Activity.Execute(DevicePackageFunction.Read))
			{
				buttonLoad.Enabled = false;
				cellDataData.Enabled = false;
				cellDataOpenButton.Enabled = false;
				cellDataSaveButton.Enabled = false;
				readButton.Enabled = false;
				browseButton.Enabled = false;
				mChangeFile.Enabled = false;
				this.Cursor = Cursors.WaitCursor;
				buttonCancel.Cursor = Cursors.AppStarting;
			}
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// Asks for confirmation only while the activity is not done. Choosing Cancel in the
			// warning keeps the module open.
			if (!Activity.Done && XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_CHANGESLOST"),
													  LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
			{
				return;
			}
			Close(ModuleCloseMethod.Cancel);
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			BrowseForCellDataFile();
		}

		private void BrowseForCellDataFile()
		{
			OpenFileDialog fDlg = new OpenFileDialog();
			fDlg.Filter = @"Balance Application file (*.txt)|*.txt;|All files (*.*)|*.*";
			fDlg.Title = "Open";
			// Existence is not checked, so a new file name can be chosen as a target for Save.
			fDlg.CheckFileExists = false;
			fDlg.InitialDirectory = LarsApplication.DataFolderRoot + localDownloadPath;
			if (fDlg.ShowDialog() == DialogResult.OK)
			{
				// Setting the text also raises ChangeFile_EditValueChanged, which sets the Open
				// and Save buttons from whether the path is empty.
				mChangeFile.Text = fDlg.FileName;
				if (mChangeFile.Text.Length > 0)
				{
					cellDataOpenButton.Enabled = true;
					cellDataSaveButton.Enabled = true;
				}
			}
		}

		private void TaurusStickerModule_Load(object sender, EventArgs e)
		{
			// Load stays disabled until memo text arrives, either from a file, from typing or from
			// the device.
			buttonLoad.Enabled = false;
			Initialize();
		}

		public override bool Initialize()
		{
			// The handler is attached before the service is started and its default Execute is
			// run. Open and Save start disabled while no file path is entered.
			LarsApplication.Instance.ServiceNotify += OnServiceNotification;
			Activity = LarsApplication.Instance.StartService(this, LarsServiceId.TaurusStickerController);

			Activity.Execute();
			if (mChangeFile.Text.Length == 0)
			{
				cellDataOpenButton.Enabled = false;
				cellDataSaveButton.Enabled = false;
			}
			return true;
		}

		protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			// Used only in the Completed and Error branches, which test its ActiveFunction to tell
			// a read from a load.
			TaurusStickerController controller = Activity as TaurusStickerController;
			int cnt = 0;
			TaurusSticker sticker = null;

			switch (e.Result.State)
			{
				case ActivityEventState.ReceivedData:
					sticker = e.Result.Data as TaurusSticker;
					if (sticker != null)
					{
						// Rebuilds the memo from the sticker, whose GetLine is 1-based, with each
						// line ending in CRLF.
						cellDataData.Text = string.Empty;
						for (cnt = 0; cnt < sticker.LineCount; cnt++)
						{
							cellDataData.Text += sticker.GetLine(cnt + 1) + "\r\n";
						}

						// Load is enabled only if the text is more than 10 characters; two lines
						// "12345" give 7 + 7 = 14 characters, which enables it.
						if (cellDataData.Text.Length > 10)
						{
							buttonLoad.Enabled = true;
						}
						else
						{
							buttonLoad.Enabled = false;
						}
					}
					// The 0 to 100 range is set again after each block of received data, because
					// InProgress reports percentages against this range.
					progressBar1.Maximum = 100;
					progressBar1.Minimum = 0;
					break;
				case ActivityEventState.InProgress:
					int[] data = (int[])e.Result.Data;
					// data[0] is the count done and data[1] is the total. Multiplying before
					// dividing keeps integer precision: 3 of 12 gives 300 / 12 = 25.
					progressBar1.Value = (data[0] * 100) / data[1];
					break;
				case ActivityEventState.Completed:
					EndDateTime = DateTime.Now;
					// A successful load shows a success message and closes the module with Ok.
					if (controller.ActiveFunction == DevicePackageFunction.Load || controller.ActiveFunction == DevicePackageFunction.LoadFormPlain)
					{
						XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_CELLDATASUCCESS"),
											LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
						Close(ModuleCloseMethod.Ok);
					}
					// For instance when reading the cell data from Balance the device sends a
					// completed state not associated with any prior operation, so we need to process it here
					if (controller.ActiveFunction == DevicePackageFunction.Read)
					{
						sticker = e.Result.Data as TaurusSticker;
						if (sticker != null)
						{
							// Stores the read lines, without line breaks, as a modified CellData
							// item in the service report. The memo shows the same lines joined
							// with CRLF.
							DataItem item = new DataItem();
							item.ID = DataID.CellData;
							item.Status = DataItemState.Modified;

							List<string> listResult = new List<string>();

							cellDataData.Text = string.Empty;
							for (cnt = 0; cnt < sticker.LineCount; cnt++)
							{
								listResult.Add(sticker.GetLine(cnt + 1));
								cellDataData.Text += sticker.GetLine(cnt + 1) + "\r\n";
							}

							item.Data = listResult; 
							ServiceReport.Instance.Update(item);

							cellDataData.Enabled = true;
							readButton.Enabled = true;

							// The bar is shown full while the modal message is open and is reset
							// to 0 after the user dismisses it.
							progressBar1.Value = progressBar1.Maximum;
							buttonLoad.Enabled = true;
							cellDataOpenButton.Enabled = true;
							cellDataSaveButton.Enabled = true;
							browseButton.Enabled = true;
							mChangeFile.Enabled = true;

							buttonCancel.Cursor = Cursors.Default;
							this.Cursor = Cursors.Default;
                            XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MSG_CELLDATAREAD"),
								LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);

							progressBar1.Value = 0;

							// Only the caption changes; a click still goes through
							// ButtonCancel_Click.
							buttonCancel.Text = LanguageHelper.GetCaption("buttonClose"); // "Close"
						}
					}

					break;
				case ActivityEventState.Error:
					if (controller.ActiveFunction == DevicePackageFunction.Load || controller.ActiveFunction == DevicePackageFunction.LoadFormPlain )
					{
						// Each error from a load leads to a message or a selection in the memo;
						// the controls are then unlocked below so the user can edit and retry.
						switch (e.Result.Error)
						{
							case DevicePackageError.StickerNotReady:
								XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MSG_ENTERSTICKERLINES"),
									LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								ActiveControl = cellDataData;
								break;
							case DevicePackageError.StickerErrInLine:
								XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MSG_ERRORINSTICKERLINES"),
									LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								ActiveControl = cellDataData;
								break;
							// Closes at once and returns, so the unlock block at the end of this
							// case is skipped.
							case DevicePackageError.CommunicationFailure:
								Close(ModuleCloseMethod.Cancel);
								return true;
							case DevicePackageError.NotReady:
								XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_NOTREADY"),
									LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							case DevicePackageError.CommandCancelled:
								// The codes -1 to -4 each show their own message; any other code
								// shows nothing.
								switch (e.Result.CustomError)
								{
									case -4:
										XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MSG_ERRORCELLPARAMLINE"),
											LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										break;
									case -3:
										XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_CELLPARERRORTYPE"),
											LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										break;
									case -2:
										XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_SERVICECASSETTE"),
											LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										break;
									case -1:
										XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_CELLPARERROR"),
											LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										break;
								}
								break;
							// CustomError is used here as the zero-based index of the line to
							// select. The start offset adds up each earlier line's length plus the
							// newline length. With lines "abc" and "de" and index 2, the start is
							// (3 + 2) + (2 + 2) = 9 on Windows.
							case DevicePackageError.StickerRetypeDone:
								int startIndex = 0, length = 0;

								UseWaitCursor = false;
								buttonLoad.Enabled = true;
								XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_RETYPESTICKERNUMBER"),
													LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

								for (cnt = 0; cnt < e.Result.CustomError; cnt++)
								{
									startIndex += (cellDataData.Lines[cnt].Length + Environment.NewLine.Length);
								}

								// When the index is past the last line, a CRLF is added while
								// there are fewer than 18 lines, and its last character is
								// selected. With 18 or more lines the length stays 0 and only the
								// caret is placed.
								if (cnt < cellDataData.Lines.Length)
								{
									length = cellDataData.Lines[cnt].Length;
								}
								else
								{
									if (cellDataData.Lines.Length < 18)
									{
										cellDataData.Text += "\r\n";
										length = 1;
										startIndex = cellDataData.Text.Length - 1;
									}
								}

								ActiveControl = cellDataData;
								cellDataData.Select(startIndex, length);
								break;
							default:
								XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("mSTUnknownErr"),
									LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
						}
					}
					else
					{
						// For instance when reading the cell data from Balance the device sends a
						// Ready/Error 
						switch (e.Result.Error)
						{
							// Only code -2 shows a message. The re-enabling block below then
							// restores the controls.
							case DevicePackageError.CommandCancelled:
								if (e.Result.CustomError == -2)
								{
									XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_SERVICECASSETTE"),
										LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								break;
						}
					}
					// Runs for every Error except CommunicationFailure, for both load and read,
					// and undoes the locking done by ReadButton_Click and ButtonLoad_Click.
					buttonLoad.Enabled = true;
					cellDataData.Enabled = true;
					cellDataOpenButton.Enabled = true;
					cellDataSaveButton.Enabled = true;
					readButton.Enabled = true;
					browseButton.Enabled = true;
					mChangeFile.Enabled = true;

					buttonCancel.Cursor = Cursors.Default;
					this.Cursor = Cursors.Default;
					break;
			}
			return true;
		}
        
		private void CellDataOpenButton_Click(object sender, EventArgs e)
		{
			pathName = mChangeFile.Text;
			// An empty root means a relative name. For example, "cells.txt" is combined with
			// DataFolderRoot followed by the CellData folder.
			string PathRoot = Path.GetPathRoot(pathName);

			if (pathName != string.Empty)
			{
				if (PathRoot == string.Empty)
				{
					pathName = Path.Combine(LarsApplication.DataFolderRoot + localDownloadPath, pathName);
				}

				try
				{
					StreamReader sr = new StreamReader(pathName);
					int cnt = 0;
					cellDataData.Text = string.Empty;

					// Blank lines in the file are dropped, so the memo holds only the lines with
					// content.
					while (sr.Peek() >= 0)
					{
						string line = sr.ReadLine();
						if (line != string.Empty)
						{
							cellDataData.Text += (line + "\r\n");
							cnt++;
						}
					}
					sr.Close();
					// Load is only turned on here, never off; the memo's EditValueChanged handler
					// also sets it from the new text.
					if (cellDataData.Text.Length > 10)
					{
						buttonLoad.Enabled = true;
					}
				}
				catch
				{
					XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_FILECANNOTOPEN"),
										LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_FILECANNOTOPEN"),
									LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void CellDataSaveButton_Click(object sender, EventArgs e)
		{
			pathName = mChangeFile.Text;
			if (pathName != string.Empty)
			{
				string pathRoot = Path.GetPathRoot(pathName);
				if (pathRoot == string.Empty)
				{
					pathName = Path.Combine(LarsApplication.DataFolderRoot + localDownloadPath, pathName);
				}

				// If this returns false, nothing is written.
				if( !Utilities.PrepareFileNameForSaving(ParentForm, pathName))
					return;

				try
				{
					StreamWriter sw = new StreamWriter(pathName);
					// Each memo line is written with WriteLine, so the file gets the platform line
					// ending after every line, including the last.
					foreach (string line in cellDataData.Lines)
					{
				        sw.WriteLine(line);
					}

					sw.Flush();

					sw.Close();
					XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MSG_CELLDATASAVED"),
										LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch
				{
					XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_FILECANNOTOPEN"),
										LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				// An empty path only warns and moves focus to the path box; nothing is written.
				XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_ERROR_FILENAMECANNOTBEEMPTY"),
					LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				ActiveControl = mChangeFile;
			}
		}

		private void ButtonLoad_Click(object sender, EventArgs e)
		{
			// The memo's current lines are sent as the command argument. The same controls are
			// locked as for Read, until a notification unlocks them.
			if (Activity.Execute(DevicePackageFunction.Load, cellDataData.Lines))
			{
				buttonLoad.Enabled = false;
				cellDataData.Enabled = false;
				cellDataOpenButton.Enabled = false;
				cellDataSaveButton.Enabled = false;
				readButton.Enabled = false;
				browseButton.Enabled = false;
				mChangeFile.Enabled = false;
				this.Cursor = Cursors.WaitCursor;
				buttonCancel.Cursor = Cursors.AppStarting;
			}
		}

		private void ChangeFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			BrowseForCellDataFile();
		}

		private void CellDataData_EditValueChanged(object sender, EventArgs e)
		{
			// Any text at all enables Load here, unlike the more-than-10-characters test applied
			// after a file open or received data.
			if (cellDataData.Text.Length > 0)
			{
				buttonLoad.Enabled = true;
			}
			else
			{
				buttonLoad.Enabled = false;
			}
		}

		private void ChangeFile_EditValueChanged(object sender, EventArgs e)
		{
			// Open and Save follow the path box: enabled when it has text and disabled when it is
			// empty.
			if (mChangeFile.Text != string.Empty)
			{
				if (!cellDataOpenButton.Enabled)
				{
					cellDataOpenButton.Enabled = true;
				}
				if (!cellDataSaveButton.Enabled)
				{
					cellDataSaveButton.Enabled = true;
				}
			}
			else
			{
				if (cellDataOpenButton.Enabled)
				{
					cellDataOpenButton.Enabled = false;
				}
				if (cellDataSaveButton.Enabled)
				{
					cellDataSaveButton.Enabled = false;
				}
			}
		}

		private void CellDataData_KeyPress(object sender, KeyPressEventArgs e)
		{
			MemoEdit txt = sender as MemoEdit;
			if (txt != null)
			{
				if (e.KeyChar == '\r')   // CarriageReturn
				{
					// The Tag holds the line limit as a string ("18") and must parse as an
					// integer. Once the memo has that many lines, Enter is swallowed; other keys
					// are not filtered.
					if (txt.Lines.Length < Int32.Parse((string)txt.Tag))
					{
						e.Handled = false;
					}
					else
					{
						e.Handled = true;
					}
				}
			}
		}

		private void UpdateServiceReportItem()
		{
			// Records EndDateTime, set by the last Completed notification, as the report's end
			// time and then closes the module with Ok.
			DataItem item = new DataItem(DataID.EndTime, EndDateTime, DataItemState.Normal);
			ServiceReport.Instance.Update(item);
			Close(ModuleCloseMethod.Ok);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only when called from Dispose rather than from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.cellDataData = new DevExpress.XtraEditors.MemoEdit();
            this.cellDataGroupCtrl = new DevExpress.XtraEditors.GroupControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.mChangeFile = new DevExpress.XtraEditors.ButtonEdit();
            this.cellDataSaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.cellDataOpenButton = new DevExpress.XtraEditors.SimpleButton();
            this.readButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellDataData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellDataGroupCtrl)).BeginInit();
            this.cellDataGroupCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChangeFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 316);
            this.panelCommands.TabIndex = 10;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = Resources.Passed_16x16;
            this.buttonLoad.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.memoEdit2);
            this.groupControl1.Controls.Add(this.cellDataData);
            this.groupControl1.Location = new System.Drawing.Point(113, 11);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(8);
            this.groupControl1.Size = new System.Drawing.Size(155, 283);
            this.groupControl1.TabIndex = 12;
            this.groupControl1.Text = "Cell Data";
            // 
            // memoEdit2
            // 
            this.memoEdit2.EditValue = "1 »\r\n2 »\r\n3 »\r\n4 »\r\n5 »\r\n6 »\r\n7 »\r\n8 »\r\n9 »\r\n10 »\r\n11 »\r\n12 »" +
    "\r\n13 »\r\n14 »\r\n15 »\r\n16 »\r\n17 »\r\n18 »";
            this.memoEdit2.Location = new System.Drawing.Point(10, 29);
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Properties.AllowFocused = false;
            this.memoEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEdit2.Properties.ReadOnly = true;
            this.memoEdit2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.memoEdit2.Size = new System.Drawing.Size(28, 243);
            this.memoEdit2.TabIndex = 8;
            // 
            // cellDataData
            // 
            this.cellDataData.Location = new System.Drawing.Point(40, 29);
            this.cellDataData.Name = "cellDataData";
            this.cellDataData.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cellDataData.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cellDataData.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cellDataData.Properties.WordWrap = false;
            this.cellDataData.Size = new System.Drawing.Size(104, 243);
            this.cellDataData.TabIndex = 6;
            this.cellDataData.Tag = "18";
            this.cellDataData.EditValueChanged += new System.EventHandler(this.CellDataData_EditValueChanged);
            this.cellDataData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CellDataData_KeyPress);
            // 
            // cellDataGroupCtrl
            // 
            this.cellDataGroupCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cellDataGroupCtrl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cellDataGroupCtrl.AppearanceCaption.Options.UseFont = true;
            this.cellDataGroupCtrl.Controls.Add(this.browseButton);
            this.cellDataGroupCtrl.Controls.Add(this.mChangeFile);
            this.cellDataGroupCtrl.Location = new System.Drawing.Point(364, 10);
            this.cellDataGroupCtrl.Name = "cellDataGroupCtrl";
            this.cellDataGroupCtrl.Size = new System.Drawing.Size(160, 142);
            this.cellDataGroupCtrl.TabIndex = 19;
            this.cellDataGroupCtrl.Text = "Cell Data File";
            // 
            // browseButton
            // 
            this.browseButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.browseButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.browseButton.Location = new System.Drawing.Point(75, 106);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(77, 26);
            this.browseButton.TabIndex = 8;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // mChangeFile
            // 
            this.mChangeFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mChangeFile.Location = new System.Drawing.Point(5, 80);
            this.mChangeFile.Name = "mChangeFile";
            this.mChangeFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mChangeFile.Size = new System.Drawing.Size(145, 20);
            this.mChangeFile.TabIndex = 12;
            this.mChangeFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ChangeFile_ButtonClick);
            this.mChangeFile.EditValueChanged += new System.EventHandler(this.ChangeFile_EditValueChanged);
            // 
            // cellDataSaveButton
            // 
            this.cellDataSaveButton.Location = new System.Drawing.Point(274, 94);
            this.cellDataSaveButton.Name = "cellDataSaveButton";
            this.cellDataSaveButton.Size = new System.Drawing.Size(84, 30);
            this.cellDataSaveButton.TabIndex = 18;
            this.cellDataSaveButton.Text = "Save >>";
            this.cellDataSaveButton.Click += new System.EventHandler(this.CellDataSaveButton_Click);
            // 
            // cellDataOpenButton
            // 
            this.cellDataOpenButton.Location = new System.Drawing.Point(274, 58);
            this.cellDataOpenButton.Name = "cellDataOpenButton";
            this.cellDataOpenButton.Size = new System.Drawing.Size(84, 30);
            this.cellDataOpenButton.TabIndex = 17;
            this.cellDataOpenButton.Text = "<< Open";
            this.cellDataOpenButton.Click += new System.EventHandler(this.CellDataOpenButton_Click);
            // 
            // readButton
            // 
            this.readButton.Location = new System.Drawing.Point(274, 210);
            this.readButton.Name = "readButton";
            this.readButton.Size = new System.Drawing.Size(84, 30);
            this.readButton.TabIndex = 20;
            this.readButton.Text = "<< Read";
            this.readButton.Click += new System.EventHandler(this.ReadButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(274, 271);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(250, 23);
            this.progressBar1.TabIndex = 21;
            // 
            // TaurusStickerModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.readButton);
            this.Controls.Add(this.cellDataGroupCtrl);
            this.Controls.Add(this.cellDataSaveButton);
            this.Controls.Add(this.cellDataOpenButton);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "TaurusStickerModule";
            this.Size = new System.Drawing.Size(536, 316);
            this.Load += new System.EventHandler(this.TaurusStickerModule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellDataData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellDataGroupCtrl)).EndInit();
            this.cellDataGroupCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mChangeFile.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
