/*
 * Wraps an XACT audio engine as a game component and tracks the cues it starts through Play and
 * Play2D, so they can be stopped, paused or repositioned later. Initialize loads the engine and
 * banks and fills two pools of MAX_CUES reusable wrappers, one for playing cues and one for timed
 * requests. The Play methods move a wrapper from its pool into the active list, and the per-frame
 * update returns finished ones. Delayed requests wait in their own list until the unpaused game
 * clock reaches their start time, then start through Play or Play2D. The phrase speaker and the
 * engine's music player are stopped, paused and updated alongside the cues.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using GameEngine;

namespace GameEngine {

    public class cAudioManager : GameComponent
    {
        /// <summary>
        /// Picks which sound bank file SetSoundbank loads; the wave banks stay the ones loaded in
        /// Initialize.
        /// </summary>
        public enum AUDIO_SOUNDBANK
        {
            UseNormalSoundbank = 0,
            UseNetworkSoundbank_A,
            UseNetworkSoundbank_B
        };

        /// <summary>
        /// Starts as the normal bank, so a first request for UseNormalSoundbank does nothing and
        /// keeps the bank loaded by Initialize.
        /// </summary>
        private AUDIO_SOUNDBANK mSoundBankId = AUDIO_SOUNDBANK.UseNormalSoundbank;
        private AudioEngine mAudioEngine;
        private WaveBank mWaveBank;
        private SoundBank mSoundBank;
        /// <summary>
        /// Optional streaming wave bank, loaded only when the five-argument constructor gave it a
        /// file name.
        /// </summary>
        private WaveBank mWaveBankStreaming;

        /// <summary>
        /// Looked up by name in Initialize; the two volume properties write through these.
        /// </summary>
        private AudioCategory SoundEffectsCategory;
        private AudioCategory MusicCategory;
        public const int MAX_CUES = 128;

        /// <summary>
        /// Pooled wrapper that pairs an engine cue with the caller's object id; Is3D and Emitter
        /// let the listener update re-position it.
        /// </summary>
        public class cCue
        {
            public int ObjectID;
            public Cue AudioCue;
            public bool Is3D;
            public AudioEmitter Emitter;
        }

        /// <summary>
        /// Both pools get MAX_CUES wrappers in Initialize and never grow, so at most 128 tracked
        /// cues and 128 pending delayed requests exist at once. A Dequeue on an empty pool throws,
        /// and the play request is dropped by its catch.
        /// </summary>
        private Queue<cCue> FreeCues = new Queue<cCue>(MAX_CUES);
        private Queue<cDelayedCue> FreeDelayedCues = new Queue<cDelayedCue>(MAX_CUES);
        /// <summary>
        /// Cues started through Play or Play2D. Entries leave only through the sweep in the
        /// updates, StopAll or the Stop methods.
        /// </summary>
        private List<cCue> mActiveCues = new List<cCue>();
        private List<cDelayedCue> mDelayedCues = new List<cDelayedCue>();
        public cPhraseSpeaker PhraseSpeaker = new cPhraseSpeaker();

        string mXACTFileName = "";
        string mWaveBankFileName = "";
        string mSoundBankFileName = "";
        string mWaveBankStreamingFileName = "";
        public AudioListener mListener = new AudioListener();

        private float SoundEffectVolume = 1f;
        private float MusicVolume = 1f;

        /// <summary>
        /// Index where the next UpdateListenerPosition call resumes its walk through mActiveCues.
        /// </summary>
        private int LastUpdateIndex = 0;
        public cAudioManager(Game game, string XACTFileName, string WaveBankFileName, string SoundBankFileName)
            : base(game)
        {
            mXACTFileName = XACTFileName;
            mWaveBankFileName = WaveBankFileName;
            mSoundBankFileName = SoundBankFileName;
        }

        public cAudioManager(Game game,
            string XACTFileName, 
            string WaveBankFileName, 
            string SoundBankFileName,
            string WaveBankStreamingFileName)
            : base(game)
        {
            mXACTFileName = XACTFileName;
            mWaveBankFileName = WaveBankFileName;
            mSoundBankFileName = SoundBankFileName;
            mWaveBankStreamingFileName = WaveBankStreamingFileName;
        }

        /// <summary>
        /// Moves the listener to Pos at height 150 and re-applies 3D positioning to at most ten
        /// active cues per call, continuing where the last call stopped. With 25 cues, the first
        /// call handles 0 to 9 and stores 10, and the second handles 10 to 19 and stores 20. The
        /// third handles 20 to 24, counts only 5 and resets to 0. Non-3D cues still count toward
        /// the ten.
        /// </summary>
        public void UpdateListenerPosition(Vector2 Pos)
        {
            int n = 0;
            mListener.Position = new Vector3(Pos, 150.0f);
            
            for(int i=LastUpdateIndex;i<mActiveCues.Count;i++)
            {
                cCue Cue = mActiveCues[i];
                if (Cue.Is3D)
                {
                    Cue.AudioCue.Apply3D(mListener, Cue.Emitter);
                }

                n++;
                if (n == 10)
                {
                    LastUpdateIndex = i + 1;
                    break;
                }
            }

            // A walk that ran out of cues before ten starts from the front next time. This also
            // covers a list that shrank below the stored index, where the loop runs zero times and
            // n stays 0.
            if (n < 10)
            {
                LastUpdateIndex = 0;
            }
        }

        public override void Initialize()
        {
            // With an empty XACT name, no engine, banks or categories are created, but the pools
            // below are still filled.
            if (mXACTFileName != "")
            {
                mAudioEngine = new AudioEngine("Content/" + mXACTFileName);

                mWaveBank = new WaveBank(mAudioEngine, "Content/" + mWaveBankFileName);
                mSoundBank = new SoundBank(mAudioEngine, "Content/" + mSoundBankFileName);
                if (mWaveBankStreamingFileName.Length > 0)
                {
                    // Streaming bank read from offset 0 with a packet size of 4.
                    mWaveBankStreaming = 
                        new WaveBank(mAudioEngine, "Content/" + mWaveBankStreamingFileName, 0, 4);
                }

                SoundEffectsCategory = mAudioEngine.GetCategory("Default");
                MusicCategory = mAudioEngine.GetCategory("Music");
            }

            for (int i = 0; i < MAX_CUES; i++)
            {
                FreeCues.Enqueue(new cCue());
            }

            for (int i = 0; i < MAX_CUES; i++)
            {
                FreeDelayedCues.Enqueue(new cDelayedCue());
            }

            base.Initialize();
        }

        /// <summary>
        /// Sets the variable only on the first active cue with this object id. Later cues sharing
        /// the id are left alone, and nothing happens if none match.
        /// </summary>
        public void         SetCueVariable(int ObjectID, string VariableName, float Amount)
        {
            for (int i = 0; i < mActiveCues.Count; i++)
            {
                cCue Cue = mActiveCues[i];
                if (Cue.ObjectID == ObjectID)
                {
                    Cue.AudioCue.SetVariable(VariableName, Amount);
                    return;
                }
            }
        }
        /// <summary>
        /// Returns NaN when no active cue has the object id, so callers can tell a missing cue from
        /// a real value with float.IsNaN.
        /// </summary>
        public float        GetCueVarialbe(int ObjectID, string VariableName)
        {
            float Amount = Single.NaN;
            for (int i = 0; i < mActiveCues.Count; i++)
            {
                cCue Cue = mActiveCues[i];
                if (Cue.ObjectID == ObjectID)
                {
                    Amount = Cue.AudioCue.GetVariable(VariableName);
                    break;
                }
            }

            return Amount;
        }
        /// <summary>
        /// Looks the category up by name on every call and stores nothing, so VolumeSoundEffects
        /// and VolumeMusic do not reflect a change made here.
        /// </summary>
        public void Volume(string Category, float Volume)
        {
            mAudioEngine.GetCategory(Category).SetVolume(Volume);
        }

        /// <summary>
        /// Stores the level and pushes it to the Default category fetched in Initialize.
        /// </summary>
        public float VolumeSoundEffects
        {
            get { return SoundEffectVolume; }
            set
            {
                SoundEffectVolume = value;
                SoundEffectsCategory.SetVolume(SoundEffectVolume);
            }
        }

        public float VolumeMusic
        {
            get { return MusicVolume; }
            set
            {
                MusicVolume = value;
                MusicCategory.SetVolume(MusicVolume);
            }
        }

        /// <summary>
        /// Replaces the sound bank with one of three fixed files under Content. Everything is
        /// stopped first because the active cues came from the old bank. Asking for the bank
        /// already in use does nothing.
        /// </summary>
        public void SetSoundbank(AUDIO_SOUNDBANK AS)
        {
            if (AS != mSoundBankId)
            {
                //New Sound Bank So Stop All Playing Sounds
                StopAll();

                if (AS == AUDIO_SOUNDBANK.UseNormalSoundbank)
                {
                    mSoundBank = new SoundBank(mAudioEngine, "Content/Sound Bank.xsb");
                }
                else if (AS == AUDIO_SOUNDBANK.UseNetworkSoundbank_A)
                {
                    mSoundBank = new SoundBank(mAudioEngine, "Content/NetBank_A.xsb");
                }
                else if (AS == AUDIO_SOUNDBANK.UseNetworkSoundbank_B)
                {
                    mSoundBank = new SoundBank(mAudioEngine, "Content/NetBank_B.xsb");
                }
                mSoundBankId = AS;
            }
        }

        /// <summary>
        /// Does the same per-frame work as Update, then moves the listener to Pos and re-positions
        /// 3D cues. Unlike Update, it does not call base.Update.
        /// </summary>
        public void UpdateEverything(Vector2 Pos)
        {
            PhraseSpeaker.Update();
            cCue Cue;
            // Sweeps out finished cues: a cue counts as done when stopped, or when neither playing
            // nor paused. Its engine cue is disposed and the wrapper goes back to the pool. i
            // advances only when nothing was removed, so the entry shifted into slot i is checked
            // too.
            for (int i = 0; i < mActiveCues.Count; )
            {
                Cue = mActiveCues[i];
                if (Cue.AudioCue.IsStopped || (!Cue.AudioCue.IsPlaying && !Cue.AudioCue.IsPaused))
                {
                    Cue.AudioCue.Dispose();
                    FreeCues.Enqueue(Cue);
                    mActiveCues.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }

            // Starts every delayed request whose time has come, reading the list only, because
            // removing inside foreach would throw. A 3D request goes through Play2D with its
            // emitter and id. The rest go through Play(CueName), so the started cue carries
            // ObjectID -1 whatever id PlayDelayed was given.
            foreach (cDelayedCue DelayedCue in mDelayedCues)
            {
                if (DelayedCue.StartTime <= cGameEngine.CurrentGameTimeUnPaused)
                {
                    if (DelayedCue.Is3D)
                    {
                        Play2D(DelayedCue.CueName, DelayedCue.Emitter, DelayedCue.ObjectID);
                    }
                    else
                    {
                        Play(DelayedCue.CueName);
                    }
                }
            }

            // Runs after the start loop so the requests just started are recycled, using the same
            // time test.
            RemoveAllExpiredCues();

            mAudioEngine.Update();

            cGameEngine.MusicPlayer.Update();
            UpdateListenerPosition(Pos);
        }

        /// <summary>
        /// Component update run by the game each frame. It does everything UpdateEverything does
        /// except moving the listener and re-positioning 3D cues.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

            PhraseSpeaker.Update();
            cCue Cue;
            // Same finished-cue sweep as in UpdateEverything.
            for (int i = 0; i < mActiveCues.Count; )
            {
                Cue = mActiveCues[i];
                if (Cue.AudioCue.IsStopped || (!Cue.AudioCue.IsPlaying && !Cue.AudioCue.IsPaused) )
                {
                    Cue.AudioCue.Dispose();
                    FreeCues.Enqueue(Cue);
                    mActiveCues.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }

            // Same delayed-request start as in UpdateEverything, followed by recycling.
            foreach (cDelayedCue DelayedCue in mDelayedCues)
            {
                if (DelayedCue.StartTime <= cGameEngine.CurrentGameTimeUnPaused)
                {
                    if (DelayedCue.Is3D)
                    {
                        Play2D(DelayedCue.CueName, DelayedCue.Emitter, DelayedCue.ObjectID);
                    }
                    else
                    {
                        Play(DelayedCue.CueName);
                    }
                }
            }

            RemoveAllExpiredCues();

            mAudioEngine.Update();

            cGameEngine.MusicPlayer.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// Returns due delayed requests to their pool. The walk runs backwards so RemoveAt never
        /// shifts an unchecked entry into the current slot.
        /// </summary>
        private void RemoveAllExpiredCues()
        {
            for (int i = mDelayedCues.Count - 1; i >= 0; i--)
            {
                cDelayedCue DelayedCue = mDelayedCues[i];
                if (DelayedCue.StartTime <= cGameEngine.CurrentGameTimeUnPaused)
                {
                    FreeDelayedCues.Enqueue(DelayedCue);
                    mDelayedCues.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns a cue from the current bank, or null when the lookup throws, for example on an
        /// unknown name. The cue is not added to mActiveCues, so the caller owns it and the
        /// manager's stop, pause and update methods never touch it.
        /// </summary>
        public Cue GetCue(string CueName)
        {
            Cue Cue = null;
            try
            {
                Cue = mSoundBank.GetCue(CueName);
            }
            catch
            {
            }
            return Cue;
        }

        /// <summary>
        /// Stops every tracked cue as authored, ignoring errors from cues that cannot be stopped.
        /// It returns all wrappers and pending delayed requests to their pools, clears both lists,
        /// and stops the phrase speaker and music player.
        /// </summary>
        public void StopAll()
        {
            cCue Cue;
            // i moves on every pass; the list is emptied in one step after the loop.
            for (int i = 0; i < mActiveCues.Count; )
            {
                Cue = mActiveCues[i];
                try
                {
                    Cue.AudioCue.Stop(AudioStopOptions.AsAuthored);
                }
                catch
                {
                }
                i++;

                FreeCues.Enqueue(Cue);
            }
            mActiveCues.Clear();
            PhraseSpeaker.StopPhrase();
            cGameEngine.MusicPlayer.StopMusic();

            for (int i = 0; i < mDelayedCues.Count; i++)
            {
                FreeDelayedCues.Enqueue(mDelayedCues[i]);
            }
            mDelayedCues.Clear();
        }

        /// <summary>
        /// Stops every active cue with this name, not just the first, and cancels any pending
        /// delayed requests for the name.
        /// </summary>
        public void Stop(string CueName, AudioStopOptions Options)
        {
            cCue Cue;
            for (int i = 0; i < mActiveCues.Count; )
            {
                Cue = mActiveCues[i];
                if (Cue.AudioCue.Name == CueName)
                {
                    Cue.AudioCue.Stop(Options);
                    FreeCues.Enqueue(Cue);
                    mActiveCues.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            for (int i = 0; i < mDelayedCues.Count; )
            {
                cDelayedCue DelayedCue = mDelayedCues[i];
                if (DelayedCue.CueName == CueName)
                {
                    FreeDelayedCues.Enqueue(DelayedCue);
                    mDelayedCues.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Acts only on positive ids, so cues from Play(CueName), which carry -1, are never
        /// matched, and an id of 0 does nothing. Matching active cues are stopped and matching
        /// delayed requests are cancelled.
        /// </summary>
        public void Stop(int ObjectID, AudioStopOptions Options)
        {
            cCue Cue;
            if (ObjectID > 0)
            {
                for (int i = 0; i < mActiveCues.Count; )
                {
                    Cue = mActiveCues[i];
                    if (Cue.ObjectID == ObjectID)
                    {
                        Cue.AudioCue.Stop(Options);
                        FreeCues.Enqueue(Cue);
                        mActiveCues.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
                for (int i = 0; i < mDelayedCues.Count; )
                {
                    cDelayedCue DelayedCue = mDelayedCues[i];
                    if (DelayedCue.ObjectID == ObjectID)
                    {
                        FreeDelayedCues.Enqueue(DelayedCue);
                        mDelayedCues.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

            }
        }
        /// <summary>
        /// Pauses a matching cue only if it is playing; Resume touches only paused ones, so a
        /// second call to either has no further effect.
        /// </summary>
        public void Pause(string CueName)
        {
            foreach (cCue Cue in mActiveCues)
            {
                if (Cue.AudioCue.IsPlaying && Cue.AudioCue.Name == CueName)
                {
                    Cue.AudioCue.Pause();
                }
            }
        }
        /// <summary>
        /// Pauses every playing tracked cue plus the phrase speaker and music. Sounds started by
        /// PlayQuick are not in the list and are not reached.
        /// </summary>
        public void PauseAll()
        {
            foreach (cCue Cue in mActiveCues)
            {
                if (Cue.AudioCue.IsPlaying)
                {
                    Cue.AudioCue.Pause();
                }
            }
            PhraseSpeaker.PausePhrase();
            cGameEngine.MusicPlayer.PauseMusic();
        }
        public void Resume(string CueName)
        {
            foreach (cCue Cue in mActiveCues)
            {
                if (Cue.AudioCue.IsPaused && Cue.AudioCue.Name == CueName)
                {
                    Cue.AudioCue.Resume();
                }
            }
        }
        public void ResumeAll()
        {
            foreach (cCue Cue in mActiveCues)
            {
                if (Cue.AudioCue.IsPaused)
                {
                    Cue.AudioCue.Resume();
                }
            }
            PhraseSpeaker.ResumePhrase();
            cGameEngine.MusicPlayer.ResumeMusic();
        }
        /// <summary>
        /// True if any tracked cue has the name, including paused cues and finished ones the next
        /// sweep has not yet removed. PlayQuick sounds and pending delayed requests are not
        /// counted.
        /// </summary>
        public bool AlreadyPlaying(string CueName)
        {
            bool IsPlaying = false;
            foreach (cCue Cue in mActiveCues)
            {
                if(Cue.AudioCue.Name == CueName)
                {
                    IsPlaying = true;
                    break;
                }
            }
            return IsPlaying;
        }
        /// <summary>
        /// Queues a cue to start MilliSeconds after the current unpaused game time. A null or empty
        /// name is ignored, and when all MAX_CUES delayed wrappers are in use the request is
        /// dropped. For example, at 10 s with 1500 ms, the cue starts on the first update at or
        /// after 11.5 s.
        /// </summary>
        public void PlayDelayed(string CueName, int MilliSeconds, int ObjectID)
        {
            if ((CueName != null) && (CueName.Length > 0))
            {
                cDelayedCue DelayedCue = null;
                try
                {
                    DelayedCue = FreeDelayedCues.Dequeue();
                    DelayedCue.ObjectID = ObjectID;
                    DelayedCue.Is3D = false;
                    DelayedCue.CueName = CueName;
                    DelayedCue.StartTime = cGameEngine.CurrentGameTimeUnPaused + new TimeSpan(0, 0, 0, 0, MilliSeconds);
                    mDelayedCues.Add(DelayedCue);
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// Same as the overload above, except that ObjectID is not assigned.
        /// </summary>
        public void PlayDelayed(string CueName, int MilliSeconds)
        {
            if ((CueName != null) && (CueName.Length > 0))
            {
                cDelayedCue DelayedCue = null;
                try
                {
                    DelayedCue = FreeDelayedCues.Dequeue();
                    DelayedCue.Is3D = false;
                    DelayedCue.CueName = CueName;
                    DelayedCue.StartTime = cGameEngine.CurrentGameTimeUnPaused + new TimeSpan(0, 0, 0, 0, MilliSeconds);
                    mDelayedCues.Add(DelayedCue);
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// Queues a positioned request: Is3D is set so that, when due, the update starts it through
        /// Play2D with this emitter and object id.
        /// </summary>
        public void PlayDelayed2D(string CueName, int MilliSeconds, AudioEmitter Emitter, int ObjectID)
        {
            if ((CueName != null) && (CueName.Length > 0))
            {
                cDelayedCue DelayedCue = null;
                try
                {
                    DelayedCue = FreeDelayedCues.Dequeue();
                    DelayedCue.ObjectID = ObjectID;
                    DelayedCue.Is3D = true;
                    DelayedCue.Emitter = Emitter;
                    DelayedCue.CueName = CueName;
                    DelayedCue.StartTime = cGameEngine.CurrentGameTimeUnPaused + new TimeSpan(0, 0, 0, 0, MilliSeconds);
                    mDelayedCues.Add(DelayedCue);
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// Starts a positioned cue and returns its wrapper. It returns null when the name is empty,
        /// the pool is empty, or the lookup or play throws. Apply3D runs before Play so the cue
        /// starts at the emitter's position.
        /// </summary>
        public cCue Play2D(string CueName, AudioEmitter Emitter, int ObjectID)
        {
            cCue Cue = null;
            if ((CueName != null) && (CueName.Length > 0))
            {
                try
                {
                    Cue = FreeCues.Dequeue();
                    Cue.ObjectID = ObjectID;
                    Cue.AudioCue = mSoundBank.GetCue(CueName);
                    Cue.AudioCue.Apply3D(mListener, Emitter);
                    Cue.AudioCue.Play();
                    // Is3D and Emitter let UpdateListenerPosition keep re-applying the position as
                    // the listener moves.
                    Cue.Is3D = true;
                    Cue.Emitter = Emitter;

                    mActiveCues.Add(Cue);
                }
                catch (Exception e)
                {
                    // The failed wrapper goes back to the pool and null is returned, so the caller
                    // never holds a wrapper that is outside the active list.
                    if (Cue != null)
                    {
                        FreeCues.Enqueue(Cue);
                        Cue = null;
                    }
                }
            }
            return Cue;
        }
        /// <summary>
        /// Tags the cue with ObjectID so SetCueVariable, GetCueVarialbe and Stop(int) can find it;
        /// it gets no 3D positioning.
        /// </summary>
        public void Play(string CueName, int ObjectID)
        {
            if ((CueName != null) && (CueName.Length > 0))
            {
                cCue Cue = null;
                try
                {
                    // If GetCue or Play throws after the Dequeue, the wrapper is not added to
                    // the list and goes back to the pool instead.
                    Cue = FreeCues.Dequeue();
                    Cue.ObjectID = ObjectID;
                    Cue.AudioCue = mSoundBank.GetCue(CueName);
                    Cue.AudioCue.Play();
                    Cue.Is3D = false;
                    mActiveCues.Add(Cue);
                }
                catch (Exception e)
                {
                    if (Cue != null)
                    {
                        FreeCues.Enqueue(Cue);
                    }
                }
            }
        }
        /// <summary>
        /// Tags the cue with -1, which Stop(int) never matches; StopAll or Stop by name can still
        /// end it.
        /// </summary>
        public void Play(string CueName)
        {
            if ((CueName != null) && (CueName.Length > 0))
            {
                cCue Cue = null;
                try
                {
                    Cue = FreeCues.Dequeue();
                    Cue.AudioCue = mSoundBank.GetCue(CueName);
                    Cue.ObjectID = -1;
                    Cue.AudioCue.Play();
                    Cue.Is3D = false;
                    mActiveCues.Add(Cue);
                }
                catch (Exception e)
                {
                    if (Cue != null)
                    {
                        FreeCues.Enqueue(Cue);
                    }
                }
            }
        }

        /// <summary>
        /// Plays through SoundBank.PlayCue without keeping the cue and without using the pool, so
        /// the 128 limit does not apply. None of this class's stop, pause, resume or AlreadyPlaying
        /// methods reach the sound, and an empty or failing name is ignored.
        /// </summary>
        public void PlayQuick(string CueName)
        {
            if ((CueName != null) && (CueName.Length > 0))
            {
                try
                {
                    mSoundBank.PlayCue(CueName);
                }
                catch 
                {
                }
            }
        }

    }
}
