/*
 * Lists the ways a report file name can end, and turns each way into a caption or into the text
 * appended to the name. Both methods throw InvalidEnumArgumentException for a value outside the
 * three defined members.
 */
using System;
using System.ComponentModel;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>What follows the file name of each report.</summary>
    public enum SuffixType
    {
        None,
        Number,
        YearMonth,
    }

    public static class SuffixTypeExtensions
    {
        public static string GetDisplayName(this SuffixType suffix)
        {
            switch (suffix)
            {
                case SuffixType.None: return Resources.SuffixType_None;
                case SuffixType.Number: return Resources.SuffixType_Number;
                case SuffixType.YearMonth: return Resources.SuffixType_YearMonth;
                default: throw new InvalidEnumArgumentException(nameof(suffix), (int)suffix, suffix.GetType());
            }
        }

        /// <summary>Nothing, "_" and the report's number, or "_" and its year and month (yyyyMM).</summary>
        public static string Create(this SuffixType suffix, int number, DateTime month)
        {
            switch (suffix)
            {
                case SuffixType.None: return string.Empty;
                // Number 3 gives "_3"; the month argument is ignored here.
                case SuffixType.Number: return "_" + number;
                // Only year and month are used, as six digits; the number argument is ignored
                // here.
                case SuffixType.YearMonth: return "_" + month.ToString("yyyyMM");
                default: throw new InvalidEnumArgumentException(nameof(suffix), (int)suffix, suffix.GetType());
            }
        }
    }
}
