/*
 * Builds the alarm parameter descriptors, turns raw reply bytes into process values, statuses and
 * alarm texts, and reads option fields out of a model code string. Each converter reads the first
 * two bytes of the reply as a big-endian 16-bit integer. The process value and the max and min
 * values are only scaled once the decimal place is already stored in primaryDatas under
 * PvDecimalPlaceParam, so that parameter must be decoded first. The model-code getters take one
 * character at a fixed index and pass it to TryGetParameter.
 */
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Configure.CsLibrary;
using NorroRio.ProjectARC.DISeries.Model;
using System.Collections.Generic;
using System;
using System.Linq;
using NorroRio.ProjectARC.DISeries.Param;
using NorroRio.Extensions;
using System.Windows.Forms;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using System.Diagnostics.CodeAnalysis;

namespace NorroRio.ProjectARC.DISeries
{
    public partial class DI5Device : IConfigure, IRecorder, IDevice
    {
        #region Public Properties
        /// <summary>
        /// Virtual so a derived device can supply its own descriptor; Alarm3StatusParam is read at
        /// the moment this runs.
        /// </summary>
        protected virtual AlarmParameterInfo CreateAlarm3Param()
        {
            return new AlarmParameterInfo(Properties.Resources.DI5Device_ParameterInfo_Alarm3, 10121,
                DeviceFunction.ReceiveData, Alarm3StatusParam);
        }
        protected virtual AlarmParameterInfo CreateAlarm4Param()
        {
            return new AlarmParameterInfo(Properties.Resources.DI5Device_ParameterInfo_Alarm4, 10123,
                DeviceFunction.ReceiveData, Alarm4StatusParam);
        }
        /// <summary>
        /// The four status descriptors differ only in resource text and register number; each
        /// decodes its reply through ConvertToAlarmInfo.
        /// </summary>
        protected virtual AlarmStatusParameterInfo CreateAlarm1StatusParam()
        {
            return new AlarmStatusParameterInfo(Properties.Resources.DI5Device_ParameterInfo_AlarmForm1,
                40031, DeviceFunction.ReadInputStatus, ConvertToAlarmInfo);
        }
        protected virtual AlarmStatusParameterInfo CreateAlarm2StatusParam()
        {
            return new AlarmStatusParameterInfo(Properties.Resources.DI5Device_ParameterInfo_AlarmForm2,
                40036, DeviceFunction.ReadInputStatus, ConvertToAlarmInfo);
        }
        protected virtual AlarmStatusParameterInfo CreateAlarm3StatusParam()
        {
            return new AlarmStatusParameterInfo(Properties.Resources.DI5Device_ParameterInfo_AlarmForm3,
                40041, DeviceFunction.ReadInputStatus, ConvertToAlarmInfo);
        }
        protected virtual AlarmStatusParameterInfo CreateAlarm4StatusParam()
        {
            return new AlarmStatusParameterInfo(Properties.Resources.DI5Device_ParameterInfo_AlarmForm4,
                40046, DeviceFunction.ReadInputStatus, ConvertToAlarmInfo);
        }
        /// <summary>
        /// As an iterator it yields the process value, maximum and minimum in that order, reading
        /// the properties again on each enumeration.
        /// </summary>
        public IEnumerable<ParameterInfo> SupportedParameters
        {
            get
            {
                yield return PvParam;
                yield return MaxParam;
                yield return MinParam;
            }
        }
        #endregion Public Properties

        #region Protected Methods
        /// <summary>
        /// Stored as a boxed short, which is what ConvertToPv and ConvertToMaxMin look for with "as
        /// short?".
        /// </summary>
        protected object ConvertToDecimalPlace(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            return CsBitConverter.ToInt16(receiveData, 0, CsBitConverter.Endianness.BigEndian);
        }

        protected object ConvertToPvStatus(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            return CsBitConverter.ToInt16(receiveData, 0, CsBitConverter.Endianness.BigEndian);
        }

        /// <summary>
        /// For example, raw 1234 with decimal place 1 gives the double 123.4.
        /// </summary>
        protected object ConvertToPv(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            var pv = CsBitConverter.ToInt16(receiveData, 0, CsBitConverter.Endianness.BigEndian);
            // Null when the decimal place is missing or not stored as a short; in that case the
            // method returns null, not an unscaled value.
            var decimalPlace = primaryDatas.ContainsKey(PvDecimalPlaceParam) ? primaryDatas[PvDecimalPlaceParam] as short? : null;
            if (decimalPlace.HasValue)
                return pv / Math.Pow(10, decimalPlace.Value);
            return null;
        }

        /// <summary>
        /// Uses the process value's decimal place, so raw -50 with decimal place 2 gives -0.5.
        /// </summary>
        protected object ConvertToMaxMin(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            var ret = CsBitConverter.ToInt16(receiveData, 0, CsBitConverter.Endianness.BigEndian);
            var decimalPlace = primaryDatas.ContainsKey(PvDecimalPlaceParam) ? primaryDatas[PvDecimalPlaceParam] as short? : null;
            if (decimalPlace.HasValue)
                return ret / Math.Pow(10, decimalPlace.Value);
            return null;
        }

        /// <summary>
        /// The data argument is not used. A status of 0 maps to Ok, 1 to FailRange and 2 to FailAD,
        /// while any other value or a missing entry gives Unknown.
        /// </summary>
        protected DataStatus GetPvStatus(object data, IDictionary<IParameterInfo, object> primaryDatas)
        {
            var status = primaryDatas.ContainsKey(PvStatusParam) ? primaryDatas[PvStatusParam] as short? : null;
            if (status.HasValue)
            {
                if (status.Value == 0)
                    return DataStatus.Ok;
                if (status.Value == 1)
                    return DataStatus.FailRange;
                if (status.Value == 2)
                    return DataStatus.FailAD;
                return DataStatus.Unknown;
            }
            return DataStatus.Unknown;

        }
        /// <summary>
        /// Byte 0 is the wait/keep option and byte 1 the alarm state, and both together form the
        /// alarm code. For example, bytes 01 02 give code 258, display "W+PV.L", and the wait-plus
        /// text followed by the lower-alarm text.
        /// </summary>
        protected AlarmInfo ConvertToAlarmInfo(byte[] receiveData)
        {
            var alarm = CsBitConverter.ToInt16(receiveData, 0, CsBitConverter.Endianness.BigEndian);
            var pvStatus = receiveData[1];
            var conf = receiveData[0];
            var displayText = string.Empty;
            var meaningText = string.Empty;
            // An unrecognised alarm state returns AlarmInfo.Unknown before the option byte is
            // examined.
            switch (pvStatus)
            {
                case 0:
                    displayText += "NON";
                    meaningText += Properties.Resources.DI5Device_AlarmInfo_PV_NonAlarm;
                    break;
                case 1:
                    displayText += "PV.H";
                    meaningText += Properties.Resources.DI5Device_AlarmInfo_PV_UpperAlarm;
                    break;
                case 2:
                    displayText += "PV.L";
                    meaningText += Properties.Resources.DI5Device_AlarmInfo_PV_LowerAlarm;
                    break;
                case 15:
                    displayText += "FAIL";
                    meaningText += Properties.Resources.DI5Device_AlarmInfo_Fail;
                    break;
                default:
                    return AlarmInfo.Unknown;
            }
            // Option 1 prefixes W, 2 prefixes K and 3 prefixes WK; any other value leaves the text
            // as is, so bytes 00 01 give "PV.H".
            switch (conf)
            {
                case 1:
                    if (!string.IsNullOrEmpty(displayText))
                        displayText = "W" + "+" + displayText;
                    else
                        displayText = "W";
                    if (!string.IsNullOrEmpty(meaningText))
                        meaningText = Properties.Resources.DI5Device_AlarmInfo_Option_WaitPlus + meaningText;
                    else
                        meaningText = Properties.Resources.DI5Device_AlarmInfo_Option_Wait;
                    break;
                case 2:
                    if (!string.IsNullOrEmpty(displayText))
                        displayText = "K" + "+" + displayText;
                    else
                        displayText = "K";
                    if (!string.IsNullOrEmpty(meaningText))
                        meaningText = Properties.Resources.DI5Device_AlarmInfo_Option_KeepPlus + meaningText;
                    else
                        meaningText = Properties.Resources.DI5Device_AlarmInfo_Option_Keep;
                    break;
                case 3:
                    if (!string.IsNullOrEmpty(displayText))
                        displayText = "WK" + "+" + displayText;
                    else
                        displayText = "WK";
                    if (!string.IsNullOrEmpty(meaningText))
                        meaningText = Properties.Resources.DI5Device_AlarmInfo_Option_WaitKeepPlus + meaningText;
                    else
                        meaningText = Properties.Resources.DI5Device_AlarmInfo_Option_WaitKeep;
                    break;
            }
            return new AlarmInfo(alarm, displayText, meaningText);
        }
        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Reads index 4; the other getters read 5, 7 and 8, skipping the hyphen position of
        /// "DI5000-00". A model shorter than nine characters makes the transmission-signal getter
        /// throw from Substring.
        /// </summary>
        public static ExpandedAlarm? GetExpandedAlarm(string model)
        {
            return TryGetParameter<ExpandedAlarm>(model.Substring(4, 1), r => r.GetCode());
        }
        public static SensorPowerSupply? GetSensorPowerSupply(string model)
        {
            return TryGetParameter<SensorPowerSupply>(model.Substring(5, 1), r => r.GetCode());
        }

        public static ComInterface? GetComInterface(string model)
        {
            return TryGetParameter<ComInterface>(model.Substring(7, 1), r => r.GetCode());
        }
        public static TransmissionSignal? GetTransmissionSignal(string model)
        {
            return TryGetParameter<TransmissionSignal>(model.Substring(8, 1), r => r.GetCode());
        }

        #endregion Public Methods

        #region Protected Internal Methods
        /// <summary>
        /// Returns the first enum value, in Enum.GetValues order, whose code equals modelElem by
        /// ordinal comparison. Returns null when none matches.
        /// </summary>
        protected internal static T? TryGetParameter<T>(string modelElem, Func<T, string> getCode)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            return Enum.GetValues(typeof(T)).Cast<T?>().FirstOrDefault(r => modelElem.Equals(getCode(r.Value)));
        }
        #endregion Protected Internal Methods

    }
}
