/*
 * Lists the transmission signal options of a model. Extension methods map each option to a
 * one-digit code string, to its display text from resources, and to whether any signal is present.
 * All three throw for values outside the four defined ones.
 */
namespace NorroRio.ProjectARC.DISeries.Model
{
    public enum TransmissionSignal : int
    {
        None = 0,
        ADC20 = 1,
        VDC1 = 2,
        VDC10 = 3
    }

    public static class TransmissionSignalExtensions
    {
        /// <summary>
        /// The code is the enum's integer value as text, e.g. VDC1 (2) gives "2"; an undefined
        /// value throws InvalidEnumArgumentException.
        /// </summary>
        public static string GetCode(this TransmissionSignal option)
        {
            switch (option)
            {
                case TransmissionSignal.None: return "0";
                case TransmissionSignal.ADC20: return "1";
                case TransmissionSignal.VDC1: return "2";
                case TransmissionSignal.VDC10: return "3";
                default: throw new System.ComponentModel.InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }

        /// <summary>
        /// Text comes from the project's resources, so the shown string follows the resource set in
        /// use rather than the enum name.
        /// </summary>
        public static string GetDisplay(this TransmissionSignal option)
        {
            switch (option)
            {
                case TransmissionSignal.None: return Properties.Resources.DI5_Model_TransmissionSignal_Disp_None;
                case TransmissionSignal.ADC20: return Properties.Resources.DI5_Model_TransmissionSignal_Disp_ADC20;
                case TransmissionSignal.VDC1: return Properties.Resources.DI5_Model_TransmissionSignal_Disp_VDC1;
                case TransmissionSignal.VDC10: return Properties.Resources.DI5_Model_TransmissionSignal_Disp_VDC10;
                default: throw new System.ComponentModel.InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }

        /// <summary>
        /// Only None gives false; each of the three defined signals gives true, and an undefined
        /// value throws instead of defaulting.
        /// </summary>
        public static bool HasTransmissionSignal(this TransmissionSignal option)
        {
            switch (option)
            {
                case TransmissionSignal.None:
                    return false;
                case TransmissionSignal.ADC20:
                case TransmissionSignal.VDC1:
                case TransmissionSignal.VDC10:
                    return true;
                default: throw new System.ComponentModel.InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }
    }
}
