/// <summary>
/// Paper size classes by page height in mm
/// </summary>
public enum PaperSizesMetric
{
    /// <summary>
    /// The values are column indices into the metric results array; 18 to 20 are the last columns
    /// of its 21.
    /// </summary>
    PageA0 = 0,
    PageA1 = 1,
    PageA2 = 2,
    PageA3 = 3,
    PageA4 = 4,
    PageA5 = 5,
    PageASmaller = 18,
    PageALarger = 19,
    PageAOther = 20
}
