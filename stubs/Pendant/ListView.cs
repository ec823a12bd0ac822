// Stand-in for the pendant SDK's list view (ABB.Robotics.Tps.Windows.Forms): a WinForms ListView in Details view, only the members the view calls.
using System;
using System.Collections;
using WF = System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Wraps a WinForms ListView in Details view with single selection; ItemList passes through to
    /// the base items and casts them back to ListViewItem. The SelectedIndex setter raises the
    /// event itself, and lastItem holds it back when the selected row did not change; Clear resets
    /// lastItem so the next selection is reported again.
    /// </summary>
    public class ListViewItem : WF.ListViewItem
    {
        public ListViewItem() { }
        public ListViewItem(string text) : base(text) { }
    }

    public class ColumnHeader : WF.ColumnHeader
    {
        public IComparer HeaderSorter { get; set; }
    }

    // Single selection; SelectedIndexChanged is raised only when another row becomes selected.
    public class ListView : WF.ListView
    {
        private readonly ItemList items;
        private WF.ListViewItem lastItem;

        public ListView()
        {
            items = new ItemList(this);
            View = WF.View.Details;
            FullRowSelect = true;
            MultiSelect = false;
            HideSelection = false;
        }

        public new ItemList Items { get { return items; } }

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set
            {
                for (int i = 0; i < base.Items.Count; i++)
                    base.Items[i].Selected = i == value;
                if (value >= 0 && value < base.Items.Count) base.Items[value].Focused = true;
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public ListViewItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0] as ListViewItem : null; }
        }

        public bool ShowSelection { get; set; }
        public int TopItemIndex { get; set; }
        public float ListViewItemFont { get; set; }
        public ScrollImageSize ScrollButtonSize { get; set; }
        private SortOrder sorting = SortOrder.None;

        // Ascending sorts the rows by their text as they are added, as the pendant's list does.
        public new SortOrder Sorting
        {
            get { return sorting; }
            set { sorting = value; base.Sorting = value == SortOrder.Ascending ? WF.SortOrder.Ascending : WF.SortOrder.None; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            WF.ListViewItem item = SelectedItem;
            if (item == lastItem) return;
            lastItem = item;
            if (item != null) base.OnSelectedIndexChanged(e);
        }

        public class ItemList : IEnumerable
        {
            private readonly ListView owner;
            internal ItemList(ListView owner) { this.owner = owner; }

            private WF.ListView.ListViewItemCollection Base { get { return ((WF.ListView)owner).Items; } }

            public int Count { get { return Base.Count; } }
            public ListViewItem this[int index] { get { return (ListViewItem)Base[index]; } }
            public ListViewItem Add(ListViewItem item) { Base.Add(item); return item; }
            public ListViewItem Insert(int index, ListViewItem item) { Base.Insert(index, item); return item; }
            public void Remove(ListViewItem item) { Base.Remove(item); }
            public void RemoveAt(int index) { Base.RemoveAt(index); }
            public void Clear() { Base.Clear(); owner.lastItem = null; }
            public int IndexOf(ListViewItem item) { return Base.IndexOf(item); }
            public bool Contains(ListViewItem item) { return Base.Contains(item); }
            public IEnumerator GetEnumerator() { return Base.GetEnumerator(); }
        }
    }
}
