namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>A cell's reference code and value, kept for copying to another cell.</summary>
    public class CopyDataCell
    {
        public int ReferenceCode { get; private set; }
        public object Value { get; private set; }

        public CopyDataCell(int referenceCode, object value)
        {
            ReferenceCode = referenceCode;
            Value = value;
        }
    }
}
