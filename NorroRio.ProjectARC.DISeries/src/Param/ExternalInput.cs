/*
 * Chooses what the external input does: nothing, alarm reset, PV hold, or max/min reset or hold,
 * coded 0 to 4.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum ExternalInput : short
    {
        /// <summary>なし</summary>
        OFF = 0,
        /// <summary>警報動作リセット</summary>
        ResetAlarm = 1,
        /// <summary>PV ホールド</summary>
        PvHold = 2,
        /// <summary>最大最小値リセット</summary>
        ResetMaxMin = 3,
        /// <summary>最大最小値ホールド</summary>
        HoldMaxMin = 4,
    }
}
