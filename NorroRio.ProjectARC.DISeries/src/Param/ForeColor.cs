/*
 * Display color: fixed red, fixed green, or one color switching to the other on an alarm.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum ForeColor : short
    {
        /// <summary>赤色固定</summary>
        Red = 0,
        /// <summary>緑色固定</summary>
        Green = 1,
        /// <summary>赤,緑:アラーム発生</summary>
        RedGreen = 2,
        /// <summary>緑,赤:アラーム発生</summary>
        GreenRed = 3,
    }
}
