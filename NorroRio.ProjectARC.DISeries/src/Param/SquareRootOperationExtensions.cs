/*
 * Maps SquareRootOperation to a localized display name and a numeric short code. Both methods
 * throw InvalidEnumArgumentException for values they do not accept.
 */
using System;
using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// <see cref="SquareRootOperation"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class SquareRootOperationExtensions
    {
        /// <summary>
        /// 開平演算設定の表示名を取得します。
        /// </summary>
        /// <param name="operation">開平演算設定。</param>
        /// <returns>開平演算設定の表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// 開平演算設定に定義されていない値が指定された。
        /// </exception>
        public static string GetDisplayName(this SquareRootOperation operation)
        {
            // Only OFF and ON have names; any other value, even another declared member, throws in
            // the default branch.
            switch (operation)
            {
            case SquareRootOperation.OFF:
                return Resources.DI5_Param_SquareRootOperation_OFF;
            case SquareRootOperation.ON:
                return Resources.DI5_Param_SquareRootOperation_ON;
            default:
                throw new InvalidEnumArgumentException(nameof(operation), (int)operation, operation.GetType());
            }
        }

        /// <summary>
        /// <see cref="SquareRootOperation"/> 型から短縮コードに変換します。
        /// </summary>
        /// <param name="operation">開平演算設定を表す <see cref="SquareRootOperation"/> 型の値。</param>
        /// <returns>指定した <see cref="SquareRootOperation"/> 型の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// 指定した値が開平演算設定に定義されていない。
        /// </exception>
        public static short GetCode(this SquareRootOperation operation)
        {
            // Enum.IsDefined rejects an undeclared number cast to SquareRootOperation before it
            // can become a code.
            if (Enum.IsDefined(typeof(SquareRootOperation), operation))
            {
                // The code is the member's underlying value narrowed to short, so the enum's
                // numeric values decide the codes produced.
                return (short)operation;
            }

            throw new InvalidEnumArgumentException(nameof(operation), (int)operation, operation.GetType());
        }
    }
}
