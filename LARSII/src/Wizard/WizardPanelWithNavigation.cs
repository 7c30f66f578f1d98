/*
 * Extends the wizard page with string targets so navigation can follow panel names instead of
 * fixed flags. The panel name and the next and previous target names each live in one field,
 * reached through a protected, a designer and a read-only property. Whether Previous and Next are
 * shown and enabled comes from whether a target is set, while Finish keeps the base flag.
 */
namespace LARSII.Wizard
{
    using System.Windows.Forms;
    using System.ComponentModel;

    public class WizardPanelWithNavigation : WizardPanel, IWizardNavigation
    {
        /// <summary>
        /// A null target means no link. Any non-null value, even an empty string, counts as set, so
        /// NextTargetName = "" makes ShowNavigateNext and NavigateNext true.
        /// </summary>
        private string name, nextPanel, prevPanel;
        public WizardPanelWithNavigation() { }
        public WizardPanelWithNavigation(WizardController context) { Context = context; }
        protected string MyName { get { return name; } set { name = value; } }
        protected string NextPanelName { get { return nextPanel; } set { nextPanel = value; } }
        protected string PreviousPanelName { get { return prevPanel; } set { prevPanel = value; } }
        /// <summary>
        /// Context and Controller return the same reference, which stays null when the
        /// parameterless constructor is used and nothing assigns it.
        /// </summary>
        protected WizardController Context { get; set; }
        protected WizardController Controller { get { return Context; } }

        /// <summary>
        /// True when either target is set; for example, setting only PreviousTargetName = "Start"
        /// gives true.
        /// </summary>
        [Browsable(false)]
        public virtual bool SupportNamedNavigation
        {
            get { return nextPanel != null || prevPanel != null; }
        }
        [Browsable(false)]
        public virtual string NavigateName
        {
            get { return name; }
        }
        [Browsable(false)]
        public virtual string NavigatePreviousTarget
        {
            get { return prevPanel; }
        }
        [Browsable(false)]
        public virtual string NavigateNextTarget
        {
            get { return nextPanel; }
        }
        [Browsable(false)]
        public override bool ShowNavigatePrevious
        { // show the button
            get { return prevPanel != null; }
        }
        [Browsable(false)]
        public override bool ShowNavigateNext
        {
            get { return nextPanel != null; }
        }
        /// <summary>
        /// Only the getter is overridden, so assigning NavigatePrevious or NavigateNext still runs
        /// the base setter and stores the flag. The value read back, however, comes only from
        /// whether a target name is set.
        /// </summary>
        [Browsable(false)]
        public override bool NavigatePrevious
        { // enable the button if the show flag is true
            get { return ShowNavigatePrevious; }
        }
        [Browsable(false)]
        public override bool NavigateNext
        {
            get { return ShowNavigateNext; }
        }
        [Browsable(true), Category("Wizard"), Description("Sets the name of this wizard panel for navigation purposes.  Each panel" +
            "within a WizardController must have a unique name.")]
        public virtual string PanelName
        {
            get { return name; }
            set { name = value; }
        }
        [Browsable(true), Category("Wizard"), Description("Sets the name of the next panel in the series.  This property, if set, enables" +
            "the SupportNamedNavigation feature and the display of the Next button within" +
            "a WizardDialog")]
        public virtual string NextTargetName
        {
            get { return nextPanel; }
            set { nextPanel = value; }
        }
        [Browsable(true), Category("Wizard"), Description("Sets the name of the previous panel in the series.  This property, if set, enables" +
            "the SupportNamedNavigation feature and the display of the Previous button within" +
            "a WizardDialog")]
        public virtual string PreviousTargetName
        {
            get { return prevPanel; }
            set { prevPanel = value; }
        }
    }
}
