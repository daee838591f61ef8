using System;
using System.Collections.Generic;
using System.Linq;

namespace GameEngine
{
    /// <summary>
    /// Plays a phrase by chaining cues one after another. mCurrentIndex is -2 when idle, -1 while a
    /// phrase is being built, and the index of the playing cue otherwise.
    /// </summary>
    public class cPhraseSpeaker
    {
        // Use this enum to denote priority of phrase
        // Only one phrase should add itself to the speaker
        // at a given time...
        public enum E_PHRASE_PRIORITY
        {
            eppNone,
            eppLow,
            eppMedium,
            eppHigh,
            eppCriticalMustBeSpoken
        }

        private E_PHRASE_PRIORITY mPhrasePriority;

        /// <summary>
        /// Be gentle with this.
        /// You should be calling finished first...
        /// Use this to stop a phrase that was started..
        /// </summary>
        public void StopPhrase()
        {
            // Cues from the current one onward are stopped, so earlier cues, which have already
            // finished, are left alone.
            if (mCurrentIndex < mSounds.Count() && mCurrentIndex >= 0)
            {
                for (int i = mCurrentIndex; i < mSounds.Count(); i++)
                {
                    cSoundDef s = mSounds[i];
                    s.SoundCue.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                }
                mSounds.Clear();
            }

            // pretend we are done...
            mCurrentIndex = -2;
        }

        /// <summary>
        /// Check so see it we are working on someong else...
        /// if not clear out all our old stuff and do something
        /// with the new...
        /// </summary>
        /// <returns>true if we are free</returns>
        public bool CreateNewPhrase(E_PHRASE_PRIORITY NewPhrasePriority)
        {
            bool free = false;

            // -1 and greater than -1 is init and talking...
            // -2 is free for all...
            if (mCurrentIndex == -2)
            {
                free = true;
                mPhrasePriority = NewPhrasePriority;
                mCurrentIndex = -1;
            }
            else
            {
                // Check priority.
                if (NewPhrasePriority > mPhrasePriority)
                {
                    StopPhrase();// clear old phrase
                    free = true;
                    mPhrasePriority = NewPhrasePriority;
                    mCurrentIndex = -1;
                }
                else
                {
                    // we don't play it but we might want to know.
                    free = false;
                }
            }

            return free;
        }

        //=============================
        // Number lookup..
        // Place in numerical order
        //= These are needed for the voice stuffs.
        private string[] mNumbers = new string[]{
            "num_zero_Dex",
            "num_one_Dex",
            "num_two_Dex",
            "num_three_Dex",
            "num_four_Dex",
            "num_five_Dex",
            "num_six_Dex",
            "num_seven_Dex",
            "num_eight_Dex",
            "num_nine_Dex",
            "num_ten_Dex",
            "num_eleven_Dex",
            "num_twelve_Dex",
            "num_thirteen_Dex",
            "num_fourteen_Dex",
            "num_fifteen_Dex",
            "num_sixteen_Dex",
            "num_seventeen_Dex",
            "num_eighteen_Dex",
            "num_nineteen_Dex",
            "num_twenty_Dex"
            
            
        };

        /// <summary>
        /// Indexed by the tens digit; entries 0 and 1 are empty because 0 to 20 come from mNumbers.
        /// </summary>
        private string[] mTens = new string[]{
            "",
            "",
            "num_twenty_Dex",
            "num_thirty_Dex",
            "num_fourty_Dex",
            "num_fifty_Dex",
            "num_sixty_Dex",
            "num_seventy_Dex",
            "num_eighty_Dex",
            "num_ninety_Dex"
        };

        private List<cSoundDef> mSounds = new List<cSoundDef>();
        private int mCurrentIndex = -2; // if the index ever gets to greater then the mSounds.Count.. We can pretend we are done...


        public void AddSoundToPhrase(string SoundID)
        {
            // Sounds are accepted only while a phrase is being built. Cues that are not found are
            // skipped without notice.
            if (mCurrentIndex == -1)
            {
                Microsoft.Xna.Framework.Audio.Cue sound =
                    cGameEngine.AudioManager.GetCue(SoundID);
                if (sound != null)
                {
                    cSoundDef d = new cSoundDef();
                    d.SoundCue = sound;
                    mSounds.Add(d);
                }
            }
        }

        public void AddNumberToPhrase(string Number)
        {
            AddNumberToPhrase(Number, cSoundDef.SHOW_TRIGGER.Nobody);
        }

        public void AddNumberToPhrase(string Number, cSoundDef.SHOW_TRIGGER ShowWho)
        {
            // Lets see what form this is going to take...
            int size = int.Parse(Number);

            if (size < 21)
            {
                // Just use lookup already sorted out that far.
                AddSoundToPhrase(mNumbers[size]);
            }
            if (size >= 21 && size < 100)
            {
                string first = Number.Substring(0, 1);
                string second = Number.Substring(1, 1);
                int firstnum = int.Parse(first);
                int secondnum = int.Parse(second);

                AddSoundToPhrase(mTens[firstnum]);
                // The number 47 becomes the forty cue followed by the seven cue, and 30 becomes
                // the thirty cue alone.
                if (secondnum > 0)
                    AddSoundToPhrase(mNumbers[secondnum]);
            }

            if (size >= 100 && size < 1000)
            {
                string first = Number.Substring(0, 1);
                string second = Number.Substring(1, 1);
                string third = Number.Substring(2, 1);

                int firstnum = int.Parse(first);
                int secondnum = int.Parse(second);
                int thirdnum = int.Parse(third);

                AddSoundToPhrase(mNumbers[firstnum]);
                AddSoundToPhrase("num_hundred_Dex");
                if (secondnum > 0 || thirdnum > 0)
                    AddSoundToPhrase("And_Dex");

                if (secondnum > 1)
                    AddSoundToPhrase(mTens[secondnum]);

                // A tens digit of 1 picks one of the teen cues; for example, 315 becomes three,
                // hundred, and, fifteen.
                if (secondnum == 1)
                    AddSoundToPhrase(mNumbers[10 + thirdnum]);
                else
                {
                    if (thirdnum > 0)
                        AddSoundToPhrase(mNumbers[thirdnum]);
                }

            }
            if (size >= 1000 && size < 10000)
            {
                string first = Number.Substring(0, 1);
                string second = Number.Substring(1, 1);
                string third = Number.Substring(2, 1);
                string fourth = Number.Substring(3, 1);

                int firstnum = int.Parse(first);
                int secondnum = int.Parse(second);
                int thirdnum = int.Parse(third);
                int fourthnum = int.Parse(fourth);


                AddSoundToPhrase(mNumbers[firstnum]);
                AddSoundToPhrase("num_thousand_Dex");
                // A zero hundreds digit is skipped, so 2005 becomes two, thousand, and, five.
                if (secondnum > 0)
                {
                    AddSoundToPhrase(mNumbers[secondnum]);
                    AddSoundToPhrase("num_hundred_Dex");
                }
                if (thirdnum > 0 || fourthnum > 0)
                    AddSoundToPhrase("And_Dex");

                if (thirdnum > 1)
                    AddSoundToPhrase(mTens[thirdnum]);

                if (thirdnum == 1)
                    AddSoundToPhrase(mNumbers[10 + fourthnum]);
                else
                {
                    if (fourthnum > 0)
                        AddSoundToPhrase(mNumbers[fourthnum]);
                }


            }

        }

        // Call this every game loop
        public void Update()
        {
            // walk index
            if (mCurrentIndex == -1)
            {
                // Play first one..
                // -1 means we are get all our sounds and we are going set ready to play
                // but none of them are playing yet..

                //======================
                // validate we have sounds
                if (mSounds.Count() > 0)
                {
                    // Playback begins on the first Update after the phrase is built, and an empty
                    // phrase returns the speaker to idle.
                    mCurrentIndex = 0;
                    // Play index 0
                    cSoundDef d = mSounds[mCurrentIndex];


                    if (d != null)
                        d.SoundCue.Play();
                }
                else
                {
                    mCurrentIndex = -2;
                }
                //======================
            }
            else if (mCurrentIndex >= 0)
            {
                // check to see if we are done playing ...
                cSoundDef d = mSounds[mCurrentIndex];
                // Each following cue starts only after the previous one reports stopped, so there
                // is about one frame of gap between cues.
                if (d.SoundCue.IsStopped)
                {
                    // Play next one ...
                    mCurrentIndex += 1;

                    if (mCurrentIndex < mSounds.Count())
                    {
                        cSoundDef d2 = mSounds[mCurrentIndex];

                        d2.SoundCue.Play();
                    }
                    else
                    {
                        // we are done..
                        mSounds.Clear();
                        mCurrentIndex = -2;
                    }
                }
            }
        }

        public bool PlayingPhrase()
        {
            bool ret = false;
            // This is also true at -1, so a phrase that is still being built counts as playing.
            if (mCurrentIndex >= -1 || mSounds.Count > 0)
                ret = true;

            return ret;
        }

        public void PausePhrase()
        {
            if (mCurrentIndex >= 0 && mSounds.Count > 0)
            {
                cSoundDef d = mSounds[mCurrentIndex];
                if (d != null)
                {
                    d.SoundCue.Pause();
                }
            }
        }

        public void ResumePhrase()
        {
            if (mCurrentIndex >= 0 && mSounds.Count > 0)
            {
                cSoundDef d = mSounds[mCurrentIndex];
                if (d != null && d.SoundCue.IsPaused)
                    d.SoundCue.Resume();
            }
        }
    }
}
