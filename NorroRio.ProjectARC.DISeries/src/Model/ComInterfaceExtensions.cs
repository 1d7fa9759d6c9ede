/*
 * Maps each ComInterface value to the single character it takes in a model code and to its
 * localized display text. The wizard combo joins the two as its entry label.
 */
using System.ComponentModel;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Model
{
    public static class ComInterfaceExtensions
    {
        public static string GetCode(this ComInterface option)
        {
            switch (option)
            {
                case ComInterface.None:
                    return "0";
                case ComInterface.RS422A:
                    return "A";
                case ComInterface.RS485:
                    return "S";
                default:
                    // Any value outside the three members, such as an integer cast to the enum,
                    // throws instead of producing a code.
                    throw new InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }

        public static string GetDisplay(this ComInterface option)
        {
            switch (option)
            {
                case ComInterface.None:
                    return Resources.DI5_Model_ComInterface_Disp_None;
                case ComInterface.RS422A:
                    return Resources.DI5_Model_ComInterface_Disp_RS422A;
                case ComInterface.RS485:
                    return Resources.DI5_Model_ComInterface_Disp_RS485;
                default:
                    // The exception carries the parameter name, the raw integer and the enum type,
                    // so the failing value appears in the message.
                    throw new InvalidEnumArgumentException("option", (int)option, option.GetType());
            }
        }
    }
}
