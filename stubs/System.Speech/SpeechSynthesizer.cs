// Stand-in for the Windows speech engine (System.Speech), which Mono lacks.
// It holds only what ADEngine calls and hands the speaking to espeak-ng.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        private string voice;
        private string outputFile;

        public int Volume { get; set; } = 100;

        public int Rate { get; set; }

        public void SelectVoice(string name)
        {
            voice = name;
        }

        public void SetOutputToWaveFile(string path)
        {
            outputFile = path;
        }

        public void Speak(string textToSpeak)
        {
            // espeak-ng speaks 175 words a minute at Rate 0
            string arguments = "-b 1 -a " + Volume + " -s " + (175 + 10 * Rate);
            if (voice != null)
            {
                arguments += " -v \"" + voice + "\"";
            }
            if (outputFile != null)
            {
                arguments += " -w \"" + outputFile + "\"";
            }
            ProcessStartInfo start = new ProcessStartInfo("espeak-ng", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardError = true;
            using (Process espeak = Process.Start(start))
            {
                using (StreamWriter input = new StreamWriter(espeak.StandardInput.BaseStream, new UTF8Encoding(false)))
                {
                    input.Write(textToSpeak);
                }
                string error = espeak.StandardError.ReadToEnd();
                espeak.WaitForExit();
                if (espeak.ExitCode != 0)
                {
                    throw new InvalidOperationException("espeak-ng failed: " + error.Trim());
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
