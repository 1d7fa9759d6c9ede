/*
 * Maps each TransmissionType member (Pv, Max, Min) to localized text and to the short code for the
 * parameter. Both methods throw for anything undeclared.
 */
using System;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries.Param
{
    public static class TransmissionTypeExtensions
    {
        public static string GetDisplayName(this TransmissionType mode)
        {
            switch (mode)
            {
                case TransmissionType.Pv:
                    return Resources.DI5_Param_TransmissionType_Pv;
                case TransmissionType.Max:
                    return Resources.DI5_Param_TransmissionType_Max;
                case TransmissionType.Min:
                    return Resources.DI5_Param_TransmissionType_Min;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException("mode", (int)mode, mode.GetType());
            }
        }

        public static short GetCode(this TransmissionType mode)
        {
            // The short value is the member's underlying number. A cast integer that the enum does
            // not declare fails Enum.IsDefined and raises InvalidEnumArgumentException.
            if (Enum.IsDefined(typeof(TransmissionType), mode))
                return (short)mode;

            throw new System.ComponentModel.InvalidEnumArgumentException("mode", (int)mode, mode.GetType());
        }
    }
}
