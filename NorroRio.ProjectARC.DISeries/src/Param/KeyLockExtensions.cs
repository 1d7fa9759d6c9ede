using System;
using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// <see cref="KeyLock"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class KeyLockExtensions
    {
        /// <summary>
        /// キーロック設定の表示名を取得します。
        /// </summary>
        /// <param name="keyLock">キーロック設定。</param>
        /// <returns>キーロック設定の表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// キーロック設定に定義されていない値が指定された。
        /// </exception>
        public static string GetDisplayName(this KeyLock keyLock)
        {
            // ON and OFF names come from resources so they follow the UI language.
            switch (keyLock)
            {
            case KeyLock.OFF:
                return Resources.DI5_Param_KeyLock_OFF;
            case KeyLock.ON:
                return Resources.DI5_Param_KeyLock_ON;
            default:
                throw new InvalidEnumArgumentException(nameof(keyLock), (int)keyLock, keyLock.GetType());
            }
        }

        /// <summary>
        /// <see cref="KeyLock"/> 型から短縮コードに変換します。
        /// </summary>
        /// <param name="keyLock">キーロックを表す <see cref="KeyLock"/> 型の値。</param>
        /// <returns>指定した <see cref="KeyLock"/> 型の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// 指定した値がキーロック項目に定義されていない。
        /// </exception>
        public static short GetCode(this KeyLock keyLock)
        {
            // The code sent is the enum's numeric value; IsDefined stops an arbitrary cast number
            // from being passed through as a code.
            if (Enum.IsDefined(typeof(KeyLock), keyLock))
            {
                return (short)keyLock;
            }

            throw new InvalidEnumArgumentException(nameof(keyLock), (int)keyLock, keyLock.GetType());
        }
    }
}
