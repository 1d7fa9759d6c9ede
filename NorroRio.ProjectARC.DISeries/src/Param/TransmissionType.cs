/*
 * Picks the transmitted value: input display, maximum or minimum, coded 0 to 2.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum TransmissionType : short
    {
        /// <summary>入力表示</summary>
        Pv = 0,
        /// <summary>最大値</summary>
        Max = 1,
        /// <summary>最小値</summary>
        Min = 2,
    }
}
