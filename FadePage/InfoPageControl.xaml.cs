/*
 * Plays the fader storyboard, then swaps the text and replays it with Animation running from 0 to
 * 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using InfoKiosk;

namespace InfoPage
{
	public partial class InfoPageControl : UserControl, IInfoPage
	{
		public InfoPageControl()
		{
			this.InitializeComponent();
		}

        public void Start()
        {
			// The storyboard setup is queued on the text element's dispatcher.
			myText.Dispatcher.BeginInvoke(delegate()
			{
				fader.Completed += new EventHandler(fader_Completed);
				fader.Begin();
			});
        }

		public List<IComponentParameter> ComponentParameters { get; set; }

        private void fader_Completed(object sender, EventArgs e)
        {
			// Unsubscribing first means the replay's completion does not run this handler again.
			fader.Completed -= new EventHandler(fader_Completed);
			
			// update text
			myText.Opacity = 0;
			myText.Text = "Great demo";
			Animation.From = 0;
			Animation.To = 1;
			fader.Begin();
        }
	}
}
