/*
 * Exception with a fixed message saying engine initialization must come before audio
 * initialization.
 */
using System;

namespace GameEngine
{

    public class AudioException : Exception
    {
        public override string Message
        {
            get { return "cGameEngine.Initialize() must be called before cGameEngine.InitializeAudio()"; }
        }
    }
}
