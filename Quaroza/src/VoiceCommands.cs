using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text;

namespace Quaroza
{
    /// <summary>
    /// Builds the spoken messages for the phone: a speak string that is gathered piece by piece
    /// (AddString) and either read back as text (web phone) or spoken into a WAV buffer, and two
    /// WAV buffers (the second for the short "press any key" prompt played while the first is
    /// kept). Speech comes from espeak-ng, run as a process writing a WAV file to its standard
    /// output; the audio is turned into 8 kHz mono in the modem's codec (CodecType).
    /// </summary>
    internal class VoiceCommands
    {
        /// <summary>When true, text is XML-escaped and spoken as SSML markup.</summary>
        public bool Escaped = false;
        /// <summary>Sample format of the WAV buffers: the modem's transmit codec.</summary>
        public VoiceCodec CodecType = VoiceCodec.PCM8Unsigned;

        /// <summary>
        /// Set by VoiceModem.OpenWavBuffer: while set, every SpeakText also appends its audio
        /// here, for VoiceModem.SpeakBuffer to play.
        /// </summary>
        internal static MemoryStream ModemBuffer;
        internal static readonly object ModemBufferLock = new object();

        private const int SampleRate = 8000;
        private readonly StringBuilder speakString = new StringBuilder();
        private readonly WavBuffer buffer1 = new WavBuffer();
        private readonly WavBuffer buffer2 = new WavBuffer();
        private AwConfig.IVR.ComputerVoiceType voice = AwConfig.IVR.ComputerVoiceType.ZiraPro;
        private int rate = 0;
        private int pitch = 0;

        /// <summary>Text given to a buffer and the audio made from it, made when first asked for.</summary>
        private class WavBuffer
        {
            public readonly StringBuilder Text = new StringBuilder();
            public byte[] Audio;
        }

        public void OpenWavBuffer(AwConfig.IVR.ComputerVoiceType voiceType, int voiceRate, int voicePitch)
        {
            voice = voiceType;
            rate = voiceRate;
            pitch = voicePitch;
            OpenWavBuffer();
        }

        /// <summary>Starts an empty buffer, spoken with the last voice settings given.</summary>
        public void OpenWavBuffer()
        {
            Clear(buffer1);
        }

        public void CloseWavBuffer()
        {
            Clear(buffer1);
        }

        public void OpenWavBuffer2()
        {
            Clear(buffer2);
        }

        public void CloseWavBuffer2()
        {
            Clear(buffer2);
        }

        public void SpeakText(string text)
        {
            Speak(buffer1, text);
        }

        public void SpeakText2(string text)
        {
            Speak(buffer2, text);
        }

        /// <summary>The buffer's speech as a WAV file in a new stream, positioned at 0.</summary>
        public MemoryStream GetMemoryStream()
        {
            return ToWav(buffer1);
        }

        public MemoryStream GetMemoryStream2()
        {
            return ToWav(buffer2);
        }

        public void AddString(string text)
        {
            speakString.Append(Escape(text));
        }

        public void ClearSpeakString()
        {
            speakString.Length = 0;
        }

        public string GetSpeakString()
        {
            return speakString.ToString();
        }

        /// <summary>Speaks the gathered speak string into the first buffer.</summary>
        public void SpeakCurrentString()
        {
            Append(buffer1, speakString.ToString());
        }

        /// <summary>A value in units of 10^-decimals as text, e.g. (75, 1) gives "7.5".</summary>
        public static string IntToDecimalString(int value, int decimals)
        {
            if (decimals <= 0)
            {
                return value.ToString();
            }
            int scale = 1;
            for (int i = 0; i < decimals; i++)
            {
                scale *= 10;
            }
            string sign = value < 0 ? "-" : "";
            int magnitude = Math.Abs(value);
            return sign + (magnitude / scale) + "." + (magnitude % scale).ToString().PadLeft(decimals, '0');
        }

        /// <summary>Tenths of a degree Celsius to tenths of a degree Fahrenheit.</summary>
        public static int Fahrenheit(int celsiusTenths)
        {
            return (int)Math.Round(celsiusTenths * 9 / 5.0 + 320);
        }

        private string Escape(string text)
        {
            return Escaped ? SecurityElement.Escape(text) : text;
        }

        private void Clear(WavBuffer b)
        {
            b.Text.Length = 0;
            b.Audio = null;
        }

        private void Speak(WavBuffer b, string text)
        {
            Append(b, Escape(text));
        }

        private void Append(WavBuffer b, string text)
        {
            b.Text.Append(text).Append(' ');
            b.Audio = null;
            lock (ModemBufferLock)
            {
                if (ModemBuffer != null)
                {
                    byte[] audio = Synthesize(text);
                    ModemBuffer.Write(audio, 0, audio.Length);
                }
            }
        }

        private MemoryStream ToWav(WavBuffer b)
        {
            if (b.Audio == null)
            {
                b.Audio = Synthesize(b.Text.ToString());
            }
            return WrapWav(b.Audio, CodecType);
        }

        /// <summary>Audio samples (8 kHz mono, one byte each in codec) as a WAV file stream.</summary>
        internal static MemoryStream WrapWav(byte[] samples, VoiceCodec codec)
        {
            MemoryStream wav = new MemoryStream();
            BinaryWriter w = new BinaryWriter(wav);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + samples.Length);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)(codec == VoiceCodec.ULaw ? 7 : 1)); // 7 = mu-law, 1 = PCM
            w.Write((short)1);
            w.Write(SampleRate);
            w.Write(SampleRate);
            w.Write((short)1);
            w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(samples.Length);
            w.Write(samples);
            w.Flush();
            wav.Position = 0;
            return wav;
        }

        /// <summary>
        /// Runs espeak-ng on the text and returns 8 kHz samples in CodecType. Empty text, or a
        /// failed run, gives no samples.
        /// </summary>
        private byte[] Synthesize(string text)
        {
            if (text.Trim().Length == 0)
            {
                return new byte[0];
            }
            // Voices: both are female US English; the rate steps (0-5) add 10 % each to the
            // normal 175 words a minute; the pitch steps (-6..6) move espeak's 0-99 pitch by 4.
            string variant = voice == AwConfig.IVR.ComputerVoiceType.Helen ? "en-us+f2" : "en-us+f3";
            int wpm = 175 + rate * 17;
            int espeakPitch = Math.Max(0, Math.Min(99, 50 + pitch * 4));
            ProcessStartInfo psi = new ProcessStartInfo("espeak-ng",
                "--stdin --stdout -v " + variant + " -s " + wpm + " -p " + espeakPitch + (Escaped ? " -m" : ""));
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    p.StandardInput.Write(text);
                    p.StandardInput.Close();
                    MemoryStream output = new MemoryStream();
                    p.StandardOutput.BaseStream.CopyTo(output);
                    p.WaitForExit();
                    return Convert(output.ToArray(), CodecType);
                }
            }
            catch (Exception e)
            {
                ProgLog.WriteProgLog(ProgLog.LogThread.IVR, "Speech failed: " + e.Message);
                return new byte[0];
            }
        }

        /// <summary>
        /// A 16-bit mono PCM WAV (espeak-ng's output; its size fields are not filled in when
        /// streamed, so the data runs to the end) resampled to 8 kHz in the codec.
        /// </summary>
        private static byte[] Convert(byte[] wav, VoiceCodec codec)
        {
            int rate = 22050;
            int pos = 12;
            int dataStart = -1;
            while (pos + 8 <= wav.Length)
            {
                string id = Encoding.ASCII.GetString(wav, pos, 4);
                int size = BitConverter.ToInt32(wav, pos + 4);
                if (id == "fmt ")
                {
                    rate = BitConverter.ToInt32(wav, pos + 12);
                }
                else if (id == "data")
                {
                    dataStart = pos + 8;
                    break;
                }
                pos += 8 + size;
            }
            if (dataStart < 0)
            {
                return new byte[0];
            }
            int inCount = (wav.Length - dataStart) / 2;
            int outCount = (int)((long)inCount * SampleRate / rate);
            byte[] result = new byte[outCount];
            for (int i = 0; i < outCount; i++)
            {
                // Average the input samples that fall into this output sample (a crude low-pass).
                int from = (int)((long)i * rate / SampleRate);
                int to = Math.Max(from + 1, Math.Min(inCount, (int)((long)(i + 1) * rate / SampleRate)));
                int sum = 0;
                for (int j = from; j < to; j++)
                {
                    sum += BitConverter.ToInt16(wav, dataStart + j * 2);
                }
                result[i] = Encode((short)(sum / (to - from)), codec);
            }
            return result;
        }

        internal static byte Encode(short sample, VoiceCodec codec)
        {
            switch (codec)
            {
                case VoiceCodec.PCM8Signed:
                    return (byte)(sbyte)(sample >> 8);
                case VoiceCodec.ULaw:
                    return LinearToULaw(sample);
                default:
                    return (byte)((sample >> 8) + 128);
            }
        }

        /// <summary>G.711 mu-law encoding of a 16-bit sample.</summary>
        private static byte LinearToULaw(short sample)
        {
            const int Bias = 0x84;
            const int Clip = 32635;
            int sign = (sample >> 8) & 0x80;
            int s = sample;
            if (sign != 0)
            {
                s = -s;
            }
            if (s > Clip)
            {
                s = Clip;
            }
            s += Bias;
            int exponent = 7;
            for (int mask = 0x4000; (s & mask) == 0 && exponent > 0; mask >>= 1)
            {
                exponent--;
            }
            int mantissa = (s >> (exponent + 3)) & 0x0F;
            return (byte)~(sign | (exponent << 4) | mantissa);
        }
    }
}
