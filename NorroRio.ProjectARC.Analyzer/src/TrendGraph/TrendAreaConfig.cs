/*
 * Defines the choices a trend area offers and the settings it is drawn with. Three enums name the
 * unit of the compare shift, the spacing of the rules and the thickness of lines. Their extension
 * methods give each member its caption from the resources and throw InvalidEnumArgumentException
 * for any undefined value. TrendAreaConfig holds plain settable properties whose initializers are
 * the defaults a new area starts with.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>Unit of the span a compared trend is shifted by.</summary>
    public enum CompareSpanUnitType
    {
        Month,
        Day,
        Hour,
    }

    /// <summary>How close the rules of the trend area lie.</summary>
    public enum RuleInterval
    {
        Fine,
        Normal,
        Coarse,
    }

    /// <summary>Thickness of a drawn line.</summary>
    public enum SeriesThickness
    {
        Thin,
        Normal,
        Thick,
    }

    /// <summary>
    /// Each method maps one enum to its caption; a member added to an enum needs a case here, or
    /// asking for its caption throws.
    /// </summary>
    public static class TrendGraphTypeExtensions
    {
        public static string GetDisplayName(this CompareSpanUnitType unit)
        {
            switch (unit)
            {
                case CompareSpanUnitType.Month: return Resources.CompareSpanUnitType_Month;
                case CompareSpanUnitType.Day: return Resources.CompareSpanUnitType_Day;
                case CompareSpanUnitType.Hour: return Resources.CompareSpanUnitType_Hour;
                default: throw new InvalidEnumArgumentException(nameof(unit), (int)unit, unit.GetType());
            }
        }

        public static string GetDisplayName(this RuleInterval interval)
        {
            switch (interval)
            {
                case RuleInterval.Fine: return Resources.RuleInterval_Fine;
                case RuleInterval.Normal: return Resources.RuleInterval_Normal;
                case RuleInterval.Coarse: return Resources.RuleInterval_Coarse;
                default: throw new InvalidEnumArgumentException(nameof(interval), (int)interval, interval.GetType());
            }
        }

        public static string GetDisplayName(this SeriesThickness thickness)
        {
            switch (thickness)
            {
                case SeriesThickness.Thin: return Resources.SeriesThickness_Thin;
                case SeriesThickness.Normal: return Resources.SeriesThickness_Normal;
                case SeriesThickness.Thick: return Resources.SeriesThickness_Thick;
                default: throw new InvalidEnumArgumentException(nameof(thickness), (int)thickness, thickness.GetType());
            }
        }
    }

    /// <summary>How a trend area is drawn.</summary>
    public class TrendAreaConfig
    {
        /// <summary>
        /// Defaults to the sans-serif family from Definition at 9 points, the same font the printed
        /// reports use.
        /// </summary>
        public Font Font { get; set; } = new Font(Definition.DefaultFontFamily, 9);
        public Color BackColor { get; set; } = Color.White;
        public Color AxisTimeForeColor { get; set; } = Color.Black;
        public Color RuleColor { get; set; } = Color.LightGray;
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        /// <summary>
        /// Off by default; with the next two defaults, a compared trend is shifted by one day.
        /// </summary>
        public bool ShowCompare { get; set; }
        public CompareSpanUnitType CompareSpanUnit { get; set; } = CompareSpanUnitType.Day;
        public int CompareSpan { get; set; } = 1;
        public RuleInterval RuleInterval { get; set; } = RuleInterval.Normal;
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int AxisScaleIndex { get; set; }
        /// <summary>
        /// Cursors A and B default to normal thickness in red and blue; the plain cursor defaults
        /// to thin green.
        /// </summary>
        public SeriesThickness CursorASize { get; set; } = SeriesThickness.Normal;
        public Color CursorAColor { get; set; } = Color.Red;
        public SeriesThickness CursorBSize { get; set; } = SeriesThickness.Normal;
        public Color CursorBColor { get; set; } = Color.Blue;
        public SeriesThickness CursorSize { get; set; } = SeriesThickness.Thin;
        public Color CursorColor { get; set; } = Color.Green;
    }
}
