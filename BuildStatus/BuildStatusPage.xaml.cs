/*
 * Shows build status tiles laid out in columns. Start reads the service address and server name
 * from ComponentParameters and calls the build status service asynchronously. The completion
 * handler closes that client and hands the projects to VerticalLayout, which flows one
 * BuildStatusControl per build type down columns in LayoutRoot; it then starts the fader
 * animation. CalculateColumnWidth picks how many columns fit the current width. Each tile scales
 * down to that width, which sets both its height and the point where a column wraps.
 * HorizontalLayout fills tiles with slightly different wording but gives them no position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using InfoKiosk;
using TFSServices.TFS;

namespace TFSServices
{
    public partial class BuildStatusPage : UserControl, IInfoPage
    {
        /// <summary>
        /// Nominal tile width in pixels, used only to estimate how many columns fit before the
        /// per-count width thresholds apply.
        /// </summary>
        private const int controlWidth = 390;

        private List<IComponentParameter> _ComponentParameters; 

        /// <summary>
        /// Key/value settings for the page; Start needs the keys TFSServiceURI and TFSServer to be
        /// present before it is called.
        /// </summary>
        public List<IComponentParameter> ComponentParameters
        {
            get { return _ComponentParameters; }
            set
            {
                _ComponentParameters = value;
            }
        }

        public BuildStatusPage()
        {
            
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the asynchronous build status call ends. Reading Result throws if the call
        /// failed or was cancelled, and the catch then skips both the layout and the fade.
        /// </summary>
        void client_GetBuildStatusCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Each Start makes a new client, so its channel is closed once its one call is done.
            ((TfsServiceClient)sender).CloseAsync();
            try
            {
                var buildStatus = ((GetBuildStatusCompletedEventArgs) e).Result.ToArray();
                VerticalLayout(buildStatus);
                // The fader is started only after every tile has been added to LayoutRoot.
                fader.Begin();
            }
            catch (Exception)
            {
            }



        }

        /// <summary>
        /// Begins one asynchronous fetch and returns at once; results arrive in
        /// client_GetBuildStatusCompleted. ComponentParameters must already be set, and First
        /// throws InvalidOperationException if either key is missing.
        /// </summary>
        public void Start()
        {

            // Get a reference to the WCF service (could put this at class-level or increase the chance it will be cleaned-up by placing here)
            var basicHttpBinding = new System.ServiceModel.BasicHttpBinding();
            var proxyAddress =
                ComponentParameters.Where(param => (param.Key == "TFSServiceURI")).First().Value;

            var client = new TfsServiceClient(basicHttpBinding,
                                              new System.ServiceModel.EndpointAddress(proxyAddress));
            // The handler is attached before GetBuildStatusAsync is called, so it is in place when
            // the call completes.
            client.GetBuildStatusCompleted +=
                new EventHandler<GetBuildStatusCompletedEventArgs>(client_GetBuildStatusCompleted);
            var serverName =
                ComponentParameters.Where(param => (param.Key == "TFSServer")).First().Value;
            client.GetBuildStatusAsync(serverName);
        }

        /// <summary>
        /// Flows tiles top to bottom in columns. The position carries on across projects without
        /// resetting, and a tile moves to a new column when it would pass the column height. The
        /// page's parent must be a StackPanel, because that panel's rendered height is the column
        /// height.
        /// </summary>
        private void VerticalLayout(TeamProject[] teamProjects)
        {
            var columnHeight = (int)(Parent as StackPanel).ActualHeight;
            var columnWidth = CalculateColumnWidth();
            int controlTop = 0;
            int controlLeft = 0;
            // Unscaled height of the current tile: 117 with its project header and 80 without, the
            // 37 difference being the header row.
            int actualControlSize = 0;
            foreach (TeamProject tp in teamProjects)
            {
                if (tp.BuildTypes != null && tp.BuildTypes.Count() > 0)
                {
                    var isFirstBuild = true;
                    foreach (var bt in tp.BuildTypes)
                    {
                        var buildStatusControl = new BuildStatusControl();
                        var scaleFactor = buildStatusControl.Scale(columnWidth);
                        // Only a project's first tile keeps the header row that shows the project
                        // name; later tiles collapse it to zero height.
                        if (!isFirstBuild)
                        {
                            buildStatusControl.Header.Height = new GridLength(0);
                            actualControlSize = 80;
                        }
                        else
                        {
                            isFirstBuild = false;
                            actualControlSize = 117;
                        }
                        // The wrap check uses the scaled height. E.g. with column height 400,
                        // scale 0.756 and controlTop 358, an 80 tile needs about 60.5; 358 + 60.5
                        // > 400, so it moves to the top of the next column with its header
                        // restored, so the project name shows there.
                        if (controlTop + (actualControlSize * scaleFactor) > columnHeight)
                        {
                            buildStatusControl.Header.Height = new GridLength(37);
                            controlLeft++;
                            controlTop = 0;
                            actualControlSize = 117;
                        }
                        buildStatusControl.SetValue(Canvas.TopProperty, (double) controlTop);
                        // Each column sits columnWidth plus a 10-pixel gap to the right of the
                        // previous one; with width 295, the third column (index 2) starts at 610.
                        buildStatusControl.SetValue(Canvas.LeftProperty, (double) (controlLeft*columnWidth + controlLeft*10));

                        // Scale returns either exactly 1 or a factor below 1. The scaled height is
                        // truncated to whole pixels: 117 × 0.756 = 88.4 gives 88, and the 10-pixel
                        // gap then puts the next top at 98.
                        if (scaleFactor < 1)
                        {
                            controlTop += (int)(actualControlSize*scaleFactor);                            
                        }else
                        {
                            controlTop += actualControlSize;   
                        }
                        controlTop += 10;
                        buildStatusControl.TeamProjectName.Text = tp.Name;
                        buildStatusControl.BuildType.Text = bt.Name;
                        // Ordinal suffix for the streak count: 1 takes st, 2 takes nd, and any
                        // other count takes th.
                        var th = "th";
                        if( bt.NumberOfConsecutiveBuilds == 1) th = "st";
                        if( bt.NumberOfConsecutiveBuilds == 2) th = "nd";

                        var successfulBroken = "successful";

                        // All three status images start collapsed, so the branch below makes
                        // exactly one visible.
                        buildStatusControl.StatusImageRed.Visibility = Visibility.Collapsed;
                        buildStatusControl.StatusImageGreen.Visibility = Visibility.Collapsed;
                        buildStatusControl.StatusImageYellow.Visibility = Visibility.Collapsed;

                        var inProgress = false;
                        
                        // Status strings are compared exactly. Only these two values count as
                        // finished results; any other value is shown as raw text with the yellow
                        // image and treated as still running.
                        if (bt.Status == "Successfully Completed")
                        {
                            buildStatusControl.StatusImageGreen.Visibility = Visibility.Visible;   
                            successfulBroken = "Successful";
                            buildStatusControl.BuildStatus.Text = string.Format("{0} @ {1:dd/MM/yyyy HH:mm:ss}", successfulBroken, bt.LastBuild);
                        }
                        else if (bt.Status == "Failed")
                        {
                            buildStatusControl.StatusImageRed.Visibility = Visibility.Visible;
                            successfulBroken = "Broken";
                            buildStatusControl.BuildStatus.Text = string.Format("{0} @ {1:dd/MM/yyyy HH:mm:ss}", successfulBroken, bt.LastBuild);
                        }
                        else
                        {
                            buildStatusControl.BuildStatus.Text = bt.Status;
                            buildStatusControl.StatusImageYellow.Visibility = Visibility.Visible;
                            inProgress = true;
                        }

                       

                        // A running build, or a streak count of zero, shows its start time instead
                        // of a streak line; a finished build with count 2 reads "2nd consecutive
                        // Broken build".
                        if (bt.NumberOfConsecutiveBuilds > 0 && !inProgress)
                        {

                            buildStatusControl.BuildTime.Text = string.Format("{0}{1} consecutive {2} build", bt.NumberOfConsecutiveBuilds, th, 
                                                                         successfulBroken);  
                        }
                        else
                        {
                            buildStatusControl.BuildTime.Text = string.Format("Started on {0:dd/MM/yyyy HH:mm:ss}", bt.LastBuild);
                        }

                        LayoutRoot.Children.Add(buildStatusControl);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a column count from the container width and returns each column's width after
        /// 10-pixel gaps. The starting count is the floor of width / 390. A count of 0 becomes 1,
        /// and counts 1 to 3 gain one more column if each column would still be wider than 250, 300
        /// or 350 pixels respectively. Counts of four or more are kept as they are.
        /// </summary>
        private double CalculateColumnWidth()
        {
            var containerWidth = LayoutRoot.ActualWidth;
            var columnCount = (int) (LayoutRoot.ActualWidth/controlWidth);
            // E.g. for width 1000, 1000 / 390 gives 2; 1000 / 3 = 333 > 300 makes it 3, and (1000
            // - 20) / 3 ≈ 326.7. Width 900 stays at 2 because 300 is not above 300, which gives
            // (900 - 10) / 2 = 445.
            switch (columnCount)
            {
                case 0:
                    columnCount = 1;
                    break;
                case 1:
                    if (containerWidth/(columnCount + 1) > 250)
                        columnCount++;
                    break;
                case 2:
                    if (containerWidth/(columnCount + 1) > 300)
                        columnCount++;
                    break;
                case 3:
                    if (containerWidth/(columnCount + 1) > 350)
                        columnCount++;
                    break;
            }
            //Deduct a horizontal margin of 10 between each pair of columns
            var deduction = (columnCount - 1)*10;
            var availablewidth = containerWidth - deduction;
            return availablewidth/columnCount;
        }

        /// <summary>
        /// Fills tiles like VerticalLayout but sets no Canvas position. It shows the raw status
        /// text and a lower-case successful or broken in the streak line. It shows a streak
        /// whenever the count is positive, even for a running build, and "Last updated on" when the
        /// count is zero or less.
        /// </summary>
        private void HorizontalLayout(TeamProject[] teamProjects)
        {
            int controlLocation = 0;
            foreach (TeamProject tp in teamProjects)
            {
                if (tp.BuildTypes != null && tp.BuildTypes.Count() > 0)
                {
                    controlLocation = 0;
                    foreach (var bt in tp.BuildTypes)
                    {
                        BuildStatusControl buildStatusControl = new BuildStatusControl();
                        buildStatusControl.TeamProjectName.Text = tp.Name;
                        buildStatusControl.BuildStatus.Text = bt.Status;
                        buildStatusControl.BuildType.Text = bt.Name;
                        var th = "th";
                        if (bt.NumberOfConsecutiveBuilds == 1) th = "st";
                        if (bt.NumberOfConsecutiveBuilds == 2) th = "nd";

                        var successfulBroken = "successful";

                        buildStatusControl.StatusImageRed.Visibility = Visibility.Collapsed;
                        buildStatusControl.StatusImageGreen.Visibility = Visibility.Collapsed;
                        buildStatusControl.StatusImageYellow.Visibility = Visibility.Collapsed;

                        if (bt.Status == "Successfully Completed")
                        {
                            buildStatusControl.StatusImageGreen.Visibility = Visibility.Visible;
                        }
                        else if (bt.Status == "Failed")
                        {
                            buildStatusControl.StatusImageRed.Visibility = Visibility.Visible;
                            successfulBroken = "broken";
                        }
                        else
                        {
                            buildStatusControl.StatusImageYellow.Visibility = Visibility.Visible;
                        }

                        if (bt.NumberOfConsecutiveBuilds > 0)
                        {

                            buildStatusControl.BuildTime.Text = string.Format("{0}{1} consecutive {2} build", bt.NumberOfConsecutiveBuilds, th,
                                                                              successfulBroken);
                        }
                        else
                        {
                            buildStatusControl.BuildTime.Text = string.Format("Last updated on {0:dd/MM/yyyy HH:mm:ss}", bt.LastBuild);
                        }

                        LayoutRoot.Children.Add(buildStatusControl);
                        controlLocation++;
                    }
                }
            }
        }

    }
}
