/*
 * Chooses the held value (0) or the converted input outside holding (1).
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum PvHoldAction : short
    {
        /// <summary>ホールド値</summary>
        Pv = 0,
        /// <summary>ホールドしていない間の変換された入力値</summary>
        IntPv = 1,
    }
}
