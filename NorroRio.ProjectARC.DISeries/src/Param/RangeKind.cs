/*
 * Lists input range kinds as short codes running from 1 to 29 with no gaps.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum RangeKind : short
    {
        /// <summary>
        /// Declared before B although its code is higher, so declaration order does not match code
        /// order; sort by value, not by position.
        /// </summary>
        R = 2,

        B = 1,

        S = 3,

        N = 4,

        K1 = 5,

        K2 = 6,

        E = 7,

        J = 8,

        T = 9,

        U = 10,

        L = 11,

        /// <summary>W-WRe(5-26)</summary>
        W_WRe5_26 = 12,

        W_WRe26 = 13,

        NiMo_Ni = 14,

        CR_AuFe = 15,

        Platinel2 = 16,

        PtRh40_20 = 17,
        
        Au_Pt = 18,

        DC20mV = 19,

        DC100mV = 20,

        DC5V = 21,

        DC10V = 22,

        DC20mA = 23,

        PT100ohm1 = 24,

        PT100ohm2 = 25,

        JPt100ohm1 = 26,

        JPt100ohm2 = 27,

        Pt50ohm = 28,

        PtCo = 29,
    }
}
