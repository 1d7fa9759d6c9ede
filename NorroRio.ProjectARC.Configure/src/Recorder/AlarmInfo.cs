/*
 * Pairs a recorded alarm code with the short text shown for it and its meaning; ToString returns
 * the short text.
 */
namespace NorroRio.ProjectARC.Recorder.Recording
{
    /// <summary>A recorded alarm word with its short display text and its meaning.</summary>
    public class AlarmInfo
    {
        /// <summary>
        /// A shared instance with code -1, shown as "?", with an empty meaning.
        /// </summary>
        public static readonly AlarmInfo Unknown = new AlarmInfo(-1, "?", string.Empty);

        public short Code { get; private set; }
        public string DisplayText { get; private set; }
        public string Meaning { get; private set; }

        public AlarmInfo(short code, string displayText, string meaning)
        {
            Code = code;
            DisplayText = displayText;
            Meaning = meaning;
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
