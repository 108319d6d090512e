/*
 * Turns Word documents into WAV speech: Word opens each file, its whole text goes through the
 * clipboard, and a SpeechSynthesizer reads it. Loading creates the synthesizer and fills the voice
 * list. Browsing fills the parallel fileNames and names arrays and picks an output folder. Create
 * checks that files were chosen, then speaks each one in order, waiting for the shared synthesizer
 * to be Ready first. SpeakCompleted counts finished files, and after the last one it reports
 * success, disposes the synthesizer and closes the window.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Word = Microsoft.Office.Interop.Word;


namespace AudioDocs
{
    /// <summary>
    /// Interaction logic for WordToAudio.xaml
    /// </summary>
    public partial class WordToAudio : Window
    {
        public WordToAudio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The create loop polls its state, and the completion handler disposes it.
        /// </summary>
        SpeechSynthesizer synth;
        private ComboBoxItem firstItem;
        /// <summary>
        /// Stays 0 only until the first voice is seen, so firstItem is the first installed voice
        /// and becomes the default selection.
        /// </summary>
        private int voiceIncr;
        /// <summary>
        /// Full paths and bare names from the same dialog; index i in both arrays refers to the
        /// same file.
        /// </summary>
        private string[] fileNames;
        private string[] names;
        /// <summary>
        /// Number of the next speech completion, starting at 1; set to -1 once all files are done
        /// so later completions are ignored.
        /// </summary>
        private int counter = 1;

        private void WordToAudio_Loaded(object sender, RoutedEventArgs e)
        {
            synth = new SpeechSynthesizer();
            synth.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(synth_SpeakCompleted);
            foreach (InstalledVoice voice in synth.GetInstalledVoices())
            {
                VoiceInfo info = voice.VoiceInfo;
                ComboBoxItem item = new ComboBoxItem();
                item.Content = info.Name;
                ttsVoice.Items.Add(item);
                if (voiceIncr == 0)
                {
                    firstItem = item;
                    voiceIncr += 1;
                }
            }
            ttsVoice.SelectedItem = firstItem;
        }

        private void browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // One filter entry lists both patterns, so .doc and .docx files are shown together.
            openFileDialog.Filter = "Word Documents (*.doc)|*.doc;*.docx";
            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog() == true)
            {
                fileNames = openFileDialog.FileNames;
                names = openFileDialog.SafeFileNames;
                var addFilenames = "";
                foreach (var filename in names)
                {
                    // Each name is followed by ", ", so choosing a.doc and b.docx shows "a.doc,
                    // b.docx, ".
                    addFilenames = addFilenames + filename + ", ";
                }
                selectedFileName.Text = addFilenames;
            }
        }

        private void speakingRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Skips updates raised before the window has finished loading.
            if (IsLoaded)
            {
                rateLabel.Content = (int)speakingRate.Value;
            }
        }

        private void createAudioDocs_Click(object sender, RoutedEventArgs e)
        {
            // fileNames stays null until files are browsed, so the method returns here before
            // reading Length.
            if (fileNames == null)
            {
                MessageBox.Show("No file provided", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            for (var i = 0; i < fileNames.Length; i++)
            {
                string file = fileNames[i];
                // An empty path or an empty output folder shows the message below, once per file.
                if (file != "" && selectedDirName.Text != "")
                {
                    String outputDir = selectedDirName.Text;
                    // The output folder C:\Out and the source notes.docx give C:\Out\notes.wav,
                    // with the extension swapped.
                    String audioFile = outputDir + "\\" + Path.ChangeExtension(names[i], "wav");
                    // Creates or empties the target and closes the handle at once, so the file
                    // exists before the synthesizer writes to it.
                    FileStream fs = File.Create(audioFile);
                    fs.Close();

                    // The previous file's SpeakAsync keeps the synthesizer out of Ready, so this
                    // loop rechecks every 5 seconds, blocking the calling thread, before reusing
                    // it.
                    while (true)
                    {
                        if (synth.State == SynthesizerState.Ready)
                        {
                            synth.SetOutputToWaveFile(audioFile);
                            synth.Rate = (int)speakingRate.Value;
                            synth.Volume = (int)volume.Value;
                            ComboBoxItem selectedVoice = (ComboBoxItem)ttsVoice.SelectedItem;
                            synth.SelectVoice(selectedVoice.Content.ToString());
                            // Lower-cased match anywhere in the full path, so both .doc and .docx
                            // pass, as does any folder name containing "doc".
                            if (file.ToLower().Contains("doc"))
                            {
                                var wordApp = new Word.Application();
                                Word.Documents wordDocs = wordApp.Documents;
                                Word.Document doc = wordDocs.Open(file);
                                // Selecting the whole document and copying it replaces the
                                // clipboard contents; the text is read back in plain-text format
                                // before Word quits.
                                doc.ActiveWindow.Selection.WholeStory();
                                doc.ActiveWindow.Selection.Copy();
                                IDataObject data = Clipboard.GetDataObject();
                                String text = data.GetData(DataFormats.Text).ToString();
                                object missing = System.Reflection.Missing.Value;
                                ((Word._Application)wordApp).Quit(missing, missing, missing);
                                // SpeakAsync returns at once, and synth_SpeakCompleted reports the
                                // finish; the wait cursor stays until the last file is done.
                                synth.SpeakAsync(text);
                                Mouse.OverrideCursor = Cursors.Wait;
                                break;
                            }
                        }
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                else
                {
                    MessageBox.Show("No file provided", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void synth_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
        {
            // With two files, the first completion moves counter from 1 to 2; the second finds 2
            // equal to Length and finishes the run.
            if (counter == fileNames.Length)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show("The AudioDoc(s) has been successfully created", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
                // -1 sends any further completion into the empty branch below.
                counter = -1;
                synth.Dispose();
                this.Dispatcher.Invoke(new Action(() => { Close(); }));


            }
            else if (counter == -1)
            {
                //Do nothing
            }
            else
            {
                counter += 1;
            }
        }

        private void volume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (IsLoaded)
            {
                volAmount.Content = (int)volume.Value;
            }
        }

        private void browseOut_Click(object sender, RoutedEventArgs e)
        {
            // Uses the Windows Forms folder dialog; only an OK result changes the output folder.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();
            if(result == System.Windows.Forms.DialogResult.OK)
            {
                selectedDirName.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
