using System;
using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// <see cref="MaxMinDisplayPv"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class MaxMinDisplayPvExtensions
    {
        /// <summary>
        /// MaxMin表示（入力／演算値）設定の表示名を取得します。
        /// </summary>
        /// <param name="displayPv"> MaxMin表示（入力／演算値）設定。</param>
        /// <returns> MaxMin表示（入力／演算値）設定の表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// MaxMin表示（入力／演算値）設定に定義されていない値が指定された。
        /// </exception>
        public static string GetDisplayName(this MaxMinDisplayPv displayPv)
        {
            // OFF and ON names are localized through resources.
            switch (displayPv)
            {
            case MaxMinDisplayPv.OFF:
                return Resources.DI5_Param_MaxMinDisplayPv_OFF;
            case MaxMinDisplayPv.ON:
                return Resources.DI5_Param_MaxMinDisplayPv_ON;
            default:
                throw new InvalidEnumArgumentException(nameof(displayPv), (int)displayPv, displayPv.GetType());
            }
        }

        /// <summary>
        /// <see cref="MaxMinDisplayPv"/> 型から短縮コードに変換します。
        /// </summary>
        /// <param name="displayPv">MaxMin表示（入力／演算値）を表す <see cref="MaxMinDisplayPv"/> 型の値。</param>
        /// <returns>指定した <see cref="MaxMinDisplayPv"/> 型の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// 指定した値がMaxMin表示（入力／演算値）項目に定義されていない。
        /// </exception>
        public static short GetCode(this MaxMinDisplayPv displayPv)
        {
            // The code is the enum's numeric value, checked with IsDefined so undefined casts
            // throw instead of being sent.
            if (Enum.IsDefined(typeof(MaxMinDisplayPv), displayPv))
            {
                return (short)displayPv;
            }

            throw new InvalidEnumArgumentException(nameof(displayPv), (int)displayPv, displayPv.GetType());
        }
    }
}
