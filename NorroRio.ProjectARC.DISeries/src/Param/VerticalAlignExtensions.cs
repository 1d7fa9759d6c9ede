/*
 * Supplies the localized name of a VerticalAlign value, Normal or Reverse, and its short parameter
 * code.
 */
using System;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    public static class VerticalAlignExtensions
    {
        public static string GetDisplayName(this VerticalAlign align)
        {
            switch (align)
            {
                case VerticalAlign.Normal:
                    return Resources.DI5_Param_VerticalAlign_Normal;
                case VerticalAlign.Reverse:
                    return Resources.DI5_Param_VerticalAlign_Reverse;
                default:
                    // The exception reports the parameter name, the raw integer and the enum type,
                    // so the rejected value shows in its message.
                    throw new System.ComponentModel.InvalidEnumArgumentException("align", (int)align, align.GetType());
            }
        }

        public static short GetCode(this VerticalAlign align)
        {
            // Narrowing to short keeps the member's numeric value. An undeclared value throws
            // InvalidEnumArgumentException naming the parameter align.
            if (Enum.IsDefined(typeof(VerticalAlign), align))
                return (short)align;

            throw new System.ComponentModel.InvalidEnumArgumentException("align", (int)align, align.GetType());
        }
    }
}
