namespace _14_INotifyDataErrorInfo {
    public partial class App {
        private bool _contentLoaded;
        public void InitializeComponent() {
            if (!_contentLoaded) {
                _contentLoaded = true;
                System.Windows.Application.LoadComponent(this, new System.Uri("/14-INotifyDataErrorInfo;component/App.xaml", System.UriKind.Relative));
            }
        }
    }
}
