using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Messaging;
using System.Runtime.CompilerServices;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using LARSII.Properties;

namespace LARSII
{
    public partial class MainForm
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pictureDeviceInterfaceTitle.Properties.ZoomAccelerationFactor = 1D;
            this.pictureDeviceInterfaceTitle.Size = new System.Drawing.Size(48, 48);
            this.pictureDeviceInterfaceTitle.TabIndex = 0;
            // 
            // mainDockManager
            // 
            this.mainDockManager.Form = this;
            this.mainDockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { this.workflowPanel });
            this.mainDockManager.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "System.Windows.Forms.StatusBar", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl" });
            // 
            // workflowPanel
            // 
            this.workflowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.workflowPanel.Controls.Add(this.dockPanel1_Container);
            this.workflowPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.workflowPanel.FloatSize = new System.Drawing.Size(300, 300);
            this.workflowPanel.ID = new System.Guid("be49ec95-8505-4e49-afea-aef3da84d1ad");
            this.workflowPanel.Location = new System.Drawing.Point(0, 0);
            this.workflowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.workflowPanel.Name = "workflowPanel";
            this.workflowPanel.OriginalSize = new System.Drawing.Size(0, 0);
            this.workflowPanel.SavedIndex = 0;
            this.workflowPanel.Size = new System.Drawing.Size(200, 200);
            this.workflowPanel.Text = "Workflow Title";
            this.workflowPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.workflowPanel.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.WorkflowPanel_ClosingPanel);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.panelWorkflowList);
            this.dockPanel1_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(200, 200);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // panelWorkflowList
            // 
            this.panelWorkflowList.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelWorkflowList.Appearance.Options.UseBackColor = true;
            this.panelWorkflowList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWorkflowList.Location = new System.Drawing.Point(0, 0);
            this.panelWorkflowList.Name = "panelWorkflowList";
            this.panelWorkflowList.Size = new System.Drawing.Size(200, 200);
            this.panelWorkflowList.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(65, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(575, 37);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Module";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::LARSII.Properties.Resources.Module_48x48;
            this.pictureEdit1.Location = new System.Drawing.Point(11, 11);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(48, 48);
            this.pictureEdit1.TabIndex = 0;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl3.Location = new System.Drawing.Point(65, 17);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(575, 37);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Module";
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = global::LARSII.Properties.Resources.Module_48x48;
            this.pictureEdit2.Location = new System.Drawing.Point(11, 11);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit2.Size = new System.Drawing.Size(48, 48);
            this.pictureEdit2.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl4.Location = new System.Drawing.Point(65, 17);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(575, 37);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Module";
            // 
            // pictureEdit3
            // 
            this.pictureEdit3.EditValue = global::LARSII.Properties.Resources.Module_48x48;
            this.pictureEdit3.Location = new System.Drawing.Point(11, 11);
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.AllowFocused = false;
            this.pictureEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit3.Size = new System.Drawing.Size(48, 48);
            this.pictureEdit3.TabIndex = 0;
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.testButtonComparatorRepeatabilityABA);
            this.ribbonPageGroup1.ItemLinks.Add(this.testComparatorEccentricity);
            this.ribbonPageGroup1.ItemLinks.Add(this.internalRepeatability);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Comparator";
            // 
            // messageQueue1
            // 
            this.messageQueue1.SynchronizingObject = this;
            // 
            // MainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(1712, 740);
            this.Controls.Add(this.tabContent);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Ribbon = this.ribbonMain;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Lars II";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallIconCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeIconCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContent)).EndInit();
            this.tabContent.ResumeLayout(false);
            this.pageOutput.ResumeLayout(false);
            this.pageTerminal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTerminal)).EndInit();
            this.pageModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelModule)).EndInit();
            this.panelTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDiagnosticIcon)).EndInit();
            this.panelDiagnosticIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTitle.Properties)).EndInit();
            this.pageDeviceInterface.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceInterface)).EndInit();
            this.panelDeviceInterfaceTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureDeviceInterfaceTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDockManager)).EndInit();
            this.workflowPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
