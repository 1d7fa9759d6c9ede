/*
 * Describes each RangeKind input range: a display name, a numeric short code, a Range with its
 * decimal places, and which input family it belongs to. The 29 handled kinds split into 18
 * thermocouples, 6 resistance-temperature kinds, 4 direct-voltage kinds and 1 direct-current kind.
 * Each kind is true in exactly one of IsThermocouple, IsResistanceTemperature, IsDirectVoltage and
 * IsDirectElectricity, and IsDirectCurrent combines the last two. Every switch throws
 * InvalidEnumArgumentException for a value it does not list, so a new member must be added to each
 * switch, while GetCode accepts it once it is declared.
 */
using System;
using System.ComponentModel;

using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// <see cref="RangeKind"/> 型を操作するメソッドを定義するクラスです。
    /// </summary>
    public static class RangeKindExtensions
    {
        /// <summary>
        /// レンジ設定の表示名を取得します。
        /// </summary>
        /// <param name="kind">レンジ設定。</param>
        /// <returns>レンジ設定の表示名。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static string GetDisplayName(this RangeKind kind)
        {
            // The first eleven kinds, B through L, return their own identifier through nameof, so
            // renaming one of those members also changes the text shown.
            switch (kind)
            {
            case RangeKind.B:
                return nameof(RangeKind.B);
            case RangeKind.R:
                return nameof(RangeKind.R);
            case RangeKind.S:
                return nameof(RangeKind.S);
            case RangeKind.N:
                return nameof(RangeKind.N);
            case RangeKind.K1:
                return nameof(RangeKind.K1);
            case RangeKind.K2:
                return nameof(RangeKind.K2);
            case RangeKind.E:
                return nameof(RangeKind.E);
            case RangeKind.J:
                return nameof(RangeKind.J);
            case RangeKind.T:
                return nameof(RangeKind.T);
            case RangeKind.U:
                return nameof(RangeKind.U);
            case RangeKind.L:
                return nameof(RangeKind.L);
            // These names contain hyphens, which C# identifiers cannot hold, so they are string
            // literals rather than nameof results; W_WRe5_26, for example, shows as "WRe5-WRe26".
            case RangeKind.W_WRe5_26:
                return "WRe5-WRe26";
            case RangeKind.W_WRe26:
                return "W-WRe26";
            case RangeKind.NiMo_Ni:
                return "NiMo-Ni";
            case RangeKind.CR_AuFe:
                return "CR-AuFe";
            // Platinel2 is the only thermocouple whose name comes from the resources, so it can
            // vary by culture while the others stay fixed.
            case RangeKind.Platinel2:
                return Resources.DI5_Param_RangeKind_Platinel2;
            case RangeKind.PtRh40_20:
                return "PtRh40-PtRh20";
            case RangeKind.Au_Pt:
                return "Au-Pt";
            // Direct-current names give only the magnitude and unit, with no "DC" prefix, so
            // DC20mV shows as "20mV".
            case RangeKind.DC20mV:
                return "20mV";
            case RangeKind.DC100mV:
                return "100mV";
            case RangeKind.DC5V:
                return "5V";
            case RangeKind.DC10V:
                return "10V";
            case RangeKind.DC20mA:
                return "20mA";
            // Five of the six resistance-temperature names come from the resources; PtCo below is
            // a fixed literal.
            case RangeKind.PT100ohm1:
                return Resources.DI5_Param_RangeKind_PT100ohm1;
            case RangeKind.PT100ohm2:
                return Resources.DI5_Param_RangeKind_PT100ohm2;
            case RangeKind.JPt100ohm1:
                return Resources.DI5_Param_RangeKind_JPt100ohm1;
            case RangeKind.JPt100ohm2:
                return Resources.DI5_Param_RangeKind_JPt100ohm2;
            case RangeKind.Pt50ohm:
                return Resources.DI5_Param_RangeKind_Pt50ohm;
            case RangeKind.PtCo:
                return "Pt-Co";
            // Reached by any value not listed above, such as an undeclared number cast to
            // RangeKind.
            default:
                throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
            }
        }

        /// <summary>
        /// <see cref="RangeKind"/> 型から短縮コードに変換します。
        /// </summary>
        /// <param name="kind">レンジ設定を表す <see cref="RangeKind"/> 型の値。</param>
        /// <returns>指定した <see cref="RangeKind"/> 型の短縮コード。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static short GetCode(this RangeKind kind)
        {
            // Enum.IsDefined checks against every declared member, not the 29 listed in the other
            // switches, so a newly declared kind gets a code here even while the other methods
            // still throw for it.
            if (Enum.IsDefined(typeof(RangeKind), kind))
            {
                // The short code is the member's underlying numeric value, so changing an enum
                // value changes the code produced.
                return (short)kind;
            }

            throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
        }

        /// <summary>
        /// レンジ設定に対応したレンジ情報を取得します。
        /// </summary>
        /// <param name="kind">レンジ設定。</param>
        /// <returns>レンジ情報。</returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static Range GetRange(this RangeKind kind)
        {
            // Each case builds a new Range, so setting DecimalPlaces on a returned object does not
            // affect later calls. The temperature kinds pass 1, 1 and Unit.None with one decimal
            // place. The direct-current kinds pass 0, 4 and Unit.Milli or Unit.Volt, with decimal
            // places set per kind.
            switch (kind)
            {
            case RangeKind.B: // B熱電対
                return new Range(0, 1820, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.R: // R熱電対
                return new Range(0, 1760, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // S repeats R's arguments exactly, but the cases are separate, so editing one leaves
            // the other unchanged.
            case RangeKind.S: // S熱電対
                return new Range(0, 1760, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.N: // N熱電対
                return new Range(0, 1300, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // K1 and K2 share -200 as the first argument but differ in the second, 1370 against
            // 500.
            case RangeKind.K1: // K1熱電対
                return new Range(-200, 1370, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.K2: // K2熱電対
                return new Range(-200, 500, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.E: // E熱電対
                // E and L use the same -200 and 900.
                return new Range(-200, 900, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.J: // J熱電対
                return new Range(-200, 1200, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.T: // T熱電対
                // T and U use the same -200 and 400.
                return new Range(-200, 400, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.U: // U熱電対
                return new Range(-200, 400, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.L: // L熱電対
                return new Range(-200, 900, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // Both W_ kinds use 0 and 2310.
            case RangeKind.W_WRe5_26: // WRe5-26熱電対
                return new Range(0, 2310, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.W_WRe26: // WRe26熱電対
                return new Range(0, 2310, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.NiMo_Ni: // NiMo-Ni熱電対
                return new Range(-50, 1410, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.CR_AuFe: // CR-AuFe熱電対
                return new Range(0, 280, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.Platinel2: // Platinel II熱電対
                return new Range(0, 1390, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.PtRh40_20: // PR40-20熱電対
                return new Range(0, 1880, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.Au_Pt: // AU-Pt熱電対
                return new Range(0, 1000, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // DC20mV is the only millivolt kind with two decimal places; DC100mV, passing -100 and
            // 100, uses one.
            case RangeKind.DC20mV: // 直流20mV
                return new Range(-20, 20, 0, 4, Unit.Milli)
                {
                    DecimalPlaces = 2
                };
            case RangeKind.DC100mV: // 直流100mV
                return new Range(-100, 100, 0, 4, Unit.Milli)
                {
                    DecimalPlaces = 1
                };
            // The two volt kinds keep three decimal places, so DC5V passes -5 and 5 and shows
            // three digits after the point.
            case RangeKind.DC5V: // 直流5V
                return new Range(-5, 5, 0, 4, Unit.Volt)
                {
                    DecimalPlaces = 3
                };
            case RangeKind.DC10V: // 直流10V
                return new Range(-10, 10, 0, 4, Unit.Volt)
                {
                    DecimalPlaces = 3
                };
            // DC20mA is the only direct-current kind whose first value is 0 rather than negative.
            // It shares Unit.Milli with the millivolt kinds, so the unit alone does not tell
            // current from voltage; IsDirectElectricity does.
            case RangeKind.DC20mA: // 直流20mA
                return new Range(0, 20, 0, 4, Unit.Milli)
                {
                    DecimalPlaces = 2
                };
            case RangeKind.PT100ohm1: // PT100Ω(1)
                return new Range(-200, 850, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // The second PT100 range is narrower than the first, passing -200 and 200 against -200
            // and 850, with one decimal place in both.
            case RangeKind.PT100ohm2: // PT100Ω(2)
                return new Range(-200, 200, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            case RangeKind.JPt100ohm1: // JPt100Ω(1)
                return new Range(-200, 649, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // JPt100ohm2 matches PT100ohm2's -200 and 200.
            case RangeKind.JPt100ohm2: // JPt100Ω(2)
                return new Range(-200, 200, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // Pt50ohm uses the same -200 and 649 as JPt100ohm1.
            case RangeKind.Pt50ohm: // Pt50Ω
                return new Range(-200, 649, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // PtCo is the only kind with a positive first value, 4, and its second is 374.
            case RangeKind.PtCo: // PtCo(ｸﾛﾒｶﾞ-金鉄)
                return new Range(4, 374, 1, 1, Unit.None)
                {
                    DecimalPlaces = 1
                };
            // Undefined values throw here rather than getting a default Range.
            default:
                throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
            }
        }

        /// <summary>
        /// 指定したレンジ設定が、熱電対であるかどうかを確認します。
        /// </summary>
        /// <param name="kind">検証するレンジ設定。</param>
        /// <returns>
        /// <see langword="true"/> ; 熱電対である。<br/>
        /// <see langword="false"/> ; 熱電対ではない。
        /// </returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static bool IsThermocouple(this RangeKind kind)
        {
            // Each family predicate lists all 29 kinds explicitly instead of answering false by
            // default, so an unlisted value throws rather than being classed silently.
            switch (kind)
            {
            case RangeKind.B: // B熱電対
            case RangeKind.R: // R熱電対
            case RangeKind.S: // S熱電対
            case RangeKind.N: // N熱電対
            case RangeKind.K1: // K1熱電対
            case RangeKind.K2: // K2熱電対
            case RangeKind.E: // E熱電対
            case RangeKind.J: // J熱電対
            case RangeKind.T: // T熱電対
            case RangeKind.U: // U熱電対
            case RangeKind.L: // L熱電対
            case RangeKind.W_WRe5_26: // WRe5-26熱電対
            case RangeKind.W_WRe26: // WRe26熱電対
            case RangeKind.NiMo_Ni: // NiMo-Ni熱電対
            case RangeKind.CR_AuFe: // CR-AuFe熱電対
            case RangeKind.Platinel2: // Platinel II熱電対
            case RangeKind.PtRh40_20: // PR40-20熱電対
            case RangeKind.Au_Pt: // AU-Pt熱電対
                return true;
            case RangeKind.DC20mV: // 直流20mV
            case RangeKind.DC100mV: // 直流100mV
            case RangeKind.DC5V: // 直流5V
            case RangeKind.DC10V: // 直流10V
            case RangeKind.DC20mA: // 直流20mA
            case RangeKind.PT100ohm1: // PT100Ω(1)
            case RangeKind.PT100ohm2: // PT100Ω(2)
            case RangeKind.JPt100ohm1: // JPt100Ω(1)
            case RangeKind.JPt100ohm2: // JPt100Ω(2)
            case RangeKind.Pt50ohm: // Pt50Ω
            case RangeKind.PtCo: // PtCo(ｸﾛﾒｶﾞ-金鉄)
                return false;
            default:
                throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
            }
        }

        /// <summary>
        /// 指定したレンジ設定が測温抵抗体であるかどうかを確認します。
        /// </summary>
        /// <param name="kind">検証するレンジ設定。</param>
        /// <returns>
        /// <see langword="true"/> ; 測温抵抗体である。<br/>
        /// <see langword="false"/> ; 測温抵抗体ではない。
        /// </returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static bool IsResistanceTemperature(this RangeKind kind)
        {
            // Only the six kinds from PT100ohm1 to PtCo answer true. In GetRange they share 1, 1
            // and Unit.None with the thermocouples, so the Range alone does not tell the two
            // families apart.
            switch (kind)
            {
            case RangeKind.B: // B熱電対
            case RangeKind.R: // R熱電対
            case RangeKind.S: // S熱電対
            case RangeKind.N: // N熱電対
            case RangeKind.K1: // K1熱電対
            case RangeKind.K2: // K2熱電対
            case RangeKind.E: // E熱電対
            case RangeKind.J: // J熱電対
            case RangeKind.T: // T熱電対
            case RangeKind.U: // U熱電対
            case RangeKind.L: // L熱電対
            case RangeKind.W_WRe5_26: // WRe5-26熱電対
            case RangeKind.W_WRe26: // WRe26熱電対
            case RangeKind.NiMo_Ni: // NiMo-Ni熱電対
            case RangeKind.CR_AuFe: // CR-AuFe熱電対
            case RangeKind.Platinel2: // Platinel II熱電対
            case RangeKind.PtRh40_20: // PR40-20熱電対
            case RangeKind.Au_Pt: // AU-Pt熱電対
            case RangeKind.DC20mV: // 直流20mV
            case RangeKind.DC100mV: // 直流100mV
            case RangeKind.DC5V: // 直流5V
            case RangeKind.DC10V: // 直流10V
            case RangeKind.DC20mA: // 直流20mA
                return false;
            case RangeKind.PT100ohm1: // PT100Ω(1)
            case RangeKind.PT100ohm2: // PT100Ω(2)
            case RangeKind.JPt100ohm1: // JPt100Ω(1)
            case RangeKind.JPt100ohm2: // JPt100Ω(2)
            case RangeKind.Pt50ohm: // Pt50Ω
            case RangeKind.PtCo: // PtCo(ｸﾛﾒｶﾞ-金鉄)
                return true;
            default:
                throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
            }
        }

        /// <summary>
        /// 指定したレンジ設定が直流電圧であるかどうかを確認します。
        /// </summary>
        /// <param name="kind">検証するレンジ設定。</param>
        /// <returns>
        /// <see langword="true"/> ; 直流電圧である。<br/>
        /// <see langword="false"/> ; 直流電圧ではない。
        /// </returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static bool IsDirectVoltage(this RangeKind kind)
        {
            // Only the four voltage kinds answer true; DC20mA answers false here and is covered by
            // IsDirectElectricity.
            switch (kind)
            {
            case RangeKind.B: // B熱電対
            case RangeKind.R: // R熱電対
            case RangeKind.S: // S熱電対
            case RangeKind.N: // N熱電対
            case RangeKind.K1: // K1熱電対
            case RangeKind.K2: // K2熱電対
            case RangeKind.E: // E熱電対
            case RangeKind.J: // J熱電対
            case RangeKind.T: // T熱電対
            case RangeKind.U: // U熱電対
            case RangeKind.L: // L熱電対
            case RangeKind.W_WRe5_26: // WRe5-26熱電対
            case RangeKind.W_WRe26: // WRe26熱電対
            case RangeKind.NiMo_Ni: // NiMo-Ni熱電対
            case RangeKind.CR_AuFe: // CR-AuFe熱電対
            case RangeKind.Platinel2: // Platinel II熱電対
            case RangeKind.PtRh40_20: // PR40-20熱電対
            case RangeKind.Au_Pt: // AU-Pt熱電対
                return false;
            case RangeKind.DC20mV: // 直流20mV
            case RangeKind.DC100mV: // 直流100mV
            case RangeKind.DC5V: // 直流5V
            case RangeKind.DC10V: // 直流10V
                return true;
            case RangeKind.DC20mA: // 直流20mA
            case RangeKind.PT100ohm1: // PT100Ω(1)
            case RangeKind.PT100ohm2: // PT100Ω(2)
            case RangeKind.JPt100ohm1: // JPt100Ω(1)
            case RangeKind.JPt100ohm2: // JPt100Ω(2)
            case RangeKind.Pt50ohm: // Pt50Ω
            case RangeKind.PtCo: // PtCo(ｸﾛﾒｶﾞ-金鉄)
                return false;
            default:
                throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
            }
        }

        /// <summary>
        /// 指定したレンジ設定が直流電流であるかどうかを確認します。
        /// </summary>
        /// <param name="kind">検証するレンジ設定。</param>
        /// <returns>
        /// <see langword="true"/> ; 直流電流である。<br/>
        /// <see langword="false"/> ; 直流電流ではない。
        /// </returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static bool IsDirectElectricity(this RangeKind kind)
        {
            // DC20mA is the only kind that answers true.
            switch (kind)
            {
            case RangeKind.B: // B熱電対
            case RangeKind.R: // R熱電対
            case RangeKind.S: // S熱電対
            case RangeKind.N: // N熱電対
            case RangeKind.K1: // K1熱電対
            case RangeKind.K2: // K2熱電対
            case RangeKind.E: // E熱電対
            case RangeKind.J: // J熱電対
            case RangeKind.T: // T熱電対
            case RangeKind.U: // U熱電対
            case RangeKind.L: // L熱電対
            case RangeKind.W_WRe5_26: // WRe5-26熱電対
            case RangeKind.W_WRe26: // WRe26熱電対
            case RangeKind.NiMo_Ni: // NiMo-Ni熱電対
            case RangeKind.CR_AuFe: // CR-AuFe熱電対
            case RangeKind.Platinel2: // Platinel II熱電対
            case RangeKind.PtRh40_20: // PR40-20熱電対
            case RangeKind.Au_Pt: // AU-Pt熱電対
            case RangeKind.DC20mV: // 直流20mV
            case RangeKind.DC100mV: // 直流100mV
            case RangeKind.DC5V: // 直流5V
            case RangeKind.DC10V: // 直流10V
                return false;
            case RangeKind.DC20mA: // 直流20mA
                return true;
            case RangeKind.PT100ohm1: // PT100Ω(1)
            case RangeKind.PT100ohm2: // PT100Ω(2)
            case RangeKind.JPt100ohm1: // JPt100Ω(1)
            case RangeKind.JPt100ohm2: // JPt100Ω(2)
            case RangeKind.Pt50ohm: // Pt50Ω
            case RangeKind.PtCo: // PtCo(ｸﾛﾒｶﾞ-金鉄)
                return false;
            default:
                throw new InvalidEnumArgumentException(nameof(kind), (int)kind, kind.GetType());
            }
        }

        /// <summary>
        /// 指定したレンジ設定が直流電圧／直流電流であるかどうかを確認します。
        /// </summary>
        /// <param name="kind">検証するレンジ設定。</param>
        /// <returns>
        /// <see langword="true"/> ; 直流電圧／直流電流である。<br/>
        /// <see langword="false"/> ; 直流電圧／直流電流ではない。
        /// </returns>
        /// <exception cref="InvalidEnumArgumentException">
        /// レンジ設定に定義されていない値が指定された。
        /// </exception>
        public static bool IsDirectCurrent(this RangeKind kind)
        {
            // The || short-circuits. For DC5V, IsDirectVoltage returns true and
            // IsDirectElectricity is not called. For DC20mA the first is false and the second
            // true. For K1 both are false. An undefined value throws from IsDirectVoltage before
            // the second check runs.
            return kind.IsDirectVoltage() || kind.IsDirectElectricity();
        }
    }
}
