// Stand-in for the pendant SDK's command bar and menu items (ABB.Robotics.Tps.Windows.Forms): plain WinForms, only the members the view calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using WF = System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Mirrors a MenuItemCollection as buttons: a change to the bar's collection rebuilds them all,
    /// while a change to an item, including its sub-item collection, which MenuItem forwards as its
    /// own Changed, only resyncs that item's button. A button whose item has sub-items pops them up
    /// above it instead of raising Click. Layout places buttons from the left, and DockToRight
    /// items inward from the right edge, each at its Width or 128 pixels when Width is not
    /// positive.
    /// </summary>
    public class MenuItemCollection : Collection<MenuItem>
    {
        internal event EventHandler Changed;

        private void OnChanged() { EventHandler h = Changed; if (h != null) h(this, EventArgs.Empty); }
        protected override void InsertItem(int index, MenuItem item) { base.InsertItem(index, item); OnChanged(); }
        protected override void SetItem(int index, MenuItem item) { base.SetItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    // A command bar entry (not a control). An entry with sub-items opens them as a popup.
    public class MenuItem
    {
        private string text = "";
        private bool enabled = true, isChecked, dockToRight;

        public MenuItem()
        {
            MenuItems = new MenuItemCollection();
            MenuItems.Changed += delegate { OnChanged(); };
        }

        public event EventHandler Click;
        internal event EventHandler Changed;

        public MenuItemCollection MenuItems { get; private set; }
        public string Text { get { return text; } set { text = value ?? ""; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public bool Checked { get { return isChecked; } set { isChecked = value; OnChanged(); } }
        public int Width { get; set; }
        public bool DockToRight { get { return dockToRight; } set { dockToRight = value; OnChanged(); } }
        public Image Image { get; set; }
        public Image ImageSelected { get; set; }
        public int Index { get; set; }
        public bool Pressed { get; set; }

        // Raises Click, as pressing the entry does; a disabled entry does nothing.
        public void PerformClick()
        {
            if (!enabled) return;
            EventHandler h = Click;
            if (h != null) h(this, EventArgs.Empty);
        }

        private void OnChanged() { EventHandler h = Changed; if (h != null) h(this, EventArgs.Empty); }

        public override string ToString() { return text; }
    }

    // The bar at the bottom of a view: one button per menu item.
    public class CommandBar : WF.Control
    {
        private const int DefaultWidth = 128;
        private readonly List<WF.Button> buttons = new List<WF.Button>();

        public CommandBar()
        {
            MenuItems = new MenuItemCollection();
            MenuItems.Changed += delegate { Rebuild(); };
            BackColor = Color.Gainsboro;
            Dock = WF.DockStyle.Bottom;
            Height = 43;
        }

        public MenuItemCollection MenuItems { get; private set; }

        private void Rebuild()
        {
            foreach (WF.Button b in buttons)
            {
                ((MenuItem)b.Tag).Changed -= Item_Changed;
                Controls.Remove(b);
                b.Dispose();
            }
            buttons.Clear();
            foreach (MenuItem item in MenuItems)
            {
                WF.Button b = new WF.Button { Tag = item, TabStop = false, Font = Font };
                b.Click += Button_Click;
                item.Changed += Item_Changed;
                buttons.Add(b);
                Controls.Add(b);
                Sync(b);
            }
            PerformLayout();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            foreach (WF.Button b in buttons)
                if (b.Tag == sender) Sync(b);
            PerformLayout();
        }

        private static void Sync(WF.Button b)
        {
            MenuItem item = (MenuItem)b.Tag;
            b.Text = item.MenuItems.Count > 0 ? item.Text + " ^" : item.Text;
            b.Enabled = item.Enabled;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            WF.Button b = (WF.Button)sender;
            MenuItem item = (MenuItem)b.Tag;
            if (item.MenuItems.Count == 0) { item.PerformClick(); return; }
            WF.ContextMenuStrip popup = new WF.ContextMenuStrip { Font = Font };
            foreach (MenuItem sub in item.MenuItems)
            {
                MenuItem s = sub;
                WF.ToolStripMenuItem t = new WF.ToolStripMenuItem(s.Text) { Enabled = s.Enabled, Checked = s.Checked };
                t.Click += delegate { s.PerformClick(); };
                popup.Items.Add(t);
            }
            popup.Closed += delegate { popup.BeginInvoke(new WF.MethodInvoker(popup.Dispose)); };
            popup.Show(b, new Point(0, 0), WF.ToolStripDropDownDirection.AboveRight);
        }

        protected override void OnLayout(WF.LayoutEventArgs e)
        {
            int left = 0, right = ClientSize.Width;
            foreach (WF.Button b in buttons)
            {
                MenuItem item = (MenuItem)b.Tag;
                int w = item.Width > 0 ? item.Width : DefaultWidth;
                if (item.DockToRight) { right -= w; b.SetBounds(right, 0, w, ClientSize.Height); }
                else { b.SetBounds(left, 0, w, ClientSize.Height); left += w; }
            }
            base.OnLayout(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            foreach (WF.Button b in buttons) b.Font = Font;
            base.OnFontChanged(e);
        }
    }
}
