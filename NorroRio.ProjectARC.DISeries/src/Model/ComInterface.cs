/*
 * Communication interface option of a model: None, RS422A or RS485.
 */
namespace NorroRio.ProjectARC.DISeries.Model
{
    public enum ComInterface : int
    {
        None = 0x00,
        RS422A = 1,
        RS485 = 2,
    }
}
