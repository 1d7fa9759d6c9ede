using System;
using System.Collections.Generic;
using NorroRio.Communication;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>State of a recorded value.</summary>
    public enum DataStatus
    {
        Ok,
        FailRange,
        FailAD,
        Unknown,
    }

    /// <summary>A device that offers values to record.</summary>
    public interface IRecorder
    {
        IEnumerable<ParameterInfo> SupportedParameters { get; }
    }

    /// <summary>One value a recorder reads: where it is and how it is read.</summary>
    public interface IParameterInfo
    {
        string Name { get; }
        int ReferenceNo { get; }
        DeviceFunction Function { get; }
        Type ValueType { get; }
    }

    /// <summary>
    /// A recorded value: its primary parameters are read first, and their values are handed to the
    /// converter and the status getter together with the received bytes.
    /// </summary>
    public class ParameterInfo : IParameterInfo
    {
        readonly Func<byte[], IDictionary<IParameterInfo, object>, object> _converter;
        readonly Func<object, IDictionary<IParameterInfo, object>, DataStatus> _statusGetter;

        public string Name { get; private set; }
        public int ReferenceNo { get; private set; }
        public DeviceFunction Function { get; private set; }
        public Type ValueType { get; private set; }
        public AlarmParameterInfo[] AlarmParameters { get; private set; }
        public ParameterInfo[] PrimaryParameters { get; private set; }

        public ParameterInfo(string name, int referenceNo, DeviceFunction function, Type valueType,
            Func<byte[], IDictionary<IParameterInfo, object>, object> converter)
            : this(name, referenceNo, function, valueType, new AlarmParameterInfo[0], new ParameterInfo[0], converter)
        { }

        public ParameterInfo(string name, int referenceNo, DeviceFunction function, Type valueType,
            AlarmParameterInfo[] alarmParameters, ParameterInfo[] primaryParameters,
            Func<byte[], IDictionary<IParameterInfo, object>, object> converter,
            Func<object, IDictionary<IParameterInfo, object>, DataStatus> statusGetter = null)
        {
            Name = name;
            ReferenceNo = referenceNo;
            Function = function;
            ValueType = valueType;
            AlarmParameters = alarmParameters;
            PrimaryParameters = primaryParameters;
            _converter = converter;
            _statusGetter = statusGetter;
        }

        public object Convert(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            return _converter(receiveData, primaryDatas);
        }

        /// <summary>Ok when the parameter has no status getter.</summary>
        public DataStatus GetStatus(object data, IDictionary<IParameterInfo, object> primaryDatas)
        {
            return _statusGetter == null ? DataStatus.Ok : _statusGetter(data, primaryDatas);
        }
    }

    /// <summary>An alarm output of a recorded value, with the parameter that tells its state.</summary>
    public class AlarmParameterInfo : IParameterInfo
    {
        public string Name { get; private set; }
        public int ReferenceNo { get; private set; }
        public DeviceFunction Function { get; private set; }
        public Type ValueType { get { return typeof(bool); } }
        public AlarmStatusParameterInfo StatusParameter { get; private set; }

        public AlarmParameterInfo(string name, int referenceNo, DeviceFunction function, AlarmStatusParameterInfo statusParameter)
        {
            Name = name;
            ReferenceNo = referenceNo;
            Function = function;
            StatusParameter = statusParameter;
        }
    }

    /// <summary>The word that tells an alarm's state, turned into an <see cref="AlarmInfo"/>.</summary>
    public class AlarmStatusParameterInfo : IParameterInfo
    {
        readonly Func<byte[], AlarmInfo> _converter;

        public string Name { get; private set; }
        public int ReferenceNo { get; private set; }
        public DeviceFunction Function { get; private set; }
        public Type ValueType { get { return typeof(AlarmInfo); } }

        public AlarmStatusParameterInfo(string name, int referenceNo, DeviceFunction function, Func<byte[], AlarmInfo> converter)
        {
            Name = name;
            ReferenceNo = referenceNo;
            Function = function;
            _converter = converter;
        }

        public AlarmInfo Convert(byte[] receiveData)
        {
            return _converter(receiveData);
        }
    }
}
