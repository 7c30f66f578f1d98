/*
 * Steps a form through an ordered list of panels, showing one at a time inside the form's UIRoot.
 * A form must be attached with SetForm or SetFormWithoutButtons before StartWizard, and panels
 * must be added first. Button clicks move at once, while MoveNext, MovePrevious and MoveFinish
 * only raise flags that a 100 ms UI timer acts on. Panels that implement IWizardNavigation can
 * jump by name instead of by position. Finishing empties the UIRoot, stops the timer and hides the
 * form.
 */
namespace LARSII.Wizard
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;

	
	public class WizardController
	{
		public delegate void InitDelegate(Control wizardPanel);

		public ArrayList Panels
		{
			get{ return wizardPanels; }
		} 

		public int WizardIndex
		{
			get{return wizardIndex;}
		} 
	
		public bool Complete
		{
			get{return complete;}
		} 


		private static AutoResetEvent navigateEvent = new AutoResetEvent(false);
		

		/// <summary>
		/// Minus one means not started; after a forward step past the last panel it equals the
		/// panel count.
		/// </summary>
		private int wizardIndex = -1;
		private bool complete;
		private ArrayList wizardPanels = new ArrayList();
		private IWizardForm wizardDialog;
		/// <summary>
		/// Maps each NavigateName to the same object stored in wizardPanels, so IndexOf on the
		/// mapped value finds its position.
		/// </summary>
		private Hashtable nameMap = new Hashtable();
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// Set by the Move methods and cleared by the matching handler when the timer tick
		/// processes it.
		/// </summary>
		private bool moveNext;
		private bool movePrevious;
		private bool moveFinish;

		public WizardController()
		{
		}

		/// <summary>
		/// Takes effect only on a later timer tick, and only once StartWizard has started the
		/// timer.
		/// </summary>
		public void MoveNext()
		{
			moveNext = true;
		}

		public void MovePrevious()
		{
			movePrevious = true;
		}

		public void MoveFinish()
		{
			moveFinish = true;
		}

		/// <summary>
		/// Subscribes to all three buttons without null checks, so the form must supply every
		/// button; SetForm skips null ones.
		/// </summary>
		public void SetFormWithoutButtons(Form dialog)
		{
			IWizardForm form = dialog as IWizardForm;
			if(form != null)
			{
				if(form.UIRoot == null)
				{
					throw new Exception("Wizard dialogs must have a non null UI Root");
				}
			}
			else
			{
				throw new Exception("Wizard dialogs must support IWizardForm");

			}

			wizardDialog = form;
			wizardDialog.NavigatePrevious.Click+=new EventHandler(Wizard_NavigatePrevious);
			wizardDialog.NavigateNext.Click+=new EventHandler(Wizard_NavigateNext);
			wizardDialog.NavigateFinish.Click+=new EventHandler(Wizard_NavigateFinish);
			dialog.Closing+=new CancelEventHandler(Wizard_Closing);
		}

		public void SetForm(Form dialog)
		{
			IWizardForm f = dialog as IWizardForm;
			if(f != null)
			{
				if(f.UIRoot == null)
				{
					throw new Exception("Wizard dialogs must have a non null UI Root");
				}
			}
			else
			{
				throw new Exception("Wizard dialogs must support IWizardForm");

			}

			wizardDialog = f;
			if(f.NavigatePrevious!=null) wizardDialog.NavigatePrevious.Click+=new EventHandler(Wizard_NavigatePrevious);
			if(f.NavigateNext!=null) wizardDialog.NavigateNext.Click+=new EventHandler(Wizard_NavigateNext);
			if(f.NavigateFinish!=null) wizardDialog.NavigateFinish.Click+=new EventHandler(Wizard_NavigateFinish);
			dialog.Closing+=new CancelEventHandler(Wizard_Closing);
		}

		/// <summary>
		/// The order of calls sets the plain next and previous order. A null NavigateName makes
		/// Hashtable.ContainsKey throw ArgumentNullException, and a name already registered throws.
		/// </summary>
		public void AddPanel(Control pnl)
		{
			IWizardPanel p = pnl as IWizardPanel;
			if(p == null)
			{
				throw new Exception("Wizard panels must support IWizardPanel");
			}
			IWizardNavigation n = pnl as IWizardNavigation;
			if(n != null)
			{
				if(nameMap.ContainsKey(n.NavigateName))
				{
					throw new Exception("Wizard Navigation Panels can't share names");
				}
				nameMap[n.NavigateName] = n;
			}

			wizardPanels.Add(p);
		}

		public void Timer_Tick(object sender, EventArgs e)
		{
			Navigate(this);
		}


		
		/// <summary>
		/// The timer is created and started after the checks, replacing any timer left from an
		/// earlier run.
		/// </summary>
		public void StartWizard()
		{
			if(wizardPanels.Count == 0)
			{
				throw new Exception("Must add panels to the wizard");
			}
			// A restart is allowed only after the wizard has finished, since finishing sets
			// complete and leaves the index in place.
			if(wizardIndex != -1 && complete == false)
			{
				throw new Exception("Wizard has already been started");
			}
			if(timer != null)
			{
				timer.Dispose();
			}
			// A Windows Forms timer raises Tick on the UI thread, so flag-driven navigation
			// touches controls on that thread.
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += new EventHandler(Timer_Tick);
			timer.Start();
			complete = false;
			wizardIndex = 0;
			Control wc = wizardPanels[wizardIndex] as Control;
			if(wc != null)
			{
				InitPanel(wc);
			}
		}

		/// <summary>
		/// All raised flags are handled in one tick, in the order next, previous, finish; with both
		/// next and previous set, the wizard moves forward and then back.
		/// </summary>
		private void Navigate(object controller)
		{
			WizardController c = controller as WizardController;
			if(c.moveNext == true)
			{
				c.OnWizard_NavigateNext();
			}

			if(c.movePrevious == true)
			{
				c.OnWizard_NavigatePrevious();
			}

			if(c.moveFinish == true)
			{
				c.OnWizard_NavigateFinish();
			}
		}

		public void Wizard_Closing(object sender, CancelEventArgs e)
		{
			// After a forward step past the last panel the index equals the count, so it cannot be
			// used to read a panel.
			if(wizardIndex < 0 || wizardIndex >= wizardPanels.Count)
			{
				return;
			}
			WizardPanel p = wizardPanels[wizardIndex] as WizardPanel;
			if(p != null)
			{
				p.OnPanelKillActive();
			}
		}
		/// <summary>
		/// Named panels jump to their target; an unknown target sets the index to the count, which
		/// finishes. For example, with three plain panels at index 2, the index becomes 3, equal to
		/// the count, so the wizard finishes instead of showing a panel.
		/// </summary>
		private void OnWizard_NavigateNext()
		{
			moveNext = false;
			IWizardNavigation n = wizardPanels[wizardIndex] as IWizardNavigation;
			if(n != null && n.SupportNamedNavigation == true)
			{
				if(nameMap.ContainsKey(n.NavigateNextTarget))
				{
					wizardIndex = this.wizardPanels.IndexOf(nameMap[n.NavigateNextTarget]);
				}
				else
				{
					wizardIndex = this.wizardPanels.Count;
				}
			}
			else
			{
				wizardIndex++;
			}
			if(wizardIndex == this.wizardPanels.Count)
			{
				OnWizard_NavigateFinish();
				return;
			}
			Control wp = wizardPanels[wizardIndex] as Control;
			if(wp != null)
			{
				InitPanel(wp);
			}
			// Reached only when a new panel was shown, never when the step finished the wizard.
			wizardDialog.OnNext();
		}

		public void Wizard_NavigateNext(object sender, EventArgs e)
		{
			OnWizard_NavigateNext();
			return;
		}

		
		/// <summary>
		/// Stays put at index 0, on an unknown named target, or once past the last panel, and never
		/// calls OnNext.
		/// </summary>
		private void OnWizard_NavigatePrevious()
		{
			movePrevious = false;
			if(wizardIndex >= wizardPanels.Count)
			{
				return;
			}
			IWizardNavigation n = wizardPanels[wizardIndex] as IWizardNavigation;
			if(n != null && n.SupportNamedNavigation == true)
			{
				if(nameMap.ContainsKey(n.NavigatePreviousTarget))
				{
					wizardIndex = this.wizardPanels.IndexOf(nameMap[n.NavigatePreviousTarget]);
				}
				else
				{
					return;
				}
			}
			else
			{
				if(wizardIndex > 0)
				{
					wizardIndex--;
				}
				else
				{
					return;
				}
			}
			Control wp = wizardPanels[wizardIndex] as Control;
			if(wp != null)
			{
				InitPanel(wp);
			}
			return;
		}

		public void Wizard_NavigatePrevious(object sender, EventArgs e)
		{
			OnWizard_NavigatePrevious();
			return;
		}

		

		private void OnWizard_NavigateFinish()
		{
			moveFinish = false;
			
			wizardDialog.UIRoot.Controls.Clear();
			complete = true;
			if(timer != null)
			{
				timer.Stop();
			}
			wizardDialog.Display = false;
		}

		
		public void Wizard_NavigateFinish(object sender, EventArgs e)
		{
			OnWizard_NavigateFinish();
			return;
		}
	
	
		/// <summary>
		/// Whether to marshal is judged from the Previous button, so with no Previous button no
		/// thread switch happens. Button states come from the new panel, and the outgoing panel
		/// gets OnPanelKillActive only if it is a WizardPanelWithNavigation.
		/// </summary>
		private void InitPanel(Control wizardPanel)
		{
			if (this.wizardDialog.NavigatePrevious != null && this.wizardDialog.NavigatePrevious.InvokeRequired)
			{
				wizardPanel.Invoke(new InitDelegate(InitPanel), new object[] { wizardPanel });
				return;
			}

			wizardPanel.Dock = DockStyle.Fill;
			if(this.wizardDialog.NavigatePrevious != null) this.wizardDialog.NavigatePrevious.Enabled = ((IWizardPanel)wizardPanel).ShowNavigatePrevious;
			if(this.wizardDialog.NavigateNext != null) this.wizardDialog.NavigateNext.Enabled = ((IWizardPanel)wizardPanel).ShowNavigateNext;
			if(this.wizardDialog.NavigateFinish != null) this.wizardDialog.NavigateFinish.Enabled = ((IWizardPanel)wizardPanel).ShowNavigateFinish;
			if(this.wizardDialog.UIRoot.Controls.Count > 0)
			{
				WizardPanelWithNavigation wpwn = wizardDialog.UIRoot.Controls[0] as WizardPanelWithNavigation;
				if(wpwn != null)
				{
					wpwn.OnPanelKillActive();
				}
			}
			wizardDialog.UIRoot.Controls.Clear();
			// Layout is suspended while the panel is added, then resumed.
			wizardDialog.UIRoot.SuspendLayout(); //for flicker
			wizardDialog.UIRoot.Controls.Add(wizardPanel);
			wizardDialog.UIRoot.ResumeLayout();
		}

		public void SetFormTitle(string title)
		{
			// Does nothing if no form has been attached yet.
			Form f = wizardDialog as Form;
			if(f != null)
			{
				f.Text = title;
			}
		}
	}


	
}
