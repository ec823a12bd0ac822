/*
 * Holds a minimum and maximum value. Characteristic.AddFeederLimits stores one of these as the
 * wire feed limits.
 */
namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Holds the technical limits.
    /// </summary>
	public class ProgramLimits
	{
        public double Min;
        public double Max;

        public ProgramLimits()
        {
        }

        public ProgramLimits(double Min, double Max)
        {
            this.Min = Min;
            this.Max = Max;
        }
	}
}
