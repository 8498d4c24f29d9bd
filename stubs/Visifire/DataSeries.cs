// Stand-in for Visifire's Silverlight charts: holds what the chart page gives it and draws nothing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Visifire.Charts
{
    public class DataSeries : DependencyObject
    {
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(DataSeries), null);

        private List<DataPoint> children = new List<DataPoint>();
        public List<DataPoint> Children
        {
            get { return children; }
        }

        /// <summary>
        /// RenderAs is a plain, unchecked string here, while Visifire takes a RenderAs enum value.
        /// </summary>
        public string RenderAs { get; set; }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double YValue { get; set; }
        public string LabelEnabled { get; set; }
        public string LabelText { get; set; }
        public Brush LabelFontColor { get; set; }
    }
}
