/*
 * Defines alarm modes and their extended variants. Extension methods give each mode a display text
 * from resources, a one-byte code for the device, and the extended modes allowed with it.
 */
using System;
using System.Collections.Generic;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// Byte-backed so a mode fits one code byte; Fail uses 15 (0xF), leaving 3 to 14 undefined.
    /// </summary>
    public enum AlarmMode : byte
    {
        /// <summary>通常</summary>
        None = 0,
        /// <summary>Ch.1, Ch.2 PV Alm1 H</summary>
        PvH = 1,
        /// <summary>Ch.1, Ch.2 PV Alm1 L</summary>
        PvL = 2,
        Fail = 0xf,
    }

    public static class AlarmModeExtensions
    {
        /// <summary>0:None / 1:PV AL1 H / 2:PV AL1 L / 15: Sensor Break or Under-range </summary>
        public static string GetDisplayName(this AlarmMode mode)
        {
            // Any value outside the four defined modes throws InvalidEnumArgumentException rather
            // than returning a blank name.
            switch (mode)
            {
                case AlarmMode.None: return Properties.Resources.DI5_Param_AlarmMode_None;
                case AlarmMode.PvH: return Properties.Resources.DI5_Param_AlarmMode_PvH;
                case AlarmMode.PvL: return Properties.Resources.DI5_Param_AlarmMode_PvL;
                case AlarmMode.Fail: return Properties.Resources.DI5_Param_AlarmMode_Fail;
                default: throw new System.ComponentModel.InvalidEnumArgumentException("mode", (int)mode, mode.GetType());
            }
        }

        /// <summary>0:None / 1:PV AL1 H / 2:PV AL1 L / 15: Sensor Break or Under-range </summary>
        public static byte GetCode(this AlarmMode mode)
        {
            // IsDefined rejects casts such as (AlarmMode)5, so only 0, 1, 2 and 15 are returned;
            // the code is the enum's own value.
            if (System.Enum.IsDefined(typeof(AlarmMode), mode))
            {
                return (byte)mode;
            }
            else
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("mode", (int)mode, mode.GetType());
            }
        }

        /// <summary>
        /// This is an iterator, so an undefined mode throws only when the sequence is first
        /// enumerated, not when the method is called.
        /// </summary>
        public static IEnumerable<AlarmModeEx> GetAlarmModeEx(this AlarmMode mode)
        {
            switch (mode)
            {
                // Both PV alarms allow all four extended modes, None through WaitKeep, in value
                // order.
                case AlarmMode.PvH:
                case AlarmMode.PvL:
                    {
                        yield return AlarmModeEx.None;
                        yield return AlarmModeEx.Wait;
                        yield return AlarmModeEx.Keep;
                        yield return AlarmModeEx.WaitKeep;
                        break;
                    }
                // With no alarm or with Fail, only None is offered, so callers get a one-item
                // sequence.
                case AlarmMode.None:
                case AlarmMode.Fail:
                    {
                        yield return AlarmModeEx.None;
                        break;
                    }
                default:
                    {
                        throw new System.ComponentModel.InvalidEnumArgumentException("mode", (int)mode, mode.GetType());
                    }
            }
        }
    }

    /// <summary>
    /// 警報モード 拡張
    /// </summary>
    public enum AlarmModeEx : byte
    {
        /// <summary>通常</summary>
        None = 0,
        /// <summary>ウェイトあり</summary>
        Wait = 1,
        /// <summary>ホールドあり</summary>
        Keep = 2,
        /// <summary>ウェイトとホールドあり</summary>
        WaitKeep = 3,
    }
}
