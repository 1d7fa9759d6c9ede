using System;
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>The choices of a report: template, where it goes, its name and the target days.</summary>
    public class ReportConfigRecord
    {
        public string TemplateFilePath { get; set; }
        public string DirectoryPath { get; set; }
        public string FileName { get; set; }
        public SuffixType Suffix { get; set; }
        public List<DateTime> TargetDays { get; } = new List<DateTime>();
    }
}
