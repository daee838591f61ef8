namespace GameEngine
{
    /// <summary>
    /// Wraps a single cue within a spoken phrase.
    /// </summary>
    public class cSoundDef
    {
        // Who gets shown while playing this sound...
        public enum SHOW_TRIGGER
        {
            Nobody,
            ShowJohnny
        }

        public Microsoft.Xna.Framework.Audio.Cue SoundCue;
    }
}
