/*
 * Adds configuration access to a device: whether it can be configured, the data set for the
 * current model, and a model check before communication. It also offers optional print and CSV
 * output of a data set, each with a support flag.
 */
using System.Drawing.Printing;
using System.Xml.Serialization;
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure
{
    /// <summary>
    /// テンプレートファイル内モデル別設定可能パラメータ(コンフィグ)定義
    /// </summary>
    public interface IConfigure : IDevice
    {
        /// <summary>
        /// Configure可能な製品か判定
        /// </summary>
        bool IsEnableConfigure { get; }

        /// <summary>
        /// 現在のModelに対応するDataSetを取得
        /// </summary>
        /// <returns>現在のModelに対応するDataSet</returns>
        ConfigDataSet.ConfigDataSet GetData();

        /// <summary>
        /// Besides the bool result, hands back a model string through the out parameter.
        /// </summary>
        bool ValidateModelBeforeComm(ICommunication com, byte slaveAddress, out string model);

        bool PrintConfigSupported { get; }

        /// <summary>
        /// Builds a print document from a data set, such as the one GetData returns.
        /// </summary>
        PrintDocument GetPrintDocument(ConfigDataSet.ConfigDataSet dataSet);

        bool CsvOutputSupported { get; }
        string GetCsv(ConfigDataSet.ConfigDataSet dataSet);

        bool HasRunningParameter { get; }
    }
}
