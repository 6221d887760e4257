namespace norviNia.EProcess.Core
{
    /// <summary>
    /// Normal is zero, so an unset value reads as Normal, and Low sorts above it numerically.
    /// </summary>
    public enum WorkImportance : int
    {
        Normal = 0,

        Low = 1,

        High = 2,

        // the names the process editor (norviNia.EProcess.Editor) uses for the same values
        low = Normal, middle = Low, Important = Low, high = High, VeryImportant = High
    }
}
