using System.Collections.Generic;

namespace InfoKiosk
{
    /// <summary>
    /// One Page element of the page file, as InfoControlDefinitions reads it.
    /// </summary>
    public class PageRecord
    {
        public string Title { get; set; }
        public string DisplayTime { get; set; }
        public string DefaultDisplayTime { get; set; }
        public bool? Active { get; set; }
        public string Dll { get; set; }
        public string Type { get; set; }
        public IEnumerable<ComponentParameter> ComponentParameters { get; set; }
    }
}
