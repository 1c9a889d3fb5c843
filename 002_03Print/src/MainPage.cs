/*
 * Shows a page whose button prints the image control. The first click creates one PrintDocument,
 * hooks its page handler and keeps it in _printDoc for later clicks. When each print job asks for
 * a page, the handler supplies image1 as that page. The constructor calls InitializeComponent,
 * which loads MainPage.xaml and fills the named fields before the button can be used.
 */
namespace _03_Print
{
    public class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Button button1;
        internal System.Windows.Controls.Image image1;

        private bool _contentLoaded;

        private System.Windows.Printing.PrintDocument _printDoc;

        public MainPage()
        {
            _printDoc = null;

            InitializeComponent();
        }

        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Creating the document only once keeps PrintPage subscribed a single time;
            // subscribing on every click would run the handler repeatedly for each page.
            if (_printDoc == null)
            {
                _printDoc = new System.Windows.Printing.PrintDocument();
                _printDoc.PrintPage += _printDoc_PrintPage;
            }
            _printDoc.Print("Print Image Demo");
        }

        private void _printDoc_PrintPage(object sender, System.Windows.Printing.PrintPageEventArgs e)
        {
            // HasMorePages stays at its default of false, so the job ends after this one page.
            e.PageVisual = image1;
        }

        // This method populates the fields of the XAML file that contains the markup for this control.
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                System.Windows.Application.LoadComponent(this, new System.Uri("/03-Print;component/MainPage.xaml", System.UriKind.Relative));
                LayoutRoot = (System.Windows.Controls.Grid)base.FindName("LayoutRoot");
                button1 = (System.Windows.Controls.Button)base.FindName("button1");
                image1 = (System.Windows.Controls.Image)base.FindName("image1");
            }
        }
    }
}
