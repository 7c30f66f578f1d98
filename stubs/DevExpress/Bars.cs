// Stands in for DevExpress: DevExpress.XtraBars items and links. The ribbon and status bar that show
// them are redrawn at once whenever an item or a list of links changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// DevExpress also has OnlyInCustomizing and OnlyInRuntime, which this stub leaves out.
    /// </summary>
    public enum BarItemVisibility { Always, Never }
    public enum BarItemLinkAlignment { Default, Left, Right }
    /// <summary>
    /// DevExpress also has a CheckDropDown style, which this stub lacks.
    /// </summary>
    public enum BarButtonStyle { Default, Check, DropDown }

    /// <summary>The controls that draw bar items; each lays itself out anew before it is next drawn.</summary>
    internal static class BarViews
    {
        private static readonly List<Control> views = new List<Control>();

        internal static void Register(Control view)
        {
            lock (views) views.Add(view);
            view.Disposed += (s, e) => { lock (views) views.Remove(view); };
        }

        internal static void Changed()
        {
            Control[] all;
            lock (views) all = views.ToArray();
            foreach (Control view in all)
            {
                ((IBarView)view).LayoutDirty = true;
                if (!view.IsHandleCreated) continue;
                if (view.InvokeRequired) view.BeginInvoke(new MethodInvoker(view.Invalidate));
                else view.Invalidate();
            }
        }
    }

    internal interface IBarView
    {
        bool LayoutDirty { set; }
    }

    public class BarItem : Component
    {
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private int imageIndex = -1, largeImageIndex = -1;
        private RibbonItemStyles ribbonStyle = RibbonItemStyles.All;

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? ""; BarViews.Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; BarViews.Changed(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; BarViews.Changed(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; BarViews.Changed(); } }
        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; BarViews.Changed(); } }
        public RibbonItemStyles RibbonStyle { get { return ribbonStyle; } set { ribbonStyle = value; BarViews.Changed(); } }

        internal bool IsShown { get { return visibility == BarItemVisibility.Always; } }

        internal string ToolTipText
        {
            get
            {
                if (SuperTip != null && SuperTip.Items.Count > 0) return SuperTip.ToText();
                return !string.IsNullOrEmpty(Hint) ? Hint : Description;
            }
        }

        /// <summary>Raises ItemClick as a click through the given manager, which holds the pressed link.</summary>
        internal virtual void OnClick(RibbonBarManager manager, BarItemLink link)
        {
            manager.PressedLink = link;
            ItemClick?.Invoke(manager, new ItemClickEventArgs(this, link));
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;

        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get { return down; } set { down = value; BarViews.Changed(); } }

        internal override void OnClick(RibbonBarManager manager, BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check) Down = !Down;
            base.OnClick(manager, link);
        }
    }

    /// <summary>An item that opens a menu of its links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
    }

    /// <summary>One appearance of an item in a group, menu or bar; Bounds is where the ribbon drew it.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }
        public Rectangle Bounds { get; internal set; }
        internal bool BeginGroup { get; private set; }
    }

    public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
    {
        public BarItemLinkCollection()
        {
            Changed += (s, e) => BarViews.Changed();
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
    }

    /// <summary>Links a designer stores for a sub item; they go straight into its ItemLinks.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        internal BarItem Item { get; private set; }
        internal bool BeginGroup { get; private set; }
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            links.BeginUpdate();
            foreach (LinkPersistInfo info in infos) links.Add(info.Item, info.BeginGroup);
            links.EndUpdate();
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
