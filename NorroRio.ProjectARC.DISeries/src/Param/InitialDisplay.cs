/*
 * Selects which value shows first: PV, maximum or minimum, coded 0 to 2.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum InitialDisplay : int
    {
        /// <summary>PV</summary>
        Pv = 0,
        /// <summary>Max</summary>
        Max = 1,
        /// <summary>Min</summary>
        Min = 2,
    }
}
