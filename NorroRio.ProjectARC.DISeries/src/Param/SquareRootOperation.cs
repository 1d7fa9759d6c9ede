/*
 * Turns square-root operation on or off; OFF is 0, ON is 1.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum SquareRootOperation : short
    {
        /// <summary>平方根動作しない</summary>
        OFF = 0,//OFF
        /// <summary>平方根動作する</summary>
        ON = 1,//ON
    }
}
