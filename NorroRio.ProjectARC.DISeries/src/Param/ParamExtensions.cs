/*
 * Pairs each device parameter enum (RJ switch, initial display, max/min reset, alarm reset,
 * external input, alarm phase) with two extension methods. GetDisplayName maps a member to its
 * label string from the Resources class. GetCode turns it into the short code value. Both reject
 * values outside the enum by throwing InvalidEnumArgumentException, so a value cast from an
 * unlisted integer never yields a label or code. The classes share no state and can be called in
 * any order.
 */
using System;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    #region RjSwitch Extensions

    public static class RjSwitchExtensions
    {
        /// <summary>
        /// Only the two members named in the switch get a label; any other value, such as one cast
        /// from an arbitrary integer, falls to the default and throws.
        /// </summary>
        public static string GetDisplayName(this RjSwitch rj)
        {
            switch (rj)
            {
                case RjSwitch.Active:
                    return Resources.DI5_Param_RjSwitch_Active;
                case RjSwitch.Inactive:
                    return Resources.DI5_Param_RjSwitch_Inactive;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("rj", (short)rj, rj.GetType());
            }
        }

        /// <summary>
        /// The code is simply the enum's numeric value narrowed to short, so the enum declaration
        /// decides what gets sent or stored.
        /// </summary>
        public static short GetCode(this RjSwitch rj)
        {
            // Enum.IsDefined checks against the enum's declared members, so a value like
            // (RjSwitch)99, when no member equals 99, fails here and throws below instead of
            // returning 99.
            if (Enum.IsDefined(typeof(RjSwitch), rj))
                return (short)rj;

            throw new System.ComponentModel.InvalidEnumArgumentException("rj", (short)rj, rj.GetType());
        }
    }

    #endregion

    #region Initial Display Extensions

    public static class InitialDisplayExtensions
    {
        /// <summary>
        /// Pv, Max and Min each have their own resource string; any other value throws.
        /// </summary>
        public static string GetDisplayName(this InitialDisplay display)
        {
            switch (display)
            {
                case InitialDisplay.Pv:
                    return Resources.DI5_Param_InitialDisplay_Pv;
                case InitialDisplay.Max:
                    return Resources.DI5_Param_InitialDisplay_Max;
                case InitialDisplay.Min:
                    return Resources.DI5_Param_InitialDisplay_Min;
                default:
                    // Unlike the other classes, this one passes the bad value as int rather than
                    // short; both convert to the exception's int parameter.
                    throw new System.ComponentModel.InvalidEnumArgumentException("display", (int)display, display.GetType());
            }
        }

        /// <summary>
        /// GetDisplayName accepts only the members listed in its switch, while this check accepts
        /// any value the enum defines.
        /// </summary>
        public static short GetCode(this InitialDisplay display)
        {
            if (Enum.IsDefined(typeof(InitialDisplay), display))
                return (short)display;

            throw new System.ComponentModel.InvalidEnumArgumentException("display", (int)display, display.GetType());
        }
    }

    #endregion

    #region Reset Max/Min Mode Extensions

    public static class ResetMaxMinModeExtensions
    {
        /// <summary>
        /// Only None and Reset have labels; anything else reaches the default and throws.
        /// </summary>
        public static string GetDisplayName(this ResetMaxMinMode mode)
        {
            switch (mode)
            {
                case ResetMaxMinMode.None:
                    return Resources.DI5_Param_ResetMaxMinMode_None;
                case ResetMaxMinMode.Reset:
                    return Resources.DI5_Param_ResetMaxMinMode_Reset;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("mode", (short)mode, mode.GetType());
            }
        }

        /// <summary>
        /// Returns the defined value unchanged as short and throws for anything not declared in
        /// ResetMaxMinMode.
        /// </summary>
        public static short GetCode(this ResetMaxMinMode mode)
        {
            if (Enum.IsDefined(typeof(ResetMaxMinMode), mode))
                return (short)mode;

            throw new System.ComponentModel.InvalidEnumArgumentException("mode", (short)mode, mode.GetType());
        }
    }

    #endregion

    #region Reset Alarm Mode Extensions

    public static class ResetAlarmModeExtensions
    {
        /// <summary>
        /// Follows the same two-member pattern as ResetMaxMinMode, but reads its labels from
        /// separate alarm resource strings.
        /// </summary>
        public static string GetDisplayName(this ResetAlarmMode mode)
        {
            switch (mode)
            {
                case ResetAlarmMode.None:
                    return Resources.DI5_Param_ResetAlarmMode_None;
                case ResetAlarmMode.Reset:
                    return Resources.DI5_Param_ResetAlarmMode_Reset;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("mode", (short)mode, mode.GetType());
            }
        }

        public static short GetCode(this ResetAlarmMode mode)
        {
            if (Enum.IsDefined(typeof(ResetAlarmMode), mode))
                return (short)mode;

            throw new System.ComponentModel.InvalidEnumArgumentException("mode", (short)mode, mode.GetType());
        }
    }

    #endregion

    #region External Input Extensions

    public static class ExternalInputExtensions
    {
        /// <summary>
        /// Five members have labels, from OFF through HoldMaxMin; the switch must gain a case
        /// whenever a member is added, or the new member will throw here.
        /// </summary>
        public static string GetDisplayName(this ExternalInput input)
        {
            switch (input)
            {
                case ExternalInput.OFF:
                    return Resources.DI5_Param_ExternalInput_OFF;
                case ExternalInput.ResetAlarm:
                    return Resources.DI5_Param_ExternalInput_ResetAlarm;
                case ExternalInput.PvHold:
                    return Resources.DI5_Param_ExternalInput_PvHold;
                case ExternalInput.ResetMaxMin:
                    return Resources.DI5_Param_ExternalInput_ResetMaxMin;
                case ExternalInput.HoldMaxMin:
                    return Resources.DI5_Param_ExternalInput_HoldMaxMin;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("input", (short)input, input.GetType());
            }
        }

        /// <summary>
        /// Validation relies only on the enum declaration, so a newly added ExternalInput member
        /// gets a code at once even if it has no label yet.
        /// </summary>
        public static short GetCode(this ExternalInput input)
        {
            if (Enum.IsDefined(typeof(ExternalInput), input))
                return (short)input;

            throw new System.ComponentModel.InvalidEnumArgumentException("input", (short)input, input.GetType());
        }
    }

    #endregion

    #region Alarm Phase Extensions

    public static class AlarmPhaseExtensions
    {
        /// <summary>
        /// Normal and Reverse are the only phases with labels.
        /// </summary>
        public static string GetDisplayName(this AlarmPhase phase)
        {
            switch (phase)
            {
                case AlarmPhase.Normal:
                    return Resources.DI5_Param_AlarmPhase_Normal;
                case AlarmPhase.Reverse:
                    return Resources.DI5_Param_AlarmPhase_Reverse;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("phase", (short)phase, phase.GetType());
            }
        }

        /// <summary>
        /// An undefined phase throws here before it can become a short code.
        /// </summary>
        public static short GetCode(this AlarmPhase phase)
        {
            if (Enum.IsDefined(typeof(AlarmPhase), phase))
                return (short)phase;

            throw new System.ComponentModel.InvalidEnumArgumentException("phase", (short)phase, phase.GetType());
        }
    }

    #endregion
}
