using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using ADSdk;
using Xunit;

namespace ADSdk.Tests
{
    public class ADEngineTests
    {
        [Fact]
        public void TurnsAWordDocumentIntoAWavFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string doc = Path.Combine(dir, "hello.docx");
            string wav = Path.Combine(dir, "hello.wav");
            using (ZipArchive docx = ZipFile.Open(doc, ZipArchiveMode.Create))
            using (StreamWriter body = new StreamWriter(docx.CreateEntry("word/document.xml").Open()))
            {
                body.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                    + "<w:p><w:r><w:t>Hello from AudioDocs.</w:t></w:r></w:p></w:body></w:document>");
            }

            Exception failure = null;
            Thread sta = new Thread(() =>
            {
                try
                {
                    ADEngine engine = ADEngine.createEngine();
                    engine.setADOutputWavFile(wav, true);
                    engine.setADInputDocFile(doc);
                    engine.ttsADSpeechSynthesizing();
                    engine.destroyADEngine();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();

            Assert.Null(failure);
            byte[] audio = File.ReadAllBytes(wav);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(audio, 0, 4));
            Assert.True(audio.Length > 1000, "the WAV file holds no speech");
        }

        [Fact]
        public void AcceptsVolumeAndSpeedOnlyInTheirRanges()
        {
            ADEngine engine = ADEngine.createEngine();
            engine.setADVoiceAmount(0);
            engine.setADVoiceAmount(100);
            engine.setADSythesizerSpeed(-10);
            engine.setADSythesizerSpeed(10);
            Assert.Equal("Bad Volume Specified", Assert.Throws<Exception>(() => engine.setADVoiceAmount(101)).Message);
            Assert.Equal("Bad Volume Specified", Assert.Throws<Exception>(() => engine.setADVoiceAmount(-1)).Message);
            Assert.Equal("Bad Speed Specified", Assert.Throws<Exception>(() => engine.setADSythesizerSpeed(11)).Message);
            Assert.Equal("Bad Speed Specified", Assert.Throws<Exception>(() => engine.setADSythesizerSpeed(-11)).Message);
        }
    }
}
