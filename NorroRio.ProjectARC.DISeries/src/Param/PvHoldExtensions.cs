/*
 * Turns a PvHold value into its localized ON or OFF text and into the short code written for the
 * parameter.
 */
using System;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    public static class PvHoldExtensions
    {
        public static string GetDisplayName(this PvHold pvHold)
        {
            switch (pvHold)
            {
                case PvHold.OFF:
                    return Resources.DI5_Param_PvHold_OFF;
                case PvHold.ON:
                    return Resources.DI5_Param_PvHold_ON;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("pvHold", (int)pvHold, pvHold.GetType());
            }
        }

        public static short GetCode(this PvHold pvHold)
        {
            // Only declared members pass Enum.IsDefined, and the short code is the member's
            // numeric value unchanged. Anything else throws.
            if (Enum.IsDefined(typeof(PvHold), pvHold))
                return (short)pvHold;

            throw new System.ComponentModel.InvalidEnumArgumentException("pvHold", (int)pvHold, pvHold.GetType());
        }
    }
}
