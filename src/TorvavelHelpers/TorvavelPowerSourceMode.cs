using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Enum with the avaluable modes for the power source.
    /// </summary>
    public enum TorvavelPowerSourceMode
    {
        /// <summary>
        /// Standard MIG/MAG Welding
        /// </summary>
        MIGStandard,
        /// <summary>
        /// MIG/MAG PULS Welding
        /// </summary>
        MIGPulse,
        /// <summary>
        /// JOB Mode with process lines
        /// </summary>
        Job,
        /// <summary>
        /// Some internal stuff; i.e. JOB mode but setup for a "dummy" welding ( no real Welding )
        /// </summary>
        Internal,
        /// <summary>
        /// PSA stuff
        /// </summary>
        MIGManual,
        /// <summary>
        /// Process for Welding Magnets
        /// </summary>
        CC_CV,
        /// <summary>
        /// General TIG welding 
        /// </summary>
        TIG,
        /// <summary>
        /// Metall transfer technology
        /// </summary>
        MIG_CMT,

        /// <summary>
        /// enum size indicator.
        /// </summary>
        enumSize
    }
}
