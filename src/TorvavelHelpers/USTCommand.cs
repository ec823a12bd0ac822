using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Enum for the commands written to the power source's command registers.
    /// </summary>
    public enum USTCommand
    {
        /// <summary>
        /// Values are explicit; the power source acts on the number written.
        /// </summary>
        LoadParameterObject = 1,
        CreateJob = 2,
        StoreJob = 3,
        DeleteJob = 4,
    }
}
