using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Model
{
    /// <summary>
    /// <see cref="SensorPowerSupply"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class SensorPowerSupplyExtensions
    {
        /// <summary>
        /// センサ電源供給の短縮コードを取得します。
        /// </summary>
        /// <param name="option">センサ電源供給オプション。</param>
        /// <returns>センサ電源供給の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// センサ電源供給オプションに定義されていない値が指定された。
        /// </exception>
        public static string GetCode(this SensorPowerSupply option)
        {
            // The code is the character used for this option. None maps to "0" and Vdc24 to "1",
            // independent of the enum's numeric values.
            switch (option)
            {
            case SensorPowerSupply.None:
                return "0";
            case SensorPowerSupply.Vdc24:
                return "1";
            default:
                // Throw exception due to invalid enumeration value.
                throw new InvalidEnumArgumentException(nameof(option), (int)option, option.GetType());
            }
        }

        /// <summary>
        /// センサ電源供給オプションの表示名を取得します。
        /// </summary>
        /// <param name="option">センサ電源供給オプション。</param>
        /// <returns>センサ電源供給オプションの表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// センサ電源供給オプションに定義されていない値が指定された。
        /// </exception>
        public static string GetDisplay(this SensorPowerSupply option)
        {
            // Display text is localized. The codes above stay fixed whatever the UI language.
            switch (option)
            {
            case SensorPowerSupply.None:
                return Resources.DI5_Model_SensorPowerSupply_Disp_None;
            case SensorPowerSupply.Vdc24:
                return Resources.DI5_Model_SensorPowerSupply_Disp_Vdc24;
            default:
                // Throw exception due to invalid enumeration value.
                throw new InvalidEnumArgumentException(nameof(option), (int)option, option.GetType());
            }
        }
    }
}
