using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.Communication;

namespace NorroRio.ProjectARC
{
    /// <summary>Kind of instrument a device plug-in serves.</summary>
    public enum DeviceType
    {
        DI,
    }

    /// <summary>Line a device talks over.</summary>
    public enum DeviceCommType
    {
        RS485,
    }

    /// <summary>One instrument model as the host sees it.</summary>
    public interface IDevice
    {
        Icon Icon { get; }
        string ModelCode { get; }
        string DeviceName { get; }
        string DisplayName { get; set; }
        DeviceType DeviceType { get; }
        DeviceCommType SupportedCommunication { get; }
        int DefaultRetryCount { get; }
        int DefaultTimeout { get; }
        int DefaultCommandInterval { get; }
        int DefaultDeviceDelay { get; }
        int DefaultUpdateCycle { get; }
        bool CanParameterConfig { get; }
        bool HasWebSite { get; }
        bool HasFTPServer { get; }
        IScanable CreateScanable();
    }

    /// <summary>The entry a host loads from a device plug-in.</summary>
    public interface IDeviceFactory
    {
        IDictionary<string, DeviceType> GetSupportedDevices();
        IDictionary<string, DeviceType> GetConfigureDevices();
        IWizard GetWizard(string device);
        bool ValidateCode(string modelCode, out string message);
        bool ValidateCode(string modelCode);
        IDevice Create(string modelCode);
    }

    /// <summary>Editors that let a user put a model code together.</summary>
    public interface IWizard
    {
        event EventHandler ValueChanged;
        IEnumerable<Control> GetEditors();
        IEnumerable<Control> GetEditors(string modelCode);
        string CreateCode();
    }

    /// <summary>The request that finds a device on the line and reads its model.</summary>
    public interface IScanable
    {
        DeviceFunction Function { get; }
        CommandCode ScanCommand { get; }
        int ReadCount { get; }
        bool ValidateScanReceive(byte[] receive, out string model);
    }

    public static class Definition
    {
        /// <summary>Font name and size, as "{0}, {1}pt".</summary>
        public const string FontFormat = "{0}, {1}pt";

        public static FontFamily DefaultFontFamily
        {
            get { return FontFamily.GenericSansSerif; }
        }
    }
}
