/*
 * Makes a new Page the application's root visual when the application starts.
 */
using System.Windows;

namespace InfoKiosk
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Page();
        }
    }
}
