/// <summary>
/// Paper size classes by page height in inches
/// </summary>
public enum PaperSizesUS
{
    /// <summary>
    /// The values are column indices into the inch results array and must stay between 0 and 8.
    /// </summary>
    PageLetter = 0,
    PageLegal = 1,
    PageTabloid = 2,
    PageC = 3,
    PageD = 4,
    PageE = 5,
    PageLarger = 6,
    PageSmaller = 7,
    PageOther = 8
}
