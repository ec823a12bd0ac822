// Stand-in for the pendant SDK's forms (ABB.Robotics.Tps.Windows.Forms): plain WinForms controls, only the members the view calls.
using System;
using System.Drawing;
using WF = System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Gives the pendant controls as WinForms subclasses, with their extra properties mostly kept
    /// as plain auto-properties; NumPad types its 13 keys into Target, laid out three per row with
    /// the backspace key spanning the fifth row.
    /// </summary>
    public enum ContentAlignmentABB { MiddleCenter, MiddleLeft, TopLeft, Left }
    public enum HorAlign { Left, Center, Right }
    public enum VerAlign { Top, Middle, Center, Bottom }
    public enum LineStyle { None, Single, Etched, Line3D_2, ThreeDSunken }
    public enum SortOrder { None, Unsorted, Ascending, Descending }
    public enum ScrollImageSize { Small, Large }

    public static class TpsFont
    {
        public static readonly Font Font10 = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular, GraphicsUnit.Pixel);
        public static readonly Font Font10b = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold, GraphicsUnit.Pixel);
        public static readonly Font Font11b = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold, GraphicsUnit.Pixel);
        public static readonly Font Font12b = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold, GraphicsUnit.Pixel);
        public static readonly Font Font18b = new Font(FontFamily.GenericSansSerif, 18f, FontStyle.Bold, GraphicsUnit.Pixel);
    }

    public class TpsLabel : WF.Label
    {
        public string Title { get { return Text; } set { Text = value; } }
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; }
    }

    public class Button : WF.Button
    {
        public WF.BorderStyle BorderStyle { get; set; }

        /// <summary>
        /// Left and MiddleLeft both set MiddleLeft, and any base alignment other than MiddleLeft or
        /// TopLeft reads back as MiddleCenter, so Left is never read back.
        /// </summary>
        public new ContentAlignmentABB TextAlign
        {
            get
            {
                switch (base.TextAlign)
                {
                    case ContentAlignment.MiddleLeft: return ContentAlignmentABB.MiddleLeft;
                    case ContentAlignment.TopLeft: return ContentAlignmentABB.TopLeft;
                    default: return ContentAlignmentABB.MiddleCenter;
                }
            }
            set
            {
                base.TextAlign = value == ContentAlignmentABB.TopLeft ? ContentAlignment.TopLeft
                    : value == ContentAlignmentABB.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }
    }

    public class TextBox : WF.TextBox
    {
        public bool SelectionVisible { get; set; }
        public bool CaretVisible { get; set; }

        // Mono wraps a multi-line box whose window is made in an already shown window (a view pushed by ShowMe)
        // at its default 100 px width; wrapping again once the window exists takes the box's own width.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Multiline && WordWrap) { WordWrap = false; WordWrap = true; }
        }
    }

    // Not editable by typing, like the pendant's; out-of-range SelectedIndex values are ignored.
    public class ComboBox : WF.ComboBox
    {
        public ComboBox() { DropDownStyle = WF.ComboBoxStyle.DropDownList; }

        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { if (value >= -1 && value < Items.Count) base.SelectedIndex = value; }
        }
    }

    public class GroupBox : WF.GroupBox
    {
        public string Title { get { return Text; } set { Text = value; } }
        public HorAlign HorizontalAlign { get; set; }
        public VerAlign VerticalAlign { get; set; }
        public LineStyle LineStyle { get; set; }
    }

    public class TabPage : WF.TabPage { }

    public class TabControl : WF.TabControl
    {
        protected override WF.Control.ControlCollection CreateControlsInstance() { return new Pages(this); }

        // The designer adds each page through both Controls and TabPages: the second add is a no-op.
        private class Pages : WF.TabControl.ControlCollection
        {
            public Pages(WF.TabControl owner) : base(owner) { }
            public override void Add(WF.Control value)
            {
                if (value != null && Contains(value)) return;
                base.Add(value);
            }
        }
    }

    // Digit keys that type into Target (replacing its selection); '\b' is backspace.
    public class NumPad : WF.UserControl
    {
        private const string Keys = "789456123-0.\b";
        private readonly WF.Button[] buttons = new WF.Button[Keys.Length];

        public NumPad()
        {
            for (int i = 0; i < Keys.Length; i++)
            {
                char c = Keys[i];
                buttons[i] = new WF.Button { Text = c == '\b' ? "<-" : c.ToString(), TabStop = false };
                buttons[i].Click += delegate { PressKey(c); };
            }
            Controls.AddRange(buttons);
            Size = new Size(191, 191);
        }

        public TextBox Target { get; set; }

        /// <summary>
        /// Clamps the selection to the text, then replaces it with the key or deletes it: with
        /// "123", SelectionStart 1 and SelectionLength 1, key 5 gives "153" with the caret at 2; a
        /// backspace with no selection then removes the 5, leaving "13" with the caret at 1.
        /// </summary>
        public void PressKey(char key)
        {
            if (Target == null) return;
            string text = Target.Text;
            int start = Math.Min(Math.Max(Target.SelectionStart, 0), text.Length);
            int len = Math.Min(Math.Max(Target.SelectionLength, 0), text.Length - start);
            if (key == '\b')
            {
                if (len == 0 && start > 0) { start--; len = 1; }
                text = text.Remove(start, len);
            }
            else
            {
                text = text.Remove(start, len).Insert(start, key.ToString());
                start++;
            }
            Target.Text = text;
            Target.SelectionStart = start;
            Target.SelectionLength = 0;
        }

        protected override void OnLayout(WF.LayoutEventArgs e)
        {
            int w = ClientSize.Width / 3, h = ClientSize.Height / 5;
            for (int i = 0; i < buttons.Length; i++)
                buttons[i].SetBounds((i % 3) * w, (i / 3) * h, i == Keys.Length - 1 ? 3 * w : w, h);
            base.OnLayout(e);
        }
    }

    // A lamp with a caption: Value 0 is off, anything else on.
    public class Led : WF.Control
    {
        private int value;

        public Led()
        {
            SetStyle(WF.ControlStyles.OptimizedDoubleBuffer | WF.ControlStyles.ResizeRedraw, true);
            Size = new Size(200, 36);
        }

        public event EventHandler ValueChanged;

        public int Value
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                Invalidate();
                EventHandler h = ValueChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        public Image OnImage { get; set; }
        public Image OffImage { get; set; }
        public Image IndeterminateImage { get; set; }

        protected override void OnPaint(WF.PaintEventArgs e)
        {
            int d = Math.Max(Math.Min(Height - 8, 24), 4);
            Rectangle r = new Rectangle(4, (Height - d) / 2, d, d);
            Image img = value != 0 ? OnImage : OffImage;
            if (img != null) e.Graphics.DrawImage(img, r);
            else
            {
                using (Brush b = new SolidBrush(value != 0 ? Color.LimeGreen : Color.DimGray))
                {
                    if (this is Switch) e.Graphics.FillRectangle(b, r);
                    else e.Graphics.FillEllipse(b, r);
                }
            }
            Rectangle t = new Rectangle(r.Right + 6, 0, Math.Max(Width - r.Right - 6, 0), Height);
            WF.TextRenderer.DrawText(e.Graphics, Text, Font, t, ForeColor, WF.TextFormatFlags.VerticalCenter | WF.TextFormatFlags.Left);
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }
    }

    // A Led the user toggles by clicking; Value (0/1) is bindable through ValueChanged.
    public class Switch : Led
    {
        protected override void OnClick(EventArgs e)
        {
            Value = Value != 0 ? 0 : 1;
            base.OnClick(e);
        }

        public void PerformClick() { OnClick(EventArgs.Empty); }
    }
}
