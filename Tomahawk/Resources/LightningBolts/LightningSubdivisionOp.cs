namespace Tomahawk.Resources.LightningBolts
{
    /// <summary>
    /// Describes the type of operation that is used when subdividing
    /// a bolt, either Jitter or JitterAndFork.
    /// </summary>
    public enum LightningSubdivisionOp
    {
        /// <summary>
        /// Jitter is simply used to recalculate locations of the bolt joints.
        /// </summary>
        Jitter,

        /// <summary>
        /// JitterAndFork will recalculate the bolt joint locations and also
        /// create any necesssary forking.
        /// </summary>
        JitterAndFork
    }
}
