/*
 * Recognizes a DI5 device during a scan. It supplies the scan command and the reply length, then
 * checks a reply by reading a model string from it and asking DI5SeriesDeviceFactory whether that
 * model is known.
 */
using NorroRio.Communication;
using NorroRio.Log;
using System;
using System.Text;

namespace NorroRio.ProjectARC.DISeries
{
    public class DI5Scan : IScanable
    {
        #region IScanable メンバ

        public DeviceFunction Function { get { return DeviceFunction.Input; } }

        public CommandCode ScanCommand { get { return new CommandCode(0xC18F, new byte[] { }); } }

        public int ReadCount { get { return 5; } }

        public bool ValidateScanReceive(byte[] receive, out string model)
        {
            try
            {   //データが入ってきていれば下記実行
                // Twice ReadCount bytes: 5 gives 10 model bytes, read from offset 3, so a reply
                // needs at least 13 bytes.
                int readcnt = 2 * ReadCount;
                if (receive.Length >= 3 + readcnt)
                {
                    // Trailing or leading NUL padding is stripped, so a shorter model padded with
                    // zeros still compares by its real length.
                    string receivedModel = Encoding.ASCII.GetString(receive, 3, readcnt).Trim('\0');//型式のみ取得して型式以外のNUL文字部分は削除
                    if (receivedModel.Length == DI5SeriesDeviceFactory.ModelLength && receivedModel.StartsWith(DI5SeriesDeviceFactory.DI5Code))
                    {
                        model = receivedModel;
                        var factory = new DI5SeriesDeviceFactory();
                        return factory.ValidateCode(model);//一致するモデルがあるかないか
                    }
                }
            }
            catch (Exception ex) { TraceLog.TraceError(ex); }
            // Reached on a short reply, a wrong length or prefix, or any exception; model is
            // emptied so the out value is always assigned.
            model = string.Empty;
            return false;
        }

        #endregion IScanable メンバ
    }
}
