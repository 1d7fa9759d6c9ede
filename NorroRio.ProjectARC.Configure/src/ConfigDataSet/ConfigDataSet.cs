using System.Collections.Generic;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>A device's settings: its model, its name and the tree of setting tables.</summary>
    public class ConfigDataSet
    {
        public string ModelCode { get; private set; }
        public string DeviceName { get; private set; }
        public IEnumerable<ThreeTreeNode> Nodes { get; private set; }

        public ConfigDataSet(string modelCode, string deviceName, IEnumerable<ThreeTreeNode> nodes)
        {
            ModelCode = modelCode;
            DeviceName = deviceName;
            Nodes = nodes;
        }
    }
}
