using System;
using ADSdk;

namespace ADSdkExample
{
    class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: ADSdkExample <document> <output.wav> [voice] [speed] [volume]");
                return 2;
            }
            try
            {
                ADEngine engine = ADEngine.createEngine();
                if (args.Length > 2)
                {
                    engine.setADSynthesizerVoice(args[2]);
                }
                engine.setADSythesizerSpeed(args.Length > 3 ? int.Parse(args[3]) : 0);
                engine.setADVoiceAmount(args.Length > 4 ? int.Parse(args[4]) : 100);
                engine.setADOutputWavFile(args[1], true);
                engine.setADInputDocFile(args[0]);
                engine.ttsADSpeechSynthesizing();
                engine.destroyADEngine();
                Console.WriteLine("Wrote " + args[1]);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
