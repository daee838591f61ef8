/*
 * Defines the two music settings, On and Off.
 */
namespace Bird_Assassin
{
    public enum MUSIC_OPTIONS
    {
        On,
        Off
    }
}
