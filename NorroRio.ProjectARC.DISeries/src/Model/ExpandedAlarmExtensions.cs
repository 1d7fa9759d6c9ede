/*
 * Translates an ExpandedAlarm value into its model-code digit, its localized text and two
 * capability flags. Each switch covers only None and TwoPoints and throws
 * InvalidEnumArgumentException for anything else.
 */
using System.ComponentModel;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Model
{
    public static class ExpandedAlarmExtensions
    {
        public static string GetCode(this ExpandedAlarm option)
        {
            switch (option)
            {
                case ExpandedAlarm.None:
                    return "0";
                case ExpandedAlarm.TwoPoints:
                    return "1";
                default:
                    // Throwing here, rather than returning a default, keeps an unmapped value from
                    // yielding a wrong digit in the model code.
                    throw new InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }

        public static string GetDisplay(this ExpandedAlarm option)
        {
            switch (option)
            {
                case ExpandedAlarm.None:
                    return Resources.DI5_Model_ExpandedAlarm_Disp_None;
                case ExpandedAlarm.TwoPoints:
                    return Resources.DI5_Model_ExpandedAlarm_Disp_TwoPoints;
                default:
                    throw new InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }

        /// <summary>
        /// True only for TwoPoints. None means no expanded alarm.
        /// </summary>
        public static bool HasExpandedAlarm(this ExpandedAlarm option)
        {
            switch (option)
            {
                case ExpandedAlarm.None:
                    return false;
                case ExpandedAlarm.TwoPoints:
                    return true;
                default:
                    throw new InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }

        /// <summary>
        /// Gives the same answer as HasExpandedAlarm for both members, so TwoPoints also implies an
        /// external input. A new member needs a case in both switches.
        /// </summary>
        public static bool HasExternalInput(this ExpandedAlarm option)
        {
            switch (option)
            {
                case ExpandedAlarm.None:
                    return false;
                case ExpandedAlarm.TwoPoints:
                    return true;
                default:
                    throw new InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }
    }
}
