/*
 * Builds and checks DI5000 devices. The factory reports one supported and configurable device
 * name, gives a wizard for that name, and turns a model code into a DI5Device. A code goes through
 * ValidateCode, which checks its length and its "DI50" prefix and then asks DI5Device to read four
 * option fields from it. Create runs the same check first and returns null instead of throwing
 * when any step fails.
 */
using System.Collections.Generic;

using NorroRio.ProjectARC.DISeries.Model;

namespace NorroRio.ProjectARC.DISeries
{
    /// <summary>
    /// DI5シリーズのデバイスを生成する機能を提供するクラスです。
    /// </summary>
    public class DI5SeriesDeviceFactory : IDeviceFactory
    {
        /// <summary>
        /// Device name used as the only dictionary key and matched exactly in GetWizard.
        /// </summary>
        internal const string DI5Name = "DI5000";
        /// <summary>
        /// Prefix that every accepted model code must begin with; it fills the first four of the
        /// nine characters.
        /// </summary>
        internal const string DI5Code = "DI50";

        /// <summary>
        /// 型コードの全体文字数。
        /// </summary>
        internal const int ModelLength = 9;

        /// <summary>
        /// <see cref="DI5SeriesDeviceFactory"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DI5SeriesDeviceFactory()
        {
        }

        /// <inheritdoc />
        public IDictionary<string, DeviceType> GetSupportedDevices()
        {
            // A new dictionary is built on each call, so a caller that edits the result does not
            // change later results.
            return new Dictionary<string, DeviceType>()
            {
                { DI5Name, DeviceType.DI },
            };
        }

        /// <inheritdoc />
        public IDictionary<string, DeviceType> GetConfigureDevices()
        {
            return GetSupportedDevices();
        }

        /// <inheritdoc />
        public IWizard GetWizard(string device)
        {
            // String.Equals(string) is ordinal and case-sensitive, so "di5000" gets no wizard, and
            // a null device throws here.
            if (device.Equals(DI5Name))
            {
                return new DI5Wizard();
            }

            return null;
        }

        /// <inheritdoc />
        public bool ValidateCode(string modelCode, out string message)
        {
            // Length is tested before the prefix, so an 8-character code beginning with "DI50"
            // gets the general format message, not the series message.
            if (modelCode.Length == ModelLength)
            {
                if (modelCode.StartsWith(DI5Code))
                {
                    return ValidateDI5Code(modelCode, out message);
                }

                message = Properties.Resources.DI5SeriesDeviceFactory_IsNotFormatCodeOfDISeries;
                return false;
            }
            else
            {
                message = Properties.Resources.DI5SeriesDeviceFactory_InvalidFormatCode;
                return false;
            }
        }

        /// <inheritdoc />
        public bool ValidateCode(string modelCode)
        {
            return ValidateCode(modelCode, out _);
        }

        /// <summary>
        /// DI5シリーズの型コードを検証します。
        /// </summary>
        /// <param name="modelCode">型コード。</param>
        /// <param name="message">
        /// エラーだった場合はエラーの内容、そうでない場合は空文字列を返します。
        /// </param>
        /// <returns>
        /// <see langword="true"/> ; 型コードが正しい。<br/>
        /// <see langword="false"/> ; 型コードに問題がある。
        /// </returns>
        private bool ValidateDI5Code(string modelCode, out string message)
        {
            // The four fields are checked in this fixed order, and the first getter that returns
            // null decides the message, so a code with several bad fields reports only the first
            // of them.
            if (!DI5Device.GetExpandedAlarm(modelCode).HasValue)
            {
                message = Properties.Resources.DI5SeriesDeviceFactory_InvalidFormatCodeOfExpandedAlarm;
                return false;
            }

            if (!DI5Device.GetSensorPowerSupply(modelCode).HasValue)
            {
                message = Properties.Resources.DI5SeriesDeviceFactory_InvalidFormatCodeOfSensorPowerSupply;
                return false;
            }

            if (!DI5Device.GetComInterface(modelCode).HasValue)
            {
                message = Properties.Resources.DI5SeriesDeviceFactory_InvalidFormatCodeOfComInterface;
                return false;
            }

            if (!DI5Device.GetTransmissionSignal(modelCode).HasValue)
            {
                message = Properties.Resources.DI5SeriesDeviceFactory_InvalidFormatCodeOfTransmissionSignal;
                return false;
            }

            // OK
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// <see cref="DI5Device"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="modelCode">型コード。</param>
        /// <returns>
        /// <see cref="DI5Device"/> クラスの新しいインスタンス。
        /// ただし、<paramref name="modelCode"/>の検証で問題がある場合は <see langword="null"/>。
        /// </returns>
        public IDevice Create(string modelCode)
        {
            // Because this reuses the full validation, DI5Device is only built from codes that
            // passed every check; callers must handle the null result.
            if (!ValidateCode(modelCode))
            {
                // 指定した型コードが異常です。
                return null;
            }

            return new DI5Device(modelCode);
        }
    }
}
