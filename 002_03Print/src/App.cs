/*
 * Sets up the application: the constructor hooks the startup, exit and unhandled-exception
 * handlers and loads App.xaml, and at startup a new MainPage becomes the root visual.
 */
namespace _03_Print
{
    public class App : System.Windows.Application
    {
        private bool _contentLoaded;

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;
            this.InitializeComponent();
        }

        private void Application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, System.EventArgs e)
        {
        }

        private void Application_UnhandledException(object sender, System.Windows.ApplicationUnhandledExceptionEventArgs e)
        {
        }

        /// <summary>
        /// The _contentLoaded flag makes repeat calls load App.xaml only once.
        /// </summary>
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                System.Windows.Application.LoadComponent(this, new System.Uri("/03-Print;component/App.xaml", System.UriKind.Relative));
            }
        }
    }
}
