/*
 * Supplies the localized name and the short parameter code for a PvHoldAction. The code is simply
 * the member's numeric value.
 */
using System;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    public static class PvHoldActionExtensions
    {
        public static string GetDisplayName(this PvHoldAction action)
        {
            switch (action)
            {
                case PvHoldAction.Pv:
                    return Resources.DI5_Param_PvHoldAction_Pv;
                case PvHoldAction.IntPv:
                    return Resources.DI5_Param_PvHoldAction_IntPv;
                default:
                    // Only Pv and IntPv have names. A member without a case here throws, even
                    // though GetCode would accept it.
                    throw new System.ComponentModel.InvalidEnumArgumentException("action", (int)action, action.GetType());
            }
        }

        public static short GetCode(this PvHoldAction action)
        {
            if (Enum.IsDefined(typeof(PvHoldAction), action))
                return (short)action;

            throw new System.ComponentModel.InvalidEnumArgumentException("action", (int)action, action.GetType());
        }
    }
}
