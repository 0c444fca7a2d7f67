namespace DrameTec.Calendar2
{
    /// <summary>
    /// The type of the year selector
    /// </summary>
    public enum YearSelectorType
    {
        /// <summary>
        /// A dropdownlist for year will be used
        /// </summary>
        DropDownList = 0,
        
        /// <summary>
        /// A regular html select list for year will be used
        /// </summary>
        HtmlList = 1
    }
}
