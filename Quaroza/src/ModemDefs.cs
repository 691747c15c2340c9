namespace Quaroza
{
    /// <summary>
    /// The voice modems the phone paging knows. All use the ITU V.253 voice commands; they differ
    /// in how they name themselves, in the sample formats they offer and in ringback counting.
    /// </summary>
    public static class ModemDefs
    {
        // Common V.253 set-up (after ATZ and ATE0V1): voice mode, caller ID on, RTS/CTS flow
        // control, line on hook, and no wait for ringback after dialling (ringbacks come as
        // <DLE>r events). The profile adds its AT+VSM sample format.
        private static string[] Init(string vsm)
        {
            return new string[] { "AT+FCLASS=8", "AT+VCID=1", "AT+IFC=2,2", vsm, "AT+VRN=0", "AT+VLS=0" };
        }

        public static Modem Agere()
        {
            Modem m = new Modem();
            m.Display_value = "Agere";
            m.IdStrings = new string[] { "Agere" };
            m.InitStrings = Init("AT+VSM=128,8000");
            m.VTX_Codec = VoiceCodec.PCM8Unsigned;
            m.Ring_Offset = 1;
            return m;
        }

        public static Modem IBMAgere()
        {
            Modem m = new Modem();
            m.Display_value = "IBM Agere";
            m.IdStrings = new string[] { "IBM", "Agere" };
            m.InitStrings = Init("AT+VSM=128,8000");
            m.VTX_Codec = VoiceCodec.PCM8Unsigned;
            m.Ring_Offset = 1;
            return m;
        }

        public static Modem Conexant93010()
        {
            Modem m = new Modem();
            m.Display_value = "Conexant CX93010";
            m.IdStrings = new string[] { "CX93010" };
            m.InitStrings = Init("AT+VSM=1,8000");
            m.VTX_Codec = VoiceCodec.PCM8Unsigned;
            m.Ring_Offset = 0;
            return m;
        }

        public static Modem MultiTech9234()
        {
            Modem m = new Modem();
            m.Display_value = "MultiTech MT9234";
            m.IdStrings = new string[] { "MT9234" };
            m.InitStrings = Init("AT+VSM=131,8000");
            m.VTX_Codec = VoiceCodec.ULaw;
            m.Ring_Offset = 0;
            return m;
        }

        public static Modem MultiTech5656()
        {
            Modem m = new Modem();
            m.Display_value = "MultiTech MT5656";
            m.IdStrings = new string[] { "MT5656" };
            m.InitStrings = Init("AT+VSM=1,8000");
            m.VTX_Codec = VoiceCodec.PCM8Unsigned;
            m.Ring_Offset = 0;
            return m;
        }
    }
}
