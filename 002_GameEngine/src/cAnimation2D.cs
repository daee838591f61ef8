/*
 * Plays a sprite animation in several independent slots at once, each slot an ANIMATION_DEF with
 * its own position, velocity, frame and phase. Initialize must create the slots before Start can
 * claim one; Update and Draw then run once per tick. A slot can pass through an optional intro,
 * then its own frames, then an optional outro. The intro and outro are other cAnimation2D objects
 * shared by all slots, and the base Update and Draw advance or draw each of them at most once per
 * call. UpdateManual keeps a separate frame counter that no slot uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cAnimation2D
    {
        #region Data Members
        /// <summary>
        /// One texture per frame, indexed by frame number; Start reads the first entry's height, so
        /// at least one texture must be added before Start.
        /// </summary>
        public List<Texture2D> mGraphics = new List<Texture2D>();
        protected List<ANIMATION_DEF> mAnimationDef = new List<ANIMATION_DEF>();
        /// <summary>
        /// Number of slots Initialize creates; changing it after Initialize does not resize the
        /// pool.
        /// </summary>
        protected int mMaxSimultaniousAnimations = 10;
        public Vector2 GraphicOffset = Vector2.Zero;

        /// <summary>
        /// Frame total copied into each slot when it starts, so frames added later do not affect
        /// slots already running.
        /// </summary>
        protected int mFrameCount = 0;

        /// <summary>
        /// Countdown and frame used only by UpdateManual; slot playback keeps its own counters in
        /// ANIMATION_DEF.
        /// </summary>
        protected int mFrameDelayManual;
        protected int mFrameManual;

        /// <summary>
        /// Ticks per frame, copied into each slot at Start; the default of one advances a frame on
        /// every Update.
        /// </summary>
        protected int mFrameDelayOrig = 1;

        /// <summary>
        /// The shared intros and outros already advanced (in Update) or drawn (in Draw) during the
        /// current call, so each runs once however many slots use it. Kept to avoid a new list
        /// on every call.
        /// </summary>
        private List<cAnimation2D> mSharedDone = new List<cAnimation2D>();

        /// <summary>
        /// Callback signatures for slot completion; the detailed form receives the finished slot.
        /// </summary>
        public delegate void AnimationDoneProc();
        public delegate void AnimationDoneDetailedProc(ANIMATION_DEF Def);
        /// <summary>
        /// Copied into each slot at Start, so setting a callback later affects only slots started
        /// afterwards.
        /// </summary>
        protected AnimationDoneProc mAnimationDoneProc = null;
        protected AnimationDoneDetailedProc mAnimationDoneDetailedProc = null;

        /// <summary>
        /// Count of non-stopped slots: Update recounts it from zero, and each successful Start adds
        /// one until the next Update.
        /// </summary>
        public int ActiveAnimations;

        protected SpriteEffects mDefaultSpriteEffects = SpriteEffects.None;
        #endregion

        #region Properties

        public virtual int MaxSimultaniousAnimations 
        {
            get { return mMaxSimultaniousAnimations; }
            set { mMaxSimultaniousAnimations = value; }
        }

        public virtual SpriteEffects DefaultSpriteEffects
        {
            get { return mDefaultSpriteEffects; }
            set { mDefaultSpriteEffects = value; }
        }
        #endregion

        /// <summary>
        /// Phase of a slot: intro, its own frames, outro, or idle. Stopped also marks a slot as
        /// free for Start to reuse.
        /// </summary>
        public enum ANIMATION_STATE
        {
            StartingAnimation,
            Started,
            EndingAnimation,
            Stopped
        }

        /// <summary>
        /// Optional shared intro and outro, copied into each slot at Start; Start initializes each
        /// one on first use.
        /// </summary>
        public cAnimation2D StartingAnimation = null;
        public cAnimation2D EndingAnimation = null;

        
        
        #region Code

        /// <summary>
        /// State of slot 0; the list indexer throws if Initialize has not created any slots.
        /// </summary>
        public virtual ANIMATION_STATE GetAnimationState()
        {
            return mAnimationDef[0].AnimationState;
        }

        /// <summary>
        /// Out-of-range IDs, including -1 from a failed Start, report Stopped. This lets a slot
        /// waiting on an intro or outro that never got a slot move on at once.
        /// </summary>
        public virtual ANIMATION_STATE GetAnimationState(int StartID)
        {
            ANIMATION_STATE State = ANIMATION_STATE.Stopped;

            if (StartID >= 0 && StartID < mAnimationDef.Count())
            {
                State = mAnimationDef[StartID].AnimationState;
            }

            return State;
        }

        /// <summary>
        /// Appends a texture as the next frame and counts it.
        /// </summary>
        public virtual void AddFrame(Texture2D Graphic)
        {
            mGraphics.Add(Graphic);
            mFrameCount++;
        }

        public int FrameCount
        {
            get { return mFrameCount; }
        }

        public int FrameDelay
        {
            set
            {
                mFrameDelayOrig = value;
            }
            get { return mFrameDelayOrig; }
        }

        public AnimationDoneProc AnimationDoneProcedure
        {
            set
            {
                mAnimationDoneProc = value;
            }
        }

        public AnimationDoneDetailedProc AnimationDoneDetailedProcedure
        {
            set
            {
                mAnimationDoneDetailedProc = value;
            }
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, float Rotation, bool Looping, Color Tint)
        {
            ANIMATION_DEF Def;
            return Start(Position, Velocity, Rotation, Looping, mDefaultSpriteEffects, out Def, Tint);
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, float Rotation, bool Looping)
        {
            ANIMATION_DEF Def;
            return Start(Position, Velocity, Rotation, Looping, mDefaultSpriteEffects, out Def, Color.White);
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, bool Looping, out ANIMATION_DEF Def)
        {
            return Start(Position, Velocity, 0.0f, Looping, mDefaultSpriteEffects, out Def, Color.White);
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, float Rotation, bool Looping, SpriteEffects Effect)
        {
            ANIMATION_DEF Def;
            return Start(Position, Velocity, Rotation, Looping, Effect, out Def, Color.White);
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, float Rotation, bool Looping, SpriteEffects Effect, out ANIMATION_DEF Def)
        {
            return Start(Position, Velocity, Rotation, Looping, Effect, out Def, Color.White);
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, float Rotation, bool Looping, SpriteEffects Effect, out ANIMATION_DEF Def, Color Tint)
        {
            // Claims the first stopped slot; when there are no slots or none are free, it returns
            // -1 and sets Def to null without changing any state.
            int Index = FindFreeIndex();
            Def = null;

            if (Index >= 0)
            {
                ActiveAnimations++;
                Def = mAnimationDef[Index];

                Def.Position = Position;
                Def.Velocity = Velocity;
                Def.Looping = Looping;
                Def.Rotation = Rotation;
                // The rotation center uses the first texture's height for both axes with integer
                // division; for example, a 64-high frame gives (32, 32), which centers square
                // frames.
                Def.RotationPoint = new Vector2(mGraphics[0].Height / 2, mGraphics[0].Height / 2);

                Def.ColorTint = Tint;

                // Playback restarts from frame 0 with a full delay countdown, whatever this slot
                // held before.
                Def.Frame = 0;
                Def.FrameCount = mFrameCount;
                Def.FrameDelay = mFrameDelayOrig;
                Def.FrameDelayOrig = mFrameDelayOrig;
                Def.Effect = Effect;
                Def.mAnimationDoneProc = mAnimationDoneProc;
                Def.mAnimationDoneDetailedProc = mAnimationDoneDetailedProc;
                Def.StartingAnimation = StartingAnimation;
                Def.EndingAnimation = EndingAnimation;

                if (Def.StartingAnimation != null)
                {
                    // Initialize appends slots rather than resetting them, so it runs only while
                    // the intro has no slots yet.
                    if (Def.StartingAnimation.mAnimationDef.Count() == 0)
                    {
                        Def.StartingAnimation.Initialize();
                    }
                    // The intro starts non-looping at the same position and velocity, and its slot
                    // number is kept so Update can poll when it stops. If the intro has no free
                    // slot it returns -1, and the Update check ends the intro phase on the first
                    // tick.
                    Def.StartingID = Def.StartingAnimation.Start(Position, Velocity, false);
                    Def.AnimationState = ANIMATION_STATE.StartingAnimation;
                }
                else
                {
                    Def.AnimationState = ANIMATION_STATE.Started;
                }

                // The outro is initialized now so that Stop and Update can start it later without
                // setup.
                if (Def.EndingAnimation != null && Def.EndingAnimation.mAnimationDef.Count() == 0)
                {
                    Def.EndingAnimation.Initialize();
                }
            }

            return Index;
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, bool Looping, Color Tint)
        {
            return Start(Position, Velocity, 0.0f, Looping, Tint);
        }

        public virtual int Start(Vector2 Position, Vector2 Velocity, bool Looping)
        {
            return Start(Position, Velocity, 0.0f, Looping);
        }

        /// <summary>
        /// Linear scan for the first Stopped slot; returns -1 when all slots are busy.
        /// </summary>
        protected virtual int FindFreeIndex()
        {
            int Index = -1;
            for (int C = 0; C < mAnimationDef.Count(); C++)
            {
                if (mAnimationDef[C].AnimationState == ANIMATION_STATE.Stopped)
                {
                    Index = C;
                    break;
                }
            }

            return Index;
        }

        /// <summary>
        /// Moves a slot into its outro if it has one, starting that outro at the slot's current
        /// position and velocity. Otherwise it frees the slot at once without calling the done
        /// callbacks. Invalid IDs are ignored.
        /// </summary>
        public virtual void Stop(int StartID)
        {
            if (StartID >= 0 && StartID < mAnimationDef.Count())
            {
                if (mAnimationDef[StartID].EndingAnimation != null)
                {
                    mAnimationDef[StartID].AnimationState = ANIMATION_STATE.EndingAnimation;
                    mAnimationDef[StartID].EndingID = mAnimationDef[StartID].EndingAnimation.Start(mAnimationDef[StartID].Position, mAnimationDef[StartID].Velocity, false);
                }
                else
                {
                    mAnimationDef[StartID].AnimationState = ANIMATION_STATE.Stopped;
                }
            }
        }

        /// <summary>
        /// Only slots that are running start an outro; stopped slots stay stopped, so idle slots
        /// never spawn outros.
        /// </summary>
        public virtual void StopAll()
        {
            for (int C = 0; C < mAnimationDef.Count(); C++)
            {
                ANIMATION_DEF Def = mAnimationDef[C];

                if (Def.EndingAnimation != null && Def.AnimationState != ANIMATION_STATE.Stopped)
                {
                    Def.AnimationState = ANIMATION_STATE.EndingAnimation;
                    Def.EndingID = Def.EndingAnimation.Start(Def.Position, Def.Velocity, false);
                }
                else
                {
                    Def.AnimationState = ANIMATION_STATE.Stopped;
                }
            }
        }

        /// <summary>
        /// Appends a fresh set of stopped slots on every call, which is why Start initializes an
        /// intro or outro only while it has no slots.
        /// </summary>
        public virtual void Initialize()
        {
            for (int C = 0; C < mMaxSimultaniousAnimations; C++)
            {
                mAnimationDef.Add(new ANIMATION_DEF());
            }
        }

        public virtual void Update()
        {
            Update(Vector2.Zero);
        }

        /// <summary>
        /// Advances every non-stopped slot by one tick and recounts ActiveAnimations.
        /// MovementAmount is added on top of each moving slot's velocity and is also passed to the
        /// shared intros and outros.
        /// </summary>
        public virtual void Update(Vector2 MovementAmount)
        {
            ActiveAnimations = 0;
            mSharedDone.Clear();

            for (int C = 0; C < mAnimationDef.Count(); C++)
            {
                if (mAnimationDef[C].AnimationState != ANIMATION_STATE.Stopped)
                {
                    ANIMATION_DEF Def = mAnimationDef[C];
                    cAnimation2D Shared = null;
                    if (Def.AnimationState == ANIMATION_STATE.StartingAnimation)
                    {
                        Shared = Def.StartingAnimation;
                    }
                    else if (Def.AnimationState == ANIMATION_STATE.EndingAnimation)
                    {
                        Shared = Def.EndingAnimation;
                    }
                    // The shared intro or outro advances before the slot's own Update, so the slot
                    // sees whether it stopped this tick; mSharedDone keeps another slot in the
                    // same phase from advancing it again.
                    if (Shared != null && !mSharedDone.Contains(Shared))
                    {
                        mSharedDone.Add(Shared);
                        Shared.Update(MovementAmount);
                    }
                    mAnimationDef[C].Update(MovementAmount);
                    ActiveAnimations++;
                }

            }
        }

        /// <summary>
        /// Advances the manual frame once the countdown drops below zero, so after the first step a
        /// frame lasts FrameDelay + 1 calls. For example, with FrameDelay 2 the counter goes -1
        /// (advance, reload 2), 1, 0, -1 (advance). Returns true on the call that wraps past the
        /// last frame back to 0.
        /// </summary>
        public virtual bool UpdateManual()
        {
            bool Finished = false;

            mFrameDelayManual--;
            if (mFrameDelayManual < 0)
            {
                mFrameDelayManual = mFrameDelayOrig;
                mFrameManual++;
                if (mFrameManual >= mFrameCount)
                {
                    mFrameManual = 0;
                    Finished = true;
                }
            }

            return Finished;
        }

        //----------------------------------------------------------------------------
        public virtual void Draw()
        {
            
            // Draws each shared intro or outro once per call, then the current frame texture of
            // each Started slot at its position plus GraphicOffset, rotated about RotationPoint at
            // scale 1, through cGameEngine.SpriteBatch.
            ANIMATION_DEF Def;
            mSharedDone.Clear();
            for (int C = 0; C < mAnimationDef.Count(); C++)
            {
                Def = mAnimationDef[C];

                if (Def.AnimationState == ANIMATION_STATE.StartingAnimation && Def.StartingAnimation != null)
                {
                    if (!mSharedDone.Contains(Def.StartingAnimation))
                    {
                        mSharedDone.Add(Def.StartingAnimation);
                        Def.StartingAnimation.Draw();
                    }
                }
                else if (Def.AnimationState == ANIMATION_STATE.EndingAnimation && Def.EndingAnimation != null)
                {
                    if (!mSharedDone.Contains(Def.EndingAnimation))
                    {
                        mSharedDone.Add(Def.EndingAnimation);
                        Def.EndingAnimation.Draw();
                    }
                }

                // A slot in its intro or outro draws nothing of its own, and a frame number past
                // the texture list is skipped.
                if (mAnimationDef[C].AnimationState == ANIMATION_STATE.Started && Def.Frame < mGraphics.Count())
                {
                    Texture2D Graphic = mGraphics[Def.Frame];
                    cGameEngine.SpriteBatch.Draw(Graphic, Def.Position + GraphicOffset, null, Def.ColorTint, Def.Rotation, Def.RotationPoint, 1.0f, Def.Effect, 0);
                }
            }
        }

        public virtual void DrawFrame(int FrameNumber)
        {
        }

        /// <summary>
        /// Per-slot playback state: Start fills it from the owner's settings, and its Update moves
        /// the slot between phases.
        /// </summary>
        public class ANIMATION_DEF
        {
            #region Data Members

            /// <summary>
            /// The current frame, the ticks left before the next frame, and the reload value for
            /// that countdown.
            /// </summary>
            public int Frame;
            public int FrameCount;
            public int FrameDelay;
            public int FrameDelayOrig;
            public float Rotation;
            public Vector2 RotationPoint;

            public Vector2 Position;
            public Vector2 Velocity;
            public bool Looping;

            public Color ColorTint = Color.White;

            public AnimationDoneProc mAnimationDoneProc = null;
            public AnimationDoneDetailedProc mAnimationDoneDetailedProc = null;

            public ANIMATION_STATE AnimationState = ANIMATION_STATE.Stopped;

            public cAnimation2D StartingAnimation = null;
            public cAnimation2D EndingAnimation = null;
            /// <summary>
            /// Slot numbers inside the shared intro and outro, or -1 when none was claimed.
            /// </summary>
            public int StartingID = -1;
            public int EndingID = -1;

            public SpriteEffects Effect;

            #endregion
            #region Construtors/Destructors
            #endregion
            #region Properties
            #endregion
            #region Methods

            public void Update(Vector2 MovementAmount)
            {
                // A shared intro or outro is advanced once per tick by the owning cAnimation2D;
                // a phase without one ends at once.
                if (AnimationState == ANIMATION_STATE.StartingAnimation && StartingAnimation == null)
                {
                    AnimationState = ANIMATION_STATE.Started;
                }

                if (AnimationState == ANIMATION_STATE.EndingAnimation && EndingAnimation == null)
                {
                    AnimationState = ANIMATION_STATE.Stopped;
                }

                // Only the Started phase moves the slot and steps frames; during an intro or outro
                // the position stays where it was.
                if (AnimationState == ANIMATION_STATE.Started)
                {
                    Position += Velocity + MovementAmount;

                    // The countdown reloads on reaching exactly 0, so a frame lasts FrameDelayOrig
                    // ticks: with 3, frames change on ticks 3, 6 and 9. The delay has to be at
                    // least 1 for frames to change.
                    FrameDelay--;
                    if (FrameDelay == 0)
                    {
                        FrameDelay = FrameDelayOrig;
                        Frame++;
                        if (Frame >= FrameCount)
                        {
                            Frame = 0;
                            // A looping slot wraps to frame 0 and keeps going; a non-looping one
                            // ends after its last frame has shown for a full delay.
                            if (!Looping)
                            {
                                if (EndingAnimation != null)
                                {
                                    AnimationState = ANIMATION_STATE.EndingAnimation;
                                    // The outro starts from the slot's current position, and the
                                    // done callback waits until the outro stops.
                                    EndingID = EndingAnimation.Start(Position, Velocity, false);
                                }
                                else
                                {
                                    AnimationState = ANIMATION_STATE.Stopped;
                                    if (mAnimationDoneProc != null)
                                    {
                                        mAnimationDoneProc();
                                    }
                                    if (mAnimationDoneDetailedProc != null)
                                    {
                                        // Both callbacks fire when the slot stops without an
                                        // outro, and the detailed one receives this slot.
                                        mAnimationDoneDetailedProc(this);
                                    }
                                }
                            }
                        }
                    }
                }

                // This check runs after the Started block, so a slot leaving its intro here begins
                // moving and stepping frames on the next tick.
                if (AnimationState == ANIMATION_STATE.StartingAnimation && StartingAnimation != null)
                {
                    if (StartingAnimation.GetAnimationState(StartingID) == ANIMATION_STATE.Stopped)
                    {
                        AnimationState = ANIMATION_STATE.Started;
                    }
                }

                if (AnimationState == ANIMATION_STATE.EndingAnimation && EndingAnimation != null)
                {
                    // When the outro finishes, the slot is freed and only the parameterless
                    // callback is called here.
                    if (EndingAnimation.GetAnimationState(EndingID) == ANIMATION_STATE.Stopped)
                    {
                        AnimationState = ANIMATION_STATE.Stopped;
                        if (mAnimationDoneProc != null)
                        {
                            mAnimationDoneProc();
                        }
                    }
                }
            }

            #endregion
            #region implementations
            #endregion
        }
        #endregion
    }
}
