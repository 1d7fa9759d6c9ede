/*
 * Gives each ForeColor value a localized name and a numeric code for the parameter. Both methods
 * reject values outside the declared members.
 */
using System;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    public static class ForeColorExtensions
    {
        public static string GetDisplayName(this ForeColor color)
        {
            switch (color)
            {
                case ForeColor.Red:
                    return Resources.DI5_Param_ForeColor_Red;
                case ForeColor.Green:
                    return Resources.DI5_Param_ForeColor_Green;
                case ForeColor.RedGreen:
                    return Resources.DI5_Param_ForeColor_RedGreen;
                case ForeColor.GreenRed:
                    return Resources.DI5_Param_ForeColor_GreenRed;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("color", (int)color, color.GetType());
            }
        }

        public static short GetCode(this ForeColor color)
        {
            // The code is the enum's own underlying number narrowed to short. Enum.IsDefined
            // admits only declared members, so a value like (ForeColor)99 throws rather than
            // passing through.
            if (Enum.IsDefined(typeof(ForeColor), color))
                return (short)color;

            throw new System.ComponentModel.InvalidEnumArgumentException("color", (int)color, color.GetType());
        }
    }
}
