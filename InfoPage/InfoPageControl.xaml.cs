/*
 * Shows a repeating cycle of semicolon-separated messages, one per run of the VideoTimeline
 * storyboard. Loading the page begins the storyboard, and each completion shows the next message
 * and begins it again. Start reads the messages from the component parameters and hooks up the
 * completion handler.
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

namespace InfoPage
{
    public partial class InfoPageControl : UserControl, IInfoPage
    {
        /// <summary>
        /// Index of the next message to show, reset to zero once every message has been shown.
        /// </summary>
        int count = 0;

        private string[] messages = null;
        
        //will contain the component specific properites i.e. what you enter in the config
        List<IComponentParameter> _componentParameters;

        public List<IComponentParameter> ComponentParameters
        {
            get { return _componentParameters; }
            set { this._componentParameters = value; }
        }

        public InfoPageControl()
        {
            InitializeComponent();
        }

        public void Start()
        {
            VideoTimeline.Completed += new EventHandler(storyboard_completed);

            //the property your looking for will be the 'Value' of the parameter with the 'Key' name
            string messageToShow = ComponentParameters.Where(param => param.Key == "MessageToShow").First().Value;

            // First() above throws if no parameter has the key "MessageToShow". For example,
            // "a;b;c" gives three messages, shown as a, b, c, a, and so on.
            messages = messageToShow.Split(';');
        }

        private void Page_Loaded(object sender, EventArgs e)
        {
            VideoTimeline.Begin();
        }

        /// <summary>
        /// This reads messages, so Start must have run before the storyboard first completes.
        /// </summary>
        private void storyboard_completed(object sender, EventArgs e)
        {
            // With three messages, count reaches 3 after "c" is shown, so the next completion
            // shows messages[0] again.
            if(count == messages.Length)
            {
                count = 0;
            }

            message.Text = messages[count];

            count++;

            // Restarting here keeps the cycle going, since each run ends by calling this handler.
            VideoTimeline.Begin();
        }
    }
}
