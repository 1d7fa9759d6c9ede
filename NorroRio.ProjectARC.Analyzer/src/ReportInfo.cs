using System;
using NorroRio.ProjectARC.Memory;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>One report to make: its template, its file, the recorded data and the month it covers.</summary>
    public class ReportInfo
    {
        public string TemplateFilePath { get; private set; }
        public string DestinationFilePath { get; private set; }
        public MemoryFile MemoryFile { get; private set; }
        public DateTime TargetMonth { get; private set; }

        public ReportInfo(string templateFilePath, string destinationFilePath, MemoryFile memoryFile, DateTime targetMonth)
        {
            TemplateFilePath = templateFilePath;
            DestinationFilePath = destinationFilePath;
            MemoryFile = memoryFile;
            TargetMonth = targetMonth;
        }
    }
}
