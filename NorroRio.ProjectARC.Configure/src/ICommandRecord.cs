/*
 * Pairs a configuration cell with a reference number and its sent and received bytes.
 */
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure
{
    public interface ICommandRecord
    {
        IConfigDataCell Cell { get; }

        int ReferenceNo { get; set; }
        byte[] SendData { get; set; }
        byte[] ReceiveData { get; set; }
    }
}
