/*
 * Expanded alarm option of a model: None (0) or TwoPoints (1).
 */
namespace NorroRio.ProjectARC.DISeries.Model
{
    public enum ExpandedAlarm : int
    {
        None = 0x00,
        TwoPoints = 1,
    }
}
