namespace DrameTec.Calendar2
{
    /// <summary>
    /// Type of the time selector
    /// </summary>
    public enum TimeSelectorType
    {
        /// <summary>
        /// A 24 hour clock will be used
        /// </summary>
        Hour24 = 0,
        
        /// <summary>
        /// A 12 hour clock will be used
        /// </summary>
        Hour12 = 1,
    }
}
