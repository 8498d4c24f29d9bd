/*
 * Runs a Silverlight kiosk slideshow. On load it downloads a collection of named configurations,
 * picks one by the "Team" query-string value or else "Default", applies that configuration's
 * header, footer and progress-bar settings, and downloads the page-definition file it names. A
 * thread-pool timer then steps through the active pages: each tick queues title, progress-bar and
 * counter updates on the dispatcher and sets the next interval. For a page with a component, it
 * downloads the assembly, creates the named type, shows it and starts it. The position index is
 * moved both by the tick and by the component download completions. Each tick also requests the
 * definition file again, so the page list is rebuilt while the show runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Controls.Primitives;
namespace InfoKiosk
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Index of the page the next tick shows; it wraps to 0 once it passes maxPosition. It is
        /// advanced in PositionAdvance for pages without a component and in
        /// LoadInfoControlCompleted for pages with one.
        /// </summary>
        private int position = 0;
        /// <summary>
        /// Last valid index into _infoPages, set to Count - 1 on every definition load, so it is -1
        /// when no page is active; the initial 1 holds only until the first load.
        /// </summary>
        private int maxPosition = 1;
        /// <summary>
        /// Milliseconds between ticks, and the timer's first interval before any definition file
        /// has loaded.
        /// </summary>
        private int defaultDisplayTime = 2000; // default to 2 seconds
        private string _configurationFile = string.Empty;
        /// <summary>
        /// Parsed configuration collection; ConfigureScreen sets it and GetConfiguration reads it,
        /// so ConfigureScreen must run first.
        /// </summary>
        private XElement _collectionConfig = null;
        /// <summary>
        /// A System.Threading.Timer calls PositionAdvance on a thread-pool thread, which is why
        /// every UI change there goes through a Dispatcher.
        /// </summary>
        private Timer pageTimer;
        /// <summary>
        /// Stays null until the first definition file arrives; PositionAdvance returns early until
        /// then.
        /// </summary>
        private List<PageRecord> _infoPages;


        #region UI properties

        /// <summary>
        /// The header properties read and write pageTitle's dependency properties directly, so they
        /// hold no state of their own.
        /// </summary>
        public Visibility HeaderVisibility
        {
            get
            {
                return (Visibility)pageTitle.GetValue(TextBlock.VisibilityProperty);
            }
            set
            {
                pageTitle.SetValue(TextBlock.VisibilityProperty, value);
            }
        }

        public double HeaderFontSize
        {
            get
            {
                return (double)pageTitle.GetValue(TextBlock.FontSizeProperty);
            }
            set
            {
                pageTitle.SetValue(TextBlock.FontSizeProperty, value);
            }
        }

        public FontFamily HeaderFontFamily
        {
            get
            {
                return (FontFamily)pageTitle.GetValue(TextBlock.FontFamilyProperty);
            }
            set
            {
                pageTitle.SetValue(TextBlock.FontFamilyProperty, value);
            }
        }

        public Brush HeaderForegroundColor
        {
            get
            {
                return (Brush)pageTitle.GetValue(TextBlock.ForegroundProperty);
            }
            set
            {
                pageTitle.SetValue(TextBlock.ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Grid.VisibilityProperty and TextBlock.VisibilityProperty both name the Visibility
        /// property declared on UIElement, so either works on any element.
        /// </summary>
        public Visibility ProgressBarVisibility
        {
            get
            {
                return (Visibility)ProgressBar.GetValue(Grid.VisibilityProperty);
            }
            set
            {
                ProgressBar.SetValue(Grid.VisibilityProperty, value);
            }
        }

        public Visibility FooterVisibility
        {
            get
            {
                return (Visibility)footer.GetValue(TextBlock.VisibilityProperty);
            }
            set
            {
                footer.SetValue(TextBlock.VisibilityProperty, value);
            }
        }

        /// <summary>
        /// Footer font size and family style positionIndicator, while FooterVisibility switches the
        /// footer element.
        /// </summary>
        public double FooterFontSize
        {
            get
            {
                return (double)positionIndicator.GetValue(TextBlock.FontSizeProperty);
            }
            set
            {
                positionIndicator.SetValue(TextBlock.FontSizeProperty, value);
            }
        }

        public FontFamily FooterFontFamily
        {
            get
            {
                return (FontFamily)positionIndicator.GetValue(TextBlock.FontFamilyProperty);
            }
            set
            {
                positionIndicator.SetValue(TextBlock.FontFamilyProperty, value);
            }
        }
        #endregion

        public Page()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            LoadConfigCollection();
        }

        private void LoadConfigCollection()
        {
            try
            {
                WebClient configClient = new WebClient();
                configClient.OpenReadCompleted += new OpenReadCompletedEventHandler(LoadConfigCollectionCompleted);
                configClient.OpenReadAsync(new Uri(@"Configurations/ConfigCollection.xml", UriKind.Relative));
            }
            catch (Exception)
            {

            }
        }

        private void LoadConfigCollectionCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // On a failed download the screen stays unconfigured and no timer starts.
            if (e.Error != null)
                return;

            // The key is matched exactly and case-sensitively; without it the configuration named
            // Default is used.
            string configName = this.GetElementValueFromQueryString("Team");
            if (configName == null)
            {
                configName = "Default";
            }
            ConfigureScreen(e.Result, configName);

            _configurationFile = GetConfiguration(configName);

            // A null file means no active configuration has that name or it lacks a File
            // attribute; then nothing more loads and no timer starts.
            if (_configurationFile == null)
            {

            }
            else
            {
                LoadInfoControls();
                // The timer starts before the definitions arrive; ticks until then return early
                // and leave the interval at defaultDisplayTime.
                pageTimer = new Timer(new TimerCallback(this.PositionAdvance), null, defaultDisplayTime, defaultDisplayTime);
            }
        }

        private void LoadInfoControls()
        {
            try
            {
                WebClient configClient = new WebClient();
                configClient.OpenReadCompleted += new OpenReadCompletedEventHandler(LoadInfoControlsCompleted);
                configClient.OpenReadAsync(new Uri(_configurationFile, UriKind.Relative));
            }
            catch (Exception)
            {

            }
        }

        private void LoadInfoControlsCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
                return;

            // The download stream is parsed synchronously here, then closed.
            XElement definitionXML;
            using (Stream definitionStream = e.Result)
            using (XmlReader definitionReader = XmlReader.Create(definitionStream))
            {
                definitionXML = XElement.Load(definitionReader);
            }
            // Later ticks rebuild this list the same way, so pages added to or removed from the
            // file take effect while position keeps its value.
            _infoPages = InfoControlDefinitions(definitionXML);
            maxPosition = _infoPages.Count() - 1;
            // Every page carries the DefaultDisplayTime of its enclosing Pages element, so the
            // first page's value serves for all of them. For example, "10" becomes 10000 ms. With
            // no active page or no DefaultDisplayTime the current interval stays.
            if (maxPosition >= 0 && _infoPages[0].DefaultDisplayTime != null)
                defaultDisplayTime = int.Parse(_infoPages[0].DefaultDisplayTime) * 1000;
        }

        private void ConfigureScreen(Stream definition, string configurationName)
        {
            // Every Configuration element needs a Name attribute, as the filter reads its Value
            // unchecked; an Active attribute must be exactly "true" to count.
            _collectionConfig = XElement.Load(XmlReader.Create(definition));
            // configs is a deferred query, so each configs.First() below runs the filter again and
            // copies the AppConfig element anew.
            var configs = from configuration in _collectionConfig.DescendantsAndSelf("Configuration")
                          where (configuration.Attribute("Active") == null || configuration.Attribute("Active").Value.Equals("true")) && configuration.Attribute("Name").Value.Equals(configurationName)
                          select new XElement(configuration.Element("AppConfig"));

            // An unknown or inactive configuration leaves the screen as it is; GetConfiguration
            // then returns null and no pages load.
            if (!configs.Any())
                return;

            // A missing Active attribute counts as active through ?? true. An active header needs
            // a FontSize attribute, since casting a missing attribute to double throws.
            if ((bool?)configs.First().Element("Header").Attribute("Active") ?? true)
            {
                HeaderVisibility = Visibility.Visible;
                HeaderFontSize = (double)configs.First().Element("Header").Attribute("FontSize");
                HeaderFontFamily = new FontFamily((string)configs.First().Element("Header").Attribute("FontFamily"));
            }
            else
            {
                HeaderVisibility = Visibility.Collapsed;
            }

            // The footer follows the same rules as the header, including the required FontSize
            // when active.
            if ((bool?)configs.First().Element("Footer").Attribute("Active") ?? true)
            {
                FooterVisibility = Visibility.Visible;
                FooterFontSize = (double)configs.First().Element("Footer").Attribute("FontSize");
                FooterFontFamily = new FontFamily((string)configs.First().Element("Footer").Attribute("FontFamily"));
            }
            else
            {
                FooterVisibility = Visibility.Collapsed;
            }

            // The progress bar only has an Active switch; missing means visible.
            if ((bool?)configs.First().Element("ProgressBar").Attribute("Active") ?? true)
            {
                ProgressBarVisibility = Visibility.Visible;
            }
            else
            {
                ProgressBarVisibility = Visibility.Collapsed;
            }
        }

        private void LoadInfoControl()
        {
            // grab the contol assembly from the server
            WebClient webClient = new WebClient();
            webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(LoadInfoControlCompleted);
            // The Dll URI comes from the page at position when this runs on the UI thread, not
            // necessarily the page of the tick that queued it.
            webClient.OpenReadAsync(new Uri(_infoPages[position].Dll, UriKind.Relative));
        }

        private void LoadInfoControlCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // A component that fails to download is passed over, like a page without one.
            if (e.Error != null)
            {
                position++;
                return;
            }
            // When position has run past the list, for example after a reload shortened it,
            // nothing loads and position stays, so the next tick wraps to 0.
            if (e.Result == null || maxPosition < position)
                return;
            AssemblyPart part = new AssemblyPart();
            // AssemblyPart.Load loads the downloaded stream as an assembly into the running
            // application.
            Assembly asm = part.Load(e.Result);

            if (asm != null && _infoPages[position].Title != null)
            {
                // Assembly.CreateInstance gives null when no type of that name exists, so the cast
                // fails and nothing is shown.
                var component = asm.CreateInstance(_infoPages[position].Type);

                FrameworkElement infoPageControl = component as FrameworkElement;
                if (infoPageControl != null)
                {
                    // The content area is swapped on the UI thread, replacing any earlier
                    // component.
                    contentLocation.Dispatcher.BeginInvoke(() =>
                    {
                        contentLocation.Children.Clear();
                        contentLocation.Children.Add(infoPageControl);
                    }
                    );
                    // The component gets fresh copies of its page's parameters, appended to any
                    // list it already holds, before Start runs.
                    if ((component as IInfoPage).ComponentParameters == null)
                    {
                        (component as IInfoPage).ComponentParameters = new List<IComponentParameter>();
                    }
                    foreach (ComponentParameter parameter in _infoPages[position].ComponentParameters)
                    {
                        (component as IInfoPage).ComponentParameters.Add(
                            new ComponentParameter
                            {
                                Key = parameter.Key,
                                Value = parameter.Value
                            }
                        );
                    }

                    (component as IInfoPage).Start();
                }
            }
            // position moves forward once the assembly has loaded, also for a page without a
            // Title, whose component is not shown.
            position++;
        }

        /// <summary>
        /// Runs on each tick: shows the title of the page at position, sets the timer for that
        /// page, loads its component or clears the content, updates the bar and counter, and
        /// requests the definition file again.
        /// </summary>
        public void PositionAdvance(object state)
        {
            if (_infoPages == null || _infoPages.Count == 0)
                return;

            if (position > maxPosition)
                position = 0;
            // The UI thread moves position on when a component loads, so the updates queued
            // below all use this tick's page.
            int shown = position;

            pageTitle.Dispatcher.BeginInvoke(() =>
                {
                    this.pageTitle.Text = _infoPages[shown].Title;
                }
            );

            if (_infoPages[shown].DisplayTime != null)
            {
                // DisplayTime is in seconds: "5" makes the next tick come after 5000 ms; later
                // ticks would repeat at defaultDisplayTime, but each tick resets the timer anyway.
                int displayTime = int.Parse(_infoPages[shown].DisplayTime) * 1000;
                pageTimer.Change(displayTime, defaultDisplayTime);
            }
            else
            {
                pageTimer.Change(defaultDisplayTime, defaultDisplayTime);
            }

            // A page with no Dll or Type shows an empty content area, and as no component loads
            // for it, position moves on here.
            if (_infoPages[shown].Dll != null && _infoPages[shown].Type != null)
            {
                // LoadInfoControl runs later on the UI thread, and its completion moves position
                // on.
                this.Dispatcher.BeginInvoke(LoadInfoControl);
            }
            else
            {
                contentLocation.Dispatcher.BeginInvoke(() =>
                    {
                        contentLocation.Children.Clear();
                    }
                );
                position++;
            }
            positionMarker_Begin.Dispatcher.BeginInvoke(() =>
                {
                    // Star widths split the bar in proportion: with five pages (maxPosition 4) and
                    // shown 1, begin gets 2* and end 3*, so two fifths are filled.
                    this.positionMarker_Begin.Width = new GridLength(shown + 1, GridUnitType.Star);
                }
            );
            positionMarker_End.Dispatcher.BeginInvoke(() =>
                {
                    this.positionMarker_End.Width = new GridLength(maxPosition - shown, GridUnitType.Star);
                }
            );
            positionIndicator.Dispatcher.BeginInvoke(() =>
            {
                if (_infoPages != null)
                {
                    // For that example the text reads "Page 2 of 5".
                    this.positionIndicator.Text = String.Format("Page {0} of {1}", shown + 1, maxPosition + 1);
                }
            }
            );

            // Requesting the definition file on every tick keeps _infoPages, maxPosition and
            // defaultDisplayTime in step with the file.
            this.Dispatcher.BeginInvoke(LoadInfoControls);
        }

        /// <summary>
        /// Searches the hosting HTML page's query string for an exact, case-sensitive key match and
        /// returns null when the key is absent.
        /// </summary>
        private string GetElementValueFromQueryString(string key)
        {
            IDictionary<string, string> queryStrings = System.Windows.Browser.HtmlPage.Document.QueryString;
            foreach (KeyValuePair<string, string> keyValues in queryStrings)
            {
                if (keyValues.Key.Equals(key))
                {
                    return keyValues.Value;//return specific key
                }
            }
            return null;
        }

        private string GetConfiguration(string configName)
        {
            try
            {
                // Uses the same filter as ConfigureScreen and returns the first match's File
                // attribute; no match makes First throw, and the catch turns that into null, as it
                // does when the collection is missing.
                var configs = from configuration in _collectionConfig.DescendantsAndSelf("Configuration")
                              where (configuration.Attribute("Active") == null || configuration.Attribute("Active").Value.Equals("true")) && configuration.Attribute("Name").Value.Equals(configName)
                              select new { File = (string)configuration.Attribute("File") };

                return configs.First().File;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Builds one record per active Page element. A page without a Component gets no Dll or
        /// Type, and one without a ComponentParameters element gets no parameters.
        /// </summary>
        private List<PageRecord> InfoControlDefinitions(XElement infoControlDefinitions)
        {
            try
            {
                // Each Page must sit inside a Pages element, or Ancestors("Pages").First() throws
                // and the catch returns null. The filter leaves Active null or true. Dll and Type
                // are each the first such attribute among Component elements at any depth, taken
                // separately; parameters come only from direct ComponentParameters children.
                var pages = from pageDef in infoControlDefinitions.DescendantsAndSelf("Page")
                            where pageDef.Attribute("Active") == null || pageDef.Attribute("Active").Value.Equals("true")
                            select new PageRecord
                            {
                                Title = (string)pageDef.Attribute("Title"),
                                DisplayTime = (string)pageDef.Attribute("DisplayTime"),
                                Active = (bool?)pageDef.Attribute("Active"),
                                DefaultDisplayTime = (string)pageDef.Ancestors("Pages").First().Attribute("DefaultDisplayTime"),
                                Dll = (string)pageDef.Descendants("Component").Attributes("Dll").FirstOrDefault(),
                                Type = (string)pageDef.Descendants("Component").Attributes("Type").FirstOrDefault(),
                                ComponentParameters = from componentParameters in pageDef.Elements("ComponentParameters").Elements("Parameter")
                                                      select new ComponentParameter()
                                                      {
                                                          // A missing Key or Value attribute gives null rather
                                                          // than an error.
                                                          Key = (string)componentParameters.Attribute("Key"),
                                                          Value = (string)componentParameters.Attribute("Value")
                                                      }
                            };

                return pages.ToList();
            }
            catch (Exception)
            {

                return null;
            }
        }
    }
}
