/*
 * Implements the command record and adds a pattern number and step number. The two shorter
 * constructors chain to the full one.
 */
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure
{
    public class ProgramableCommandRecord : ICommandRecord
    {
        public int PatternNo { get; set; }
        public int StepNo { get; set; }

        /// <summary>
        /// Cell is set only by the constructor, while the other members stay settable afterwards.
        /// </summary>
        public IConfigDataCell Cell { get; private set; }
        public int ReferenceNo { get; set; }
        public byte[] SendData { get; set; }
        public byte[] ReceiveData { get; set; }

        /// <summary>
        /// Example: new ProgramableCommandRecord(cell) gives ReferenceNo 0, SendData null,
        /// PatternNo 0, StepNo 0, and ReceiveData null, since no constructor sets it.
        /// </summary>
        public ProgramableCommandRecord(IConfigDataCell cell)
            : this(cell, 0, null)
        { }

        public ProgramableCommandRecord(IConfigDataCell cell, int referenceNo, byte[] sendData)
            : this(cell, referenceNo, sendData, 0, 0)
        { }

        public ProgramableCommandRecord(IConfigDataCell cell, int referenceNo, byte[] sendData, int patternNo, int stepNo)
        {
            Cell = cell;
            ReferenceNo = referenceNo;
            SendData = sendData;
            PatternNo = patternNo;
            StepNo = stepNo;
        }
    }
}
