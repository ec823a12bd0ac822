// Stand-in for the pendant SDK's forms (ABB.Robotics.Tps.Windows.Forms): views, pads, dialogs and message box as plain WinForms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using WF = System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    // A pendant view. Views are stacked in the pendant window (the top-level Form holding them).
    public class TpsForm : WF.UserControl
    {
        private static readonly List<TpsForm> shown = new List<TpsForm>();

        // The current (top-most) of the views placed somewhere, which stand oldest first in shown.
        public static TpsForm CurrentView { get { return shown.Count > 0 ? shown[shown.Count - 1] : null; } }

        public event EventHandler Closed;

        public TpsForm()
        {
            Size = new Size(640, 390);
        }

        // Shows this view over parent in the parent's pendant window. A parent that is not in a
        // window yet takes the view into its own Controls, so it appears when the parent is shown.
        public void ShowMe(TpsForm parent)
        {
            if (InvokeRequired) { Invoke(new Action<TpsForm>(ShowMe), parent); return; }
            WF.Control host = HostFor(parent, this);
            if (host == null) return;
            if (Parent != host) host.Controls.Add(this);
            Dock = WF.DockStyle.None;
            Bounds = host.ClientRectangle;
            Anchor = WF.AnchorStyles.Top | WF.AnchorStyles.Left | WF.AnchorStyles.Right | WF.AnchorStyles.Bottom;
            Visible = true;
            BringToFront();
            shown.Remove(this);
            shown.Add(this);
        }

        // Removes the view from its container and raises Closed; it does not dispose the view.
        public void CloseMe()
        {
            if (InvokeRequired) { Invoke(new WF.MethodInvoker(CloseMe)); return; }
            shown.Remove(this);
            if (Parent != null) Parent.Controls.Remove(this);
            OnClosed(EventArgs.Empty);
        }

        protected virtual void OnClosed(EventArgs e)
        {
            EventHandler h = Closed;
            if (h != null) h(this, e);
        }

        // The pendant window of parent (or of the current view); parent itself when it has no window.
        internal static WF.Control HostFor(WF.Control parent, WF.Control self)
        {
            if (parent == null || parent == self)
            {
                for (int i = shown.Count - 1; i >= 0 && parent == null; i--)
                    if (shown[i] != self && !shown[i].IsDisposed) parent = shown[i];
            }
            if (parent == null)
            {
                WF.FormCollection forms = WF.Application.OpenForms;
                return forms.Count > 0 ? forms[forms.Count - 1] : null;
            }
            WF.Form form = parent.FindForm();
            if (form != null) return form;
            return parent == self ? null : parent;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent == null) shown.Remove(this);
            else if (!shown.Contains(this)) shown.Add(this);
            base.OnParentChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) shown.Remove(this);
            base.Dispose(disposing);
        }
    }

    // Common screen of AlphaPad and the file/folder dialogs: a caption, a text field, OK and Cancel. The file and
    // folder dialogs add a list of the entries of the controller folder the field names; a click fills the field.
    public class TpsTextDialog : TpsForm
    {
        protected readonly TpsLabel Caption = new TpsLabel();
        protected readonly TextBox Field = new TextBox();
        private readonly CommandBar bar = new CommandBar();
        private readonly WF.ListBox entries;
        private readonly List<string> paths = new List<string>();
        private readonly bool withFiles;

        public TpsTextDialog() : this(false, false) { }

        // browse: list the folder's sub-folders (and, withFiles, its files matching Pattern) under the field.
        protected TpsTextDialog(bool browse, bool withFiles)
        {
            this.withFiles = withFiles;
            BackColor = Color.WhiteSmoke;
            Caption.Font = TpsFont.Font12b;
            Caption.SetBounds(10, 10, 620, 30);
            Field.Font = TpsFont.Font12b;
            Field.SetBounds(10, 60, 620, 30);
            Field.Anchor = WF.AnchorStyles.Top | WF.AnchorStyles.Left | WF.AnchorStyles.Right;
            MenuItem ok = new MenuItem { Text = "OK" }, cancel = new MenuItem { Text = "Cancel" };
            ok.Click += delegate { Ok(); };
            cancel.Click += delegate { Cancel(); };
            bar.MenuItems.Add(ok);
            bar.MenuItems.Add(cancel);
            Controls.Add(Caption);
            Controls.Add(Field);
            Controls.Add(bar);
            if (browse)
            {
                entries = new WF.ListBox { Font = TpsFont.Font12b, IntegralHeight = false };
                entries.SetBounds(10, 100, 620, 235);
                entries.Anchor = WF.AnchorStyles.Top | WF.AnchorStyles.Left | WF.AnchorStyles.Right | WF.AnchorStyles.Bottom;
                entries.Click += delegate { Pick(entries.SelectedIndex); };
                Controls.Add(entries);
            }
        }

        public WF.DialogResult DialogResult { get; set; }
        public WF.BorderStyle ControlBorderStyle { get; set; }
        public bool FormAppearance { get; set; }
        public Image Icon { get; set; }
        public bool ShowHiddenDevices { get; set; }

        public string Title { get { return Text; } set { Text = value; } }

        // Accepts the text field (what the OK button does).
        public void Ok() { Close(WF.DialogResult.OK); }

        // Leaves without taking the text (what the Cancel button does).
        public void Cancel() { Close(WF.DialogResult.Cancel); }

        // What a click on an entry ("..", a folder ending in "/", a file) does: a folder goes into the field and is
        // listed, a file goes into the field.
        public void Pick(string entry) { if (entries != null) Pick(entries.Items.IndexOf(entry)); }

        protected virtual string Pattern { get { return "*"; } }

        private void Pick(int index)
        {
            if (index < 0 || index >= paths.Count) return;
            Field.Text = paths[index];
            if (Directory.Exists(paths[index])) List();
        }

        // Lists the folder the field names (the folder of the file it names); an empty field or one outside the
        // controller's folder takes the controller's HOME.
        private void List()
        {
            string home = Path.GetFullPath(new ABB.Robotics.Controllers.Controller().FileSystem.GetEnvironmentVariableValue("HOME")).TrimEnd('/');
            string root = Path.GetDirectoryName(home), text = Field.Text.Trim();
            string folder = text.Length == 0 || Directory.Exists(text) ? text : Path.GetDirectoryName(text);
            folder = string.IsNullOrEmpty(folder) ? "" : Path.GetFullPath(folder).TrimEnd('/');
            if (!Directory.Exists(folder) || !(folder + "/").StartsWith(root + "/")) Field.Text = folder = home;
            entries.Items.Clear();
            paths.Clear();
            if (folder != root) Add("..", Path.GetDirectoryName(folder));
            string[] folders = Directory.GetDirectories(folder), found = withFiles ? Directory.GetFiles(folder, Pattern) : new string[0];
            Array.Sort(folders, StringComparer.Ordinal);
            Array.Sort(found, StringComparer.Ordinal);
            foreach (string f in folders) Add(Path.GetFileName(f) + "/", f);
            foreach (string f in found) Add(Path.GetFileName(f), f);
        }

        private void Add(string shown, string path)
        {
            entries.Items.Add(shown);
            paths.Add(path);
        }

        private void Close(WF.DialogResult result)
        {
            DialogResult = result;
            CloseMe();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Caption.Text = Text;
            base.OnTextChanged(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent != null)
            {
                DialogResult = WF.DialogResult.None;
                if (entries != null) List();
                Field.Focus();
            }
            base.OnParentChanged(e);
        }
    }

    public class AlphaPad : TpsTextDialog
    {
        public string SelectedText { get { return Field.Text; } set { Field.Text = value; } }
        public bool EnableStringSelectorMenuItem { get; set; }
    }

    // Browses the controller's folders; FileName is the absolute path of the file chosen.
    public class GTPUOpenFileDialog : TpsTextDialog
    {
        public GTPUOpenFileDialog() : base(true, true) { Title = "Open"; }
        public string FileName { get { return Field.Text; } set { Field.Text = value; } }
        public string DefaultExt { get; set; }
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public bool AddExtension { get; set; }

        // The pattern of the filter's FilterIndex-th pair ("XML Files (*.xml)|*.xml" gives "*.xml").
        protected override string Pattern
        {
            get
            {
                string[] f = (Filter ?? "").Split('|');
                int i = 2 * Math.Max(FilterIndex, 1) - 1;
                return i < f.Length && f[i].Trim().Length > 0 ? f[i].Trim() : "*";
            }
        }
    }

    // Browses the controller's folders; SelectedPath is the absolute path of the folder chosen.
    public class GTPUFolderBrowserDialog : TpsTextDialog
    {
        public GTPUFolderBrowserDialog() : base(true, false) { Title = "Select Folder"; }
        public string SelectedPath { get { return Field.Text; } set { Field.Text = value; } }
    }

    public delegate void MessageBoxEventHandler(object sender, MessageBoxEventArgs e);

    public class MessageBoxEventArgs : EventArgs
    {
        public MessageBoxEventArgs(WF.DialogResult result) { DialogResult = result; }
        public WF.DialogResult DialogResult { get; private set; }
    }

    // A message shown over the current view; Show returns at once and the answer goes to the callback.
    public class GTPUMessageBox : TpsForm
    {
        // Message boxes not answered yet, oldest first (also those that found no window to show in).
        public static readonly List<GTPUMessageBox> Open = new List<GTPUMessageBox>();
        public static GTPUMessageBox LastShown { get; private set; }

        private readonly MessageBoxEventHandler callback;
        private readonly List<WF.DialogResult> choices = new List<WF.DialogResult>();

        public string Message { get; private set; }
        public string Caption { get; private set; }

        private GTPUMessageBox(MessageBoxEventHandler cb, string text, string caption, WF.MessageBoxButtons buttons)
        {
            callback = cb;
            Message = text ?? "";
            Caption = caption ?? "";
            if (buttons == WF.MessageBoxButtons.YesNo) choices.AddRange(new[] { WF.DialogResult.Yes, WF.DialogResult.No });
            else choices.Add(WF.DialogResult.OK);

            BackColor = Color.DimGray;
            WF.Panel box = new WF.Panel { Size = new Size(440, 220), BackColor = Color.White, BorderStyle = WF.BorderStyle.FixedSingle };
            box.Location = new Point((Width - box.Width) / 2, (Height - box.Height) / 2);
            box.Anchor = WF.AnchorStyles.None;
            WF.FlowLayoutPanel row = new WF.FlowLayoutPanel { Dock = WF.DockStyle.Bottom, Height = 46, FlowDirection = WF.FlowDirection.RightToLeft };
            for (int i = choices.Count - 1; i >= 0; i--)
            {
                WF.DialogResult r = choices[i];
                WF.Button b = new WF.Button { Text = r.ToString(), Size = new Size(90, 36), Font = TpsFont.Font12b };
                b.Click += delegate { Press(r); };
                row.Controls.Add(b);
            }
            WF.Label body = new WF.Label { Text = Message, Dock = WF.DockStyle.Fill, Font = TpsFont.Font11b, Padding = new WF.Padding(8) };
            WF.Label title = new WF.Label { Text = Caption, Dock = WF.DockStyle.Top, Height = 28, Font = TpsFont.Font12b, BackColor = Color.LightSteelBlue };
            box.Controls.Add(body);
            box.Controls.Add(row);
            box.Controls.Add(title);
            Controls.Add(box);
        }

        public static void Show(WF.Control parent, MessageBoxEventHandler cb, string text)
        {
            Show(parent, cb, text, "", WF.MessageBoxIcon.None, WF.MessageBoxButtons.OK);
        }

        public static void Show(WF.Control parent, MessageBoxEventHandler cb, string text, string caption,
            WF.MessageBoxIcon icon, WF.MessageBoxButtons buttons)
        {
            WF.Control host = HostFor(parent, null);
            if (host != null && host.InvokeRequired)
            {
                host.Invoke(new Action(delegate { Show(parent, cb, text, caption, icon, buttons); }));
                return;
            }
            GTPUMessageBox mb = new GTPUMessageBox(cb, text, caption, buttons);
            Open.Add(mb);
            LastShown = mb;
            if (host != null)
            {
                mb.Bounds = host.ClientRectangle;
                mb.Anchor = WF.AnchorStyles.Top | WF.AnchorStyles.Left | WF.AnchorStyles.Right | WF.AnchorStyles.Bottom;
                host.Controls.Add(mb);
                mb.BringToFront();
            }
        }

        // Presses one of the box's buttons: removes the box and answers the callback.
        public void Press(WF.DialogResult result)
        {
            if (!choices.Contains(result))
                throw new ArgumentException("The message box has no " + result + " button.");
            if (!Open.Remove(this)) return;
            CloseMe();
            if (callback != null) callback(this, new MessageBoxEventArgs(result));
        }
    }
}
