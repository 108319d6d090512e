/*
 * Main window whose buttons each open a new, non-modal Word-to-audio, PDF-to-audio or About
 * window, so several can be open at once.
 */
using System.Windows;

namespace AudioDocs
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // Before building the UI, the constructor sleeps between 500 and 4999 milliseconds,
            // because Next excludes its upper bound.
            var randomObj = new System.Random();
            var randomNum = randomObj.Next(500, 5000);
            System.Threading.Thread.Sleep(randomNum);
            InitializeComponent();
        }

        private void wordToAudio_Click(object sender, RoutedEventArgs e)
        {
            WordToAudio wordObj = new WordToAudio();
            wordObj.Show();
        }

        private void aboutButton_Click(object sender, RoutedEventArgs e)
        {
            About aboutObj = new About();
            aboutObj.Show();
        }

        private void pdfToAudio_Click(object sender, RoutedEventArgs e)
        {
            PDFToAudio pdfObj = new PDFToAudio();
            pdfObj.Show();
        }
    }
}
