namespace _14_INotifyDataErrorInfo {
    public partial class MainPage {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBox textBox1;
        private bool _contentLoaded;
        // This method populates the fields of the XAML file that contains the markup for this control.
        public void InitializeComponent() {
            if (!_contentLoaded) {
                _contentLoaded = true;
                System.Windows.Application.LoadComponent(this, new System.Uri("/14-INotifyDataErrorInfo;component/MainPage.xaml", System.UriKind.Relative));
                LayoutRoot = (System.Windows.Controls.Grid)base.FindName("LayoutRoot");
                textBox1 = (System.Windows.Controls.TextBox)base.FindName("textBox1");
            }
        }
    }
}
