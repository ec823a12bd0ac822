using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Enum for comunicate with the welder
    /// </summary>
    public enum IOState
    {
        /// <summary>
        /// Unknown covers the state before any connection result is known.
        /// </summary>
        Connected,
        Disconnected,
        Unknown
    }
}
