// Stand-in for Microsoft.Speech.Synthesis (SpeechSynthesizer, PromptBuilder) from the Microsoft
// Speech Platform. Speech is made by Debian's espeak-ng, run as a process, which reads SSML.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Microsoft.Speech.Synthesis
{
    public class PromptBuilder
    {
        private readonly StringBuilder _ssml = new StringBuilder();

        /// <summary>Adds an SSML fragment to the prompt, as it is.</summary>
        public void AppendSsmlMarkup(string ssmlMarkup)
        {
            _ssml.Append(ssmlMarkup);
        }

        /// <summary>The whole prompt as an SSML document.</summary>
        public string ToXml()
        {
            return "<speak version=\"1.0\" xmlns=\"http://www.w3.org/2001/10/synthesis\" xml:lang=\"en-US\">" + _ssml + "</speak>";
        }
    }

    public class SpeechSynthesizer : IDisposable
    {
        // Installed voice names and the espeak-ng English voice that speaks each.
        private static readonly Dictionary<string, string> Voices = new Dictionary<string, string>
        {
            { "Microsoft Server Speech Text to Speech Voice (en-US, ZiraPro)", "en-us+f3" },
            { "Microsoft Server Speech Text to Speech Voice (en-US, Helen)", "en-us+f2" },
        };

        private string _voice = "en-us+f3";
        private int _rate;
        private bool _outputToDevice;

        /// <summary>Speaking rate from -10 (a third of normal speed) to 10 (three times normal speed).</summary>
        public int Rate
        {
            get { return _rate; }
            set
            {
                if (value < -10 || value > 10) throw new ArgumentOutOfRangeException(nameof(value));
                _rate = value;
            }
        }

        public void SelectVoice(string name)
        {
            if (!Voices.TryGetValue(name, out string voice)) throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.", nameof(name));
            _voice = voice;
        }

        public void SetOutputToDefaultAudioDevice()
        {
            _outputToDevice = true;
        }

        /// <summary>Speaks the prompt and returns when it has been spoken.</summary>
        public void Speak(PromptBuilder promptBuilder)
        {
            if (!_outputToDevice) throw new InvalidOperationException("No output has been set.");
            // espeak-ng speaks at 175 words a minute by default.
            int wordsPerMinute = (int)Math.Round(175 * Math.Pow(3, _rate / 10.0));
            var start = new ProcessStartInfo("espeak-ng", "-m -v " + _voice + " -s " + wordsPerMinute)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(promptBuilder.ToXml());
                process.StandardInput.Close();
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException("espeak-ng failed: " + errors);
            }
        }

        public void Dispose()
        {
        }
    }
}
