// Stand-in for the Windows Core Audio volume control (the Vista+ endpoint and session volume
// the sound check reads). The sound mixer is a device this machine does not offer to the
// program, so this plain stand-in reports an output that is not muted at full volume; SetMute
// only changes what GetMute reports.
namespace Volume
{
    public class VolumeControl
    {
        private bool muted = false;

        public bool GetMasterMute()
        {
            return false;
        }

        /// <summary>Master volume, 0 to 1.</summary>
        public float GetMasterVolume()
        {
            return 1.0f;
        }

        public bool GetMute()
        {
            return muted;
        }

        /// <summary>This application's volume, 0 to 1.</summary>
        public float GetVolume()
        {
            return 1.0f;
        }

        public void SetMute(bool mute)
        {
            muted = mute;
        }
    }
}
