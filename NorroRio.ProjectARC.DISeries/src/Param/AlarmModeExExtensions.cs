/*
 * Turns AlarmModeEx values into localized display names and numeric short codes. Both methods
 * throw InvalidEnumArgumentException for values they do not accept.
 */
using System;
using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// <see cref="AlarmModeEx"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class AlarmModeExExtensions
    {
        /// <summary>
        /// アラームモード（拡張）の表示名を取得します。
        /// </summary>
        /// <param name="mode">アラームモード（拡張）。</param>
        /// <returns>アラームモード（拡張）の表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// アラームモード（拡張）に定義されていない値が指定された。
        /// </exception>
        public static string GetDisplayName(this AlarmModeEx mode)
        {
            // Only these four members have a name; any other value, even another declared member
            // of AlarmModeEx, falls to the default and throws.
            switch (mode)
            {
            case AlarmModeEx.None:
                return Resources.DI5_Param_AlarmModeEx_None;
            case AlarmModeEx.Wait:
                return Resources.DI5_Param_AlarmModeEx_Wait;
            case AlarmModeEx.Keep:
                return Resources.DI5_Param_AlarmModeEx_Keep;
            case AlarmModeEx.WaitKeep:
                return Resources.DI5_Param_AlarmModeEx_WaitKeep;
            default:
                throw new InvalidEnumArgumentException(nameof(mode), (int)mode, mode.GetType());
            }
        }

        /// <summary>
        /// <see cref="AlarmModeEx"/> 型から短縮コードに変換します。
        /// </summary>
        /// <param name="mode">アラームモードを表す <see cref="AlarmModeEx"/> 型の値。</param>
        /// <returns>指定した <see cref="AlarmModeEx"/> 型の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// 指定した値がアラームモード（拡張）に定義されていない。
        /// </exception>
        public static byte GetCode(this AlarmModeEx mode)
        {
            // Enum.IsDefined accepts only declared members, so an undeclared number cast to
            // AlarmModeEx throws here instead of becoming a code.
            if (Enum.IsDefined(typeof(AlarmModeEx), mode))
            {
                // The code is the member's underlying numeric value, so renumbering AlarmModeEx
                // changes the codes produced.
                return (byte)mode;
            }

            throw new InvalidEnumArgumentException(nameof(mode), (int)mode, mode.GetType());
        }
    }
}
