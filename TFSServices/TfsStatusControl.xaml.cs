/*
 * Fetches per-project work item counts from a TFS status service and draws them as a stacked
 * column chart. Start reads the service URI, the TFS server and the work item type from
 * ComponentParameters, builds a BasicHttpBinding client and calls GetProjectStatusAsync. The
 * completion handler closes that client and, on success, passes the projects to CreateChart, which
 * replaces LayoutRoot's content with a new chart. ComponentParameters must be set before Start
 * runs, and the control's parent must be a StackPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Visifire.Charts;
using InfoKiosk;

using TFSServices.TFS;

namespace TFSServices
{
    public partial class TfsStatusControl : UserControl, IInfoPage
    {
        public TfsStatusControl()
        {
            InitializeComponent();
        }

        public void Start()
        {
            Binding binding = new BasicHttpBinding();
            // First throws InvalidOperationException when no parameter has this key. If a key
            // appears twice, only the earliest entry is used.
            String serviceEP = ComponentParameters.Where(param => param.Key == "TFSServiceURI").First().Value;
            TfsServiceClient client = new TfsServiceClient(binding, new EndpointAddress(serviceEP));
            String tfsServer = ComponentParameters.Where(param => param.Key == "TFSServer").First().Value;
            String workItemTypeName = ComponentParameters.Where(param => param.Key == "TFSWorkItemTypeName").First().Value;
            // The handler is attached before the call is issued, so the completion event cannot be
            // missed.
            client.GetProjectStatusCompleted += new EventHandler<TFSServices.TFS.GetProjectStatusCompletedEventArgs>(client_GetProjectStatusCompleted);
            client.GetProjectStatusAsync(tfsServer,workItemTypeName);
        }
        void client_GetProjectStatusCompleted(object sender, TFSServices.TFS.GetProjectStatusCompletedEventArgs e)
        {
            // Each Start makes a new client, so its channel is closed once its one call is done.
            ((TfsServiceClient)sender).CloseAsync();
            // A failed call leaves the current content as it is.
            if (e.Error != null)
                return;
            // The type name is read again here instead of being carried over from Start, so the
            // chart labels reflect the parameters at reply time.
            String workItemTypeName = ComponentParameters.Where(param => param.Key == "TFSWorkItemTypeName").First().Value;
            // Copies the returned collection into an array, one element per team project, keeping
            // the service's order.
            TeamProject[] teamProjects = e.Result.ToArray<TeamProject>();
            CreateChart(teamProjects, workItemTypeName);
        }
        /// <summary>
        /// Stays null until the host assigns it, and Start's Where calls throw while it is null.
        /// </summary>
        private List<IComponentParameter> componentParameters;
        public List<IComponentParameter> ComponentParameters
        {
            get { return componentParameters; }
            set { componentParameters = value; }
        }

        /// <summary>
        /// Builds three series that each get one point per project, in the same order. Point i of
        /// every series therefore belongs to project i, and the three points stack in one column.
        /// </summary>
        public void CreateChart(TeamProject[] teamProjects, String workItemTypeName)
        {
            // A null result leaves the current content as it is, while an empty array still
            // replaces it with an empty chart.
            if (teamProjects == null)
            {
                return;
            }

            //Create a new chart instance
            Chart chart = new Chart();

            //Create series
            DataSeries resolvedWorkItems = new DataSeries();
            DataSeries activeWorkItems = new DataSeries();
            DataSeries closedWorkItems = new DataSeries();

            //Create title instance
            Title title = new Title();
            AxisX xaxis = new AxisX();
            AxisY yaxis = new AxisY();

            //Set chart and title properties
            title.Text = "TFS Project Status";
            chart.Children.Add(title);

            xaxis.Title = "TFS Projects";
            chart.Children.Add(xaxis);

            yaxis.Title = String.Format("Total number of {0}s", workItemTypeName);
            chart.Children.Add(yaxis);

            // If the parent is not a StackPanel, the cast yields null and reading its size throws.
            // The chart is 20 smaller in each dimension, so a 600 by 400 panel gives a 580 by 380
            // chart.
            int height = (int)(Parent as StackPanel).ActualHeight;
            int width = (int)(Parent as StackPanel).ActualWidth;
            chart.Width = width - 20;
            chart.Height = height - 20;


            foreach (TeamProject teamProject in teamProjects)
            {
                // Only the closed point sets AxisLabel, so each project's name is given once per
                // column.
                DataPoint dataPointClosed = new DataPoint();
                dataPointClosed.AxisLabel = teamProject.Name;
                dataPointClosed.YValue = teamProject.ClosedItems;
                // Labels are set only for nonzero counts, so empty segments show no "0".
                if (teamProject.ClosedItems > 0)
                {
                    dataPointClosed.LabelEnabled = "True";
                    dataPointClosed.LabelText = Convert.ToString(teamProject.ClosedItems);
                }
                closedWorkItems.Children.Add(dataPointClosed);

                //Create a datapoint
                DataPoint dataPointResolved = new DataPoint();
                dataPointResolved.YValue = teamProject.ResolvedItems;
                if (teamProject.ResolvedItems > 0)
                {
                    dataPointResolved.LabelEnabled = "True";
                    dataPointResolved.LabelText = Convert.ToString(teamProject.ResolvedItems);
                }
                resolvedWorkItems.Children.Add(dataPointResolved);

                //Create a datapoint
                DataPoint dataPointActive = new DataPoint();
                dataPointActive.YValue = teamProject.ActiveItems;
                if (teamProject.ActiveItems > 0)
                {
                    dataPointActive.LabelEnabled = "True";
                    dataPointActive.LabelText = Convert.ToString(teamProject.ActiveItems);
                    // Active labels are opaque black, with alpha 255 and red, green and blue all
                    // 0.
                    dataPointActive.LabelFontColor = new SolidColorBrush(Color.FromArgb(255,0,0,0));
                }
                
                activeWorkItems.Children.Add(dataPointActive);
            }

            //Specify chart Rendering style
            closedWorkItems.RenderAs = "StackedColumn";
            closedWorkItems.SetValue(DataSeries.NameProperty, String.Format("Closed {0}s", workItemTypeName));
            chart.Children.Add(closedWorkItems);

            //Specify chart Rendering style
            resolvedWorkItems.RenderAs = "StackedColumn";
            resolvedWorkItems.SetValue(DataSeries.NameProperty, String.Format("Resolved {0}s", workItemTypeName));
            chart.Children.Add(resolvedWorkItems);

            //Specify chart Rendering style
            activeWorkItems.RenderAs = "StackedColumn";
            activeWorkItems.SetValue(DataSeries.NameProperty, String.Format("Active {0}s", workItemTypeName));
            chart.Children.Add(activeWorkItems);

            //Add Chart control to layout grid
            LayoutRoot.Children.Clear();

            LayoutRoot.Children.Add(chart);
        }
    }
}
