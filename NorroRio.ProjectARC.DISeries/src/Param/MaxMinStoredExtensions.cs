using System;
using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// <see cref="MaxMinStored"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class MaxMinStoredExtensions
    {
        /// <summary>
        /// MaxMin保存設定の表示名を取得します。
        /// </summary>
        /// <param name="stored">MaxMin保存設定。</param>
        /// <returns>MaxMin保存設定の表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// MaxMin保存設定に定義されていない値が指定された。
        /// </exception>
        public static string GetDisplayName(this MaxMinStored stored)
        {
            // Both stored settings map to localized resource text; any other value throws.
            switch (stored)
            {
            case MaxMinStored.OFF:
                return Resources.DI5_Param_MaxMinStored_OFF;
            case MaxMinStored.ON:
                return Resources.DI5_Param_MaxMinStored_ON;
            default:
                throw new InvalidEnumArgumentException(nameof(stored), (int)stored, stored.GetType());
            }
        }

        /// <summary>
        /// <see cref="MaxMinStored"/> 型から短縮コードに変換します。
        /// </summary>
        /// <param name="stored"> MaxMin保存設定を表す <see cref="MaxMinStored"/> 型の値。</param>
        /// <returns>指定した <see cref="MaxMinStored"/> 型の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// 指定した値がMaxMin保存設定に定義されていない。
        /// </exception>
        public static short GetCode(this MaxMinStored stored)
        {
            // The numeric enum value is the device code, validated by IsDefined before the cast.
            if (Enum.IsDefined(typeof(MaxMinStored), stored))
            {
                return (short)stored;
            }

            throw new InvalidEnumArgumentException(nameof(stored), (int)stored, stored.GetType());
        }
    }
}
