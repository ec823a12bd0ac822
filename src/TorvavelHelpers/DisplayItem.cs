/*
 * Pairs one or two indices with display text for selection lists. ToString returns the text, so
 * list controls show it. Equality compares Index, Index2 and Text. The two-argument constructor
 * leaves Index2 at -1, which separates wire-size items from material and gas items.
 */
using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    public class DisplayItem
    {
        public int Index;
        string Text;

        public DisplayItem() { }
        public DisplayItem(int wiresizeIndex, string Text)
        {
            this.Index = wiresizeIndex;
            this.Text = Text;
        }

        public int Index2 = -1;

        //For combobox with material and gastypes in one combobox
        public DisplayItem(int gastypeIndex, int materialIndex, string Text)
        {
            this.Index = gastypeIndex;
            this.Index2 = materialIndex;
            this.Text = Text;
        }

        public override string ToString()
        {
            return this.Text;
        }
        public override bool Equals(Object obj)
        {
            DisplayItem p = obj as DisplayItem;
            if ((object)p == null)
                return false;

            return Equals(p);
        }
        public bool Equals(DisplayItem p)
        {
            return ((Index == p.Index) && (Index2 == p.Index2) && Text == p.Text);
        }

        /// <summary>
        /// Hashing uses the text alone. This stays consistent with Equals because equal items
        /// always have equal text.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
