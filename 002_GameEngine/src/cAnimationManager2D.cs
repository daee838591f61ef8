/*
 * Keeps a list of cAnimation2D objects, each identified by the index that AddAnimation returns,
 * and passes update, draw, start, stop and query calls on to them. Start returns an id that is
 * passed, together with the animation index, to Stop and GetAnimationState. Calls with an index
 * outside the list do nothing, or return -1, Stopped or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameEngine
{
    public class cAnimationManager2D
    {
        private List<cAnimation2D> mAnimations = new List<cAnimation2D>();
        /// <summary>
        /// Initializes the animation as it is added. The returned index is its AnimationID for all
        /// other calls, and since nothing here removes entries, that index stays valid.
        /// </summary>
        public int AddAnimation(cAnimation2D Animation)
        {
            mAnimations.Add(Animation);
            Animation.Initialize();
            return mAnimations.Count() - 1;
        }
        /// <summary>
        /// Passes the movement to every animation, even those with nothing running. The
        /// parameterless Update and Draw, by contrast, skip animations whose ActiveAnimations is
        /// zero.
        /// </summary>
        public void Update(Vector2 MovementAmount)
        {
            cAnimation2D A;
            int Index;
            for (Index = 0; Index < mAnimations.Count(); Index++)
            {
                A = mAnimations[Index];
                A.Update(MovementAmount);
            }

        }
        public void Update()
        {
            cAnimation2D A;
            int Index;
            for (Index = 0; Index < mAnimations.Count(); Index++)
            {
                A = mAnimations[Index];
                if (A.ActiveAnimations > 0)
                {
                    A.Update();
                }
            }
        }
        public void Draw()
        {
            cAnimation2D A;
            int Index;
            for (Index = 0; Index < mAnimations.Count(); Index++)
            {
                A = mAnimations[Index];
                if (A.ActiveAnimations > 0)
                {
                    A.Draw();
                }
            }


        }
        /// <summary>
        /// Returns the id from cAnimation2D.Start, or -1 when AnimationID is out of range.
        /// </summary>
        public int StartAnimation(int AnimationID, Vector2 Position, Vector2 Velocity, bool Looping)
        {
            int Result = -1;
            if (AnimationID >= 0 && AnimationID < mAnimations.Count())
            {
                cAnimation2D A = mAnimations[AnimationID];
                Result = A.Start(Position, Velocity, Looping);
            }
            return Result;
        }
        public int StartAnimation(int AnimationID, Vector2 Position, Vector2 Velocity, bool Looping, cAnimation2D.AnimationDoneProc DoneProc)
        {
            int Result = -1;
            if (AnimationID >= 0 && AnimationID < mAnimations.Count())
            {
                cAnimation2D A = mAnimations[AnimationID];
                cAnimation2D.ANIMATION_DEF D;
                // Start hands back the instance definition through D. The callback is attached
                // only when D is not null.
                Result = A.Start(Position, Velocity, Looping, out D);
                if (D != null)
                {
                    D.mAnimationDoneProc = DoneProc;
                }

            }
            return Result;
        }
        public int StartAnimation(int AnimationID, Vector2 Position, Vector2 Velocity, bool Looping, cAnimation2D.AnimationDoneDetailedProc DoneProc)
        {
            int Result = -1;
            if (AnimationID >= 0 && AnimationID < mAnimations.Count())
            {
                cAnimation2D A = mAnimations[AnimationID];
                cAnimation2D.ANIMATION_DEF D;
                Result = A.Start(Position, Velocity, Looping, out D);
                if (D != null)
                {
                    D.mAnimationDoneDetailedProc = DoneProc;
                }

            }
            return Result;
        }
        public void StopAnimation(int AnimationID, int StartID)
        {
            if (AnimationID >= 0 && AnimationID < mAnimations.Count())
            {
                cAnimation2D A = mAnimations[AnimationID];
                A.Stop(StartID);
            }
        }
        public void StopAllAnimations()
        {
            int Index;
            cAnimation2D A;
            for (Index = 0; Index < mAnimations.Count(); Index++)
            {
                A = mAnimations[Index];
                A.StopAll();
            }
        }
        /// <summary>
        /// Unknown AnimationIDs report Stopped rather than failing.
        /// </summary>
        public cAnimation2D.ANIMATION_STATE GetAnimationState(int AnimationID, int StartID)
        {
            cAnimation2D.ANIMATION_STATE Result = cAnimation2D.ANIMATION_STATE.Stopped;
            if (AnimationID >= 0 && AnimationID < mAnimations.Count())
            {
                cAnimation2D A = mAnimations[AnimationID];
                Result = A.GetAnimationState(StartID);
            }
            return Result;
        }
        /// <summary>
        /// Returns null for an out-of-range AnimationID.
        /// </summary>
        public cAnimation2D GetAnimation(int AnimationID)
        {
            cAnimation2D Result = null;
            if (AnimationID >= 0 && AnimationID < mAnimations.Count())
            {
                Result = mAnimations[AnimationID];
            }
            return Result;
        }

    }
}
