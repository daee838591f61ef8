/*
 * Plain data holder that pairs an audio cue name and start time with 3D emitter settings.
 */
using System;
using Microsoft.Xna.Framework.Audio;

namespace GameEngine
{
    class cDelayedCue
    {
        public TimeSpan StartTime { get; set; }
        public string CueName { get; set; }
        public int ObjectID;
        public bool Is3D;
        public AudioEmitter Emitter;
    }
}
