/*
 * On/off key lock setting as a short; OFF is 0, ON is 1.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum KeyLock : short
    {
        /// <summary>しない</summary>
        OFF = 0,
        /// <summary>する</summary>
        ON = 1,
    }
}
