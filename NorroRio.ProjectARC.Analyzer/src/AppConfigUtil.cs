using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    public static class AppConfigUtil
    {
        /// <summary>The caption of the analyzer's message boxes.</summary>
        public static string Title
        {
            get { return Resources.AppConfigUtil_Title; }
        }
    }
}
