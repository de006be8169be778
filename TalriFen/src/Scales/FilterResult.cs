namespace TalriFen.Scales
{
    /// <summary>
    /// Status of a serial scale's weight frame, reported as the scale's state. Underload 2 and
    /// Overload 5 are the codes NormelorScale gives underflow and overflow, for which TScale keeps
    /// the previous weight; ZeroWeight 3 is the state the drivers give an empty scale; Unstable 6 is
    /// a not-stable status of the Normelor table.
    /// </summary>
    public enum FilterResult
    {
        OK = 0,
        Stable = 0,
        Underload = 2,
        ZeroWeight = 3,
        Overload = 5,
        Unstable = 6
    }
}
