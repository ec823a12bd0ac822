using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Enum with the avaluable panel types.
    /// </summary>
    public enum TorvavelPanelType
    {
        /// <summary>
        /// Unknown panel.
        /// </summary>
        None = 0,
        /// <summary>
        /// Standard Torvavel panel.
        /// </summary>
        Normal,
        /// <summary>
        /// Some kind of special metall transfering panel ( CMT )
        /// </summary>
        CMT,
        /// <summary>
        /// US standard panel
        /// </summary>
        US,
        /// <summary>
        /// Special robot control panel.
        /// </summary>
        RCU5000i,
        /// <summary>
        /// Panel that may have some special functions.
        /// </summary>
        Other = 255,
        /// <summary>
        /// Explicit values keep the list in a byte range: Other is 255, and enumSize of 256 is one
        /// past the largest value, not a count of members.
        /// </summary>
        enumSize = 256
    }
}
