/*
 * A build status tile that can shrink uniformly to fit a column width, reporting the factor it
 * applied so callers can space tiles.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TFSServices
{
    public partial class BuildStatusControl : UserControl
    {
        public double Scale(double maxControlWidth)
        {
            // E.g. Width 390 and a 295 column scale both axes by about 0.756; a column at least as
            // wide returns 1 and leaves the transform alone.
            if (maxControlWidth < Width)
            {
                BuildStatusTransform.ScaleY = maxControlWidth / Width;
                BuildStatusTransform.ScaleX = maxControlWidth / Width;
                return maxControlWidth / Width;                	
            }
            else
            return 1;
            
        }

        public BuildStatusControl()
        {
            
            InitializeComponent();
        }
    }
}
