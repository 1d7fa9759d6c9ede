namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// Unit of a direct-current range; temperature ranges have none.
    /// </summary>
    public enum Unit
    {
        None,
        Milli,
        Volt,
    }

    /// <summary>
    /// Limits of an input range, and the span of decimal places its linear scale may take: when
    /// MinPos equals MaxPos the range fixes its own DecimalPlaces.
    /// </summary>
    public class Range
    {
        public decimal LimitMin { get; private set; }
        public decimal LimitMax { get; private set; }
        public int MinPos { get; private set; }
        public int MaxPos { get; private set; }
        public Unit Unit { get; private set; }
        public int DecimalPlaces { get; set; }

        public Range(decimal limitMin, decimal limitMax, int minPos, int maxPos, Unit unit)
        {
            LimitMin = limitMin;
            LimitMax = limitMax;
            MinPos = minPos;
            MaxPos = maxPos;
            Unit = unit;
        }

        /// <summary>True when the value lies within the limits, both included.</summary>
        public bool IsScale(decimal value)
        {
            return LimitMin <= value && value <= LimitMax;
        }
    }
}
