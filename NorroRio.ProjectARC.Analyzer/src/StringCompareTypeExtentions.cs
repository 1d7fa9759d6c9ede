/*
 * Maps each StringCompareType value to its display text from the project's resource strings, and
 * throws for any value outside the four handled members.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Analyzer
{
    public static class StringCompareTypeExtentions
    {
        public static string GetDisplayName(this StringCompareType stringCompareType)
        {
            switch (stringCompareType)
            {
                case StringCompareType.All:
                    return Analyzer.Properties.Resources.StringCompareType_All;
                case StringCompareType.Match:
                    return Analyzer.Properties.Resources.StringCompareType_Match;
                case StringCompareType.Contain:
                    return Analyzer.Properties.Resources.StringCompareType_Contain;
                case StringCompareType.NotContain:
                    return Analyzer.Properties.Resources.StringCompareType_NotContain;
                default:
                    // Reached by any integer cast to the enum that matches no case; the exception
                    // carries that raw integer and the enum type so the bad value is visible to
                    // the caller.
                    throw new InvalidEnumArgumentException("stringCompareType", (int)stringCompareType, stringCompareType.GetType());
            }
        }
    }
}
