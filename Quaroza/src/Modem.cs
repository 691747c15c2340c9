namespace Quaroza
{
    /// <summary>Sample formats a voice modem sends and takes (8 kHz, one byte a sample).</summary>
    public enum VoiceCodec
    {
        PCM8Unsigned,
        PCM8Signed,
        ULaw
    }

    /// <summary>
    /// One voice-modem profile: how to recognise the modem and how to set it up for voice.
    /// </summary>
    public class Modem
    {
        /// <summary>Name shown to the user.</summary>
        public string Display_value = "";
        /// <summary>Texts that must all appear in the modem's ATI3/AT+GMM replies.</summary>
        public string[] IdStrings = new string[0];
        /// <summary>Commands sent after ATZ, each expected to answer OK.</summary>
        public string[] InitStrings = new string[0];
        /// <summary>Sample format set by the profile's AT+VSM command.</summary>
        public VoiceCodec VTX_Codec = VoiceCodec.PCM8Unsigned;
        /// <summary>Ringbacks the modem reports before the callee's phone really rings.</summary>
        public int Ring_Offset = 0;
    }
}
