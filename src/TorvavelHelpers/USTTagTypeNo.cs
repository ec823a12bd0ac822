using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Enum for describing the different 'TagTypeNo' values.
    /// </summary>
    public enum USTTagTypeNo
    {
        /// <summary>
        /// Values are explicit; 2 and 3 are not defined.
        /// </summary>
        Integer = 0,
        Word = 1,
        Boolean = 4,
    }
}
