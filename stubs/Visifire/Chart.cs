// Stand-in for Visifire's Silverlight charts: holds what the chart page gives it and draws nothing.
using System.Collections.Generic;
using System.Windows.Controls;

namespace Visifire.Charts
{
    public class Chart : Control
    {
        private List<object> children = new List<object>();
        public List<object> Children
        {
            get { return children; }
        }
    }

    public class Title
    {
        public string Text { get; set; }
    }

    public class AxisX
    {
        public string Title { get; set; }
    }

    public class AxisY
    {
        public string Title { get; set; }
    }
}
