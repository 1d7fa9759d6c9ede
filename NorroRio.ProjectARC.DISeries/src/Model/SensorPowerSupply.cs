/*
 * Sensor power supply option of a model: None (0) or Vdc24 (1).
 */
namespace NorroRio.ProjectARC.DISeries.Model
{
    public enum SensorPowerSupply : int
    {
        None = 0x00,
        Vdc24 = 1,
    }
}
