/*
 * Reads the text of a Word document through Word automation and the clipboard, then speaks it with
 * a SpeechSynthesizer. Callers get an instance from createEngine, set the voice, volume, rate, WAV
 * output and input document, then call ttsADSpeechSynthesizing. They finish with destroyADEngine,
 * which disposes the synthesizer.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using WD = Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Speech.Synthesis;

namespace ADSdk
{
    public class ADEngine
    {
        SpeechSynthesizer synth;
        string file;
        string source;

        private ADEngine()
        {
            synth = new SpeechSynthesizer();
        }

        public static ADEngine createEngine()
        {
            return new ADEngine();
        }

        public void setADSynthesizerVoice(string voice)
        {
            this.synth.SelectVoice(voice);
        }

        public void setADVoiceAmount(int volumeAmount)
        {
            // Volume must be 0 to 100. A value such as 101 throws before the synthesizer is
            // changed.
            if(volumeAmount > 100 || volumeAmount < 0)
            {
                throw new Exception("Bad Volume Specified");
            }
            this.synth.Volume = volumeAmount;
        }

        public void setADSythesizerSpeed(int speed)
        {
            // The rate must be -10 to 10, the range SpeechSynthesizer.Rate accepts.
            if(speed > 10 || speed < -10)
            {
                throw new Exception("Bad Speed Specified");
            }
            this.synth.Rate = speed;
        }
        public void setADOutputWavFile(string file, bool createNewFile)
        {
            if (createNewFile)
            {
                // File.Create makes an empty file or truncates an existing one. The stream is
                // closed at once so SetOutputToWaveFile can open the path itself.
                FileStream fs = File.Create(file);
                fs.Close();
                this.file = file;
                this.synth.SetOutputToWaveFile(file);
            }
            else
            {
                this.file = file;
                this.synth.SetOutputToWaveFile(file);
            }
        }

        public void setADInputDocFile(string file)
        {
            this.source = file;
        }

        [STAThread]
        public void ttsADSpeechSynthesizing()
        {
            string text = ADreadDocText();
            // Speak blocks until the whole text is spoken, into the WAV file if one was set.
            this.synth.Speak(text);
        }

        public void destroyADEngine()
        {
            this.synth.Dispose();
        }

        [STAThread]
        private string ADreadDocText()
        {
            // Create an instance of Word.exe
            WD._Application oWord = new WD.Application();

            // Create a reference to Word's documents collection
            WD.Documents oDocs = oWord.Documents;

            // Open a document
            WD.Document oDoc;
            object fileName = source;
            object missing = System.Reflection.Missing.Value;
            oDoc = oDocs.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

            // Select all the text and copy it
            oDoc.ActiveWindow.Selection.WholeStory();
            // The text travels through the system clipboard, so whatever the clipboard held before
            // is replaced.
            oDoc.ActiveWindow.Selection.Copy();

            // Read the copied text from the clipboard
            var iData = Clipboard.GetDataObject();
            // Clipboard access needs a single-threaded apartment thread.
            string text = iData.GetData(DataFormats.Text).ToString();

            // Quit Word
            oWord.Quit(ref missing, ref missing, ref missing);

            return text;
        }
    }
}
