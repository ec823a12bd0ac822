using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Enum with the avaluable Job types for the powersource.
    /// </summary>
    public enum TorvavelJobType
    {
        /// <summary>
        /// Standard MIG/MAG Welding
        /// </summary>
        MIGStandard = 0,
        /// <summary>
        /// MIG/MAG PULS Welding
        /// </summary>
        MIGPulse = 1,
        /// <summary>
        /// some kind of Welding, not used.
        /// </summary>
        Stick = 2,
        /// <summary>
        /// Tig Welding, not used.
        /// </summary>
        TIG = 3,
        /// <summary>
        /// JOB Mode with process lines, not used
        /// </summary>
        Job = 4,
        /// <summary>
        /// PSA stuff
        /// </summary>
        MIGManual = 5,
        /// <summary>
        /// Process for Welding Magnets
        /// </summary>
        CC_CV = 6,
        /// <summary>
        /// see MIGPulse ... not used
        /// </summary>
        MIG_CMT = 7,
        /// <summary>
        /// Unknown state
        /// </summary>
        NotProgrammed = 127,

        /// <summary>
        /// another state indicator.
        /// </summary>
        Invalid = 255
    }
}
