/*
 * Ostrich boss attack state: the boss plays a short intro that buries its head, makes a random
 * number of underground strikes near the player, then rewinds the intro and randomly picks its
 * next state. Each strike is a cycle counted by mDelay: it picks a spot at update 1, puffs dust
 * and rumbles at 20, raises a head animation at 70 and counts the strike at 130. The boss HitBox
 * first follows the intro frame and is then overridden frame by frame by whichever head animation
 * is running. When nothing is exposed, the box is parked far off-screen.
 */
using System;
using Microsoft.Xna.Framework;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cState_Ostrich_Boss_AttackHeadInSand : cState_Bird_Boss
    {
        /// <summary>
        /// Intro frames advance 0.2 per update, so going from 0 to 4 takes about 20 updates, and
        /// the rewind takes about the same.
        /// </summary>
        const float mFrameSpeed = 0.2f;

        Texture2D mHeadInSand;
        float mFrameIndex;
        int mDelay;
       
        cAnimationSpriteSheet2D mHeadUp = new cAnimationSpriteSheet2D();
        cAnimationSpriteSheet2D mHeadSide = new cAnimationSpriteSheet2D();
        /// <summary>
        /// mAni is only used to cut the 5-frame, 390-pixel body sheet into source rectangles for
        /// Draw2D.
        /// </summary>
        cAnimationSpriteSheet2D mAni = new cAnimationSpriteSheet2D();
        /// <summary>
        /// The strike spot is chosen at mDelay 1; both the head animation and its hit box offsets
        /// are measured from it.
        /// </summary>
        Vector2 mAttackPos;

        int mNumberOfAttacks;
        int mNumberOfAttacksMax;

        /// <summary>
        /// These hold the running head animation, filled through Start's out parameter. At most one
        /// is non-null at a time, and the matching Handle method clears it at frame 24.
        /// </summary>
        cAnimation2D.ANIMATION_DEF DefUp;
        cAnimation2D.ANIMATION_DEF DefLeftSide;
        cAnimation2D.ANIMATION_DEF DefRightSide;


        public cState_Ostrich_Boss_AttackHeadInSand(cBird_Boss Bird)
        {
            mHeadInSand = cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_HeadSand");
            mAni.AddAnimationSpriteSheet(mHeadInSand, 5, 390, 390, false);
        
            // The head sheets have 26 frames of 195 pixels, advance every 2 updates, and allow
            // only one running copy each.
            mHeadUp.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_HeadUp"), 26, 195, 195, true);
            mHeadUp.FrameDelay = 2;
            mHeadUp.MaxSimultaniousAnimations = 1;
            mHeadUp.Initialize();
        
            mHeadSide.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Birds/Ostrich/Boss/Boss_HeadSide"), 26, 195, 195, true);
            mHeadSide.FrameDelay = 2;
            mHeadSide.MaxSimultaniousAnimations = 1;
            mHeadSide.Initialize();

            mStateId = (int)BIRD_STATES.OstrichBossHeadInSand;
            mBird = Bird;

        }

        public override void OnEnter()
        {
            mTimeInState = new TimeSpan(0, 0, 0, 0, 2000);
            Global.ActivePlayer.Animating = false;

            mFrameIndex = 0.0f;
            mDelay = 0;

            // Clears references left from a previous visit so that no handler reads a finished
            // animation.
            DefUp = null;
            DefRightSide = null;
            DefLeftSide = null;

            mNumberOfAttacks = 0;
            mNumberOfAttacksMax = cGameEngine.RandomNum(2, 3);
        }

        public override void OnExit()
        {
            base.OnExit();

            // Cuts short any strike still in progress; OnEnter clears the references but not the
            // animations themselves.
            mHeadSide.StopAll();
            mHeadUp.StopAll();

        }

        public override void Update()
        {
            // The state moves through three phases: the intro while mFrameIndex is below 4 and
            // strikes remain, then the strike cycles, then the rewind once the strike count is
            // reached.
            base.Update();

            // intro
            if (mFrameIndex < 4 && mNumberOfAttacks < mNumberOfAttacksMax)
                mFrameIndex += mFrameSpeed;
            else
            {
                // delay to allow attack just before detonation
                mDelay++;
                if (mDelay == 1)
                {
                    mAttackPos.X = cGameEngine.RandomNum((int)Global.ActivePlayer.PositionCenterX - 100, (int)Global.ActivePlayer.PositionCenterX + 100);
                     mAttackPos.Y = 577;
                }

                // poof
                if (mDelay == 20)
                {
                    // The dust puff appears 20 below the strike spot, and the controller rumbles
                    // for 250 ms at strength 0.75 only while cMouse.Sleeping is true.
                    Vector2 tPoofPos = mAttackPos;
                    tPoofPos.Y += 20;
                    Global.MushroomPickUpEffect.Start(tPoofPos, Vector2.Zero, false);
                      if (cMouse.Sleeping)
                    cGameEngine.InputManager.StartVibration(Global.ActivePlayer.ActiveController, new TimeSpan(0, 0, 0, 0, 250), 0.75f, 0.75f);

                }

                // start soon enough so it looks natural when it retreats
                if (mDelay == 70)
                {
                    // The strike's side relative to the player picks the animation, with a
                    // 33-pixel dead zone. For a player at 500, a spot at 450 plays the flipped
                    // side animation, 540 plays the unflipped one, and 480 plays the upward one.
                    // The upward strike queues an extra, earlier eating sound.
                    if (mAttackPos.X < Global.ActivePlayer.PositionCenterX - 33)
                    {
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 366);
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 566);
                        mHeadSide.Start(mAttackPos, Vector2.Zero, 0, false, SpriteEffects.FlipHorizontally, out DefRightSide);
                        DefUp = null;
                        DefLeftSide = null;
                    }
                    else if (mAttackPos.X > Global.ActivePlayer.PositionCenterX + 33)
                    {
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 366);
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 566);
                        mHeadSide.Start(mAttackPos, Vector2.Zero, false, out DefLeftSide);
                        DefUp = null;
                        DefRightSide = null;
                    }
                    else
                    {
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 200);
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 366);
                        cGameEngine.AudioManager.PlayDelayed("fx_EatingSound", 566);
                        mHeadUp.Start(mAttackPos, Vector2.Zero, false, out DefUp);
                        DefRightSide = null;
                        DefLeftSide = null;
                    }

                    
                }

                // done with attack for now
                if (mDelay >= 130)
                {
                    // This runs on every update once mDelay reaches 130. Before the last strike it
                    // restarts the cycle; after the last, mDelay keeps growing, so the steps at 1,
                    // 20 and 70 do not repeat while the intro rewinds.
                    mNumberOfAttacks++;
                    if (mNumberOfAttacks < mNumberOfAttacksMax)
                    {
                        mDelay = 0;
                        // Returning here skips this update's hit box and animation updates.
                        return;
                    }
                    else
                    {
                        // Rewinds the intro by 0.2 per update, reusing the frame-based hit boxes
                        // below in reverse order.
                        mFrameIndex -= mFrameSpeed;
                        if (mFrameIndex <= 0)
                        {
                            mFrameIndex = 0;

                            // Next state: 0 calls in other birds, 1 charges toward the side the
                            // player is on, and 2 pulls out the gun.
                            int tRGen = cGameEngine.RandomNum(0, 2);
                            if (tRGen == 0)
                                mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossCallInOtherBirds);
                            if (tRGen == 1)
                            {
                                if (Global.ActivePlayer.PositionCenterX < mBird.Position.X)
                                    mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingLeft);
                                else
                                    mParentStateMachine.SetStateById((int)BIRD_STATES.ChargingRight);

                            }       
                            if (tRGen == 2)
                                mParentStateMachine.SetStateById((int)BIRD_STATES.OstrichBossPulloutGun);
                        }
                    }
                }
            }

            // colision box is first one
            int tFrame = ((int)mFrameIndex);

            // Intro hit box offsets for each body frame, relative to the boss position. At frame 4
            // the head is fully buried and the box is parked at -100000 so nothing can hit it.
            if (tFrame == 0)
            {
                mBird.HitBox.X = mBird.Position.X + -75;
                mBird.HitBox.Y = mBird.Position.Y + -156;
            }
            if (tFrame == 1)
            {
                mBird.HitBox.X = mBird.Position.X + -133;
                mBird.HitBox.Y = mBird.Position.Y + -142;
            }
            if (tFrame == 2)
            {
                mBird.HitBox.X = mBird.Position.X + -153;
                mBird.HitBox.Y = mBird.Position.Y + -70;
            }
            if (tFrame == 3)
            {
                mBird.HitBox.X = mBird.Position.X + -116;
                mBird.HitBox.Y = mBird.Position.Y + 22;
            }
            if (tFrame == 4)
            {
                mBird.HitBox.X = -100000;
                mBird.HitBox.Y = -100000;
            }

            // The head animations advance before the handlers read their Frame, and the handlers
            // run after the intro block, so an exposed head's box overrides the parked one.
            mHeadSide.Update();
            mHeadUp.Update();

            if (DefUp != null)
                HandleUpAnimatin();

            if (DefLeftSide != null)
                HandleLeftAnimatin();

            if (DefRightSide != null)
                HandleRightAnimatin();

        }
 
        public override void Draw2D()
        {
            base.Draw2D();

            // The head animations are drawn first, so the body sheet is drawn over them.
            mHeadSide.Draw();
            mHeadUp.Draw();

           // The body frame is mFrameIndex truncated, from 0 to 4.
           cGameEngine.SpriteBatch.Draw(mHeadInSand, mBird.Position - mBird.CenterOffset, 
               mAni.GetFrameRectangle((int)mFrameIndex), Color.White);


        }

        /// <summary>
        /// Moves the hit box with the rising head: from 45 below the strike spot at frame 1 up to
        /// 41 above it by frame 5, held there through frame 20, then back down by frame 24, where
        /// the reference is cleared. Frame 0 and any frame past 24 park the box off-screen.
        /// </summary>
        void HandleUpAnimatin()
        {
            switch (DefUp.Frame)
            {
                case 1:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + 45;
                    break;

                case 2:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + 15;
                    break;

                case 3:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + -6;
                    break;

                case 4:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + -23;
                    break;

                case 5:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + -41;
                    break;

                case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: case 16: case 17: case 18: case 19: case 20:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + -41;
                    break;

                    case 21:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + -23;
                    break;

                case 22:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + -6;
                    break;

                case 23:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + 15;
                    break;

                case 24:
                    mBird.HitBox.X = mAttackPos.X + -23;
                    mBird.HitBox.Y = mAttackPos.Y + 45;
                    DefUp = null;
                    break;

                default:
                    mBird.HitBox.X = -100000;
                    mBird.HitBox.Y = -100000;
                    break;
            }

        }

         /// <summary>
         /// Hit box path for the flipped side strike: it rises from 46 below the spot, swings right
         /// to 38 past it and 25 above for frames 7 to 18, then returns and is cleared at frame 24.
         /// </summary>
         void HandleRightAnimatin()
        {
            switch (DefRightSide.Frame)
            {
                case 1:
                    mBird.HitBox.X = mAttackPos.X + -19;
                    mBird.HitBox.Y = mAttackPos.Y + 46;
                    break;

                case 2:
                    mBird.HitBox.X = mAttackPos.X + -19;
                    mBird.HitBox.Y = mAttackPos.Y + 32;
                    break;

                case 3:
                    mBird.HitBox.X = mAttackPos.X + -21;
                    mBird.HitBox.Y = mAttackPos.Y + -2;
                    break;

                case 4:
                    mBird.HitBox.X = mAttackPos.X + -8;
                    mBird.HitBox.Y = mAttackPos.Y + -22;
                    break;

                case 5:
                    mBird.HitBox.X = mAttackPos.X + 15;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;

                case 6:
                    mBird.HitBox.X = mAttackPos.X + 15;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;


                    case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: case 16: case 17: case 18:
                    mBird.HitBox.X = mAttackPos.X + 38;
                    mBird.HitBox.Y = mAttackPos.Y + -25;
                    break;

                case 19:
                    mBird.HitBox.X = mAttackPos.X + 16;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;

                case 20:
                    mBird.HitBox.X = mAttackPos.X + 16;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;

                case 21:
                    mBird.HitBox.X = mAttackPos.X + -7;
                    mBird.HitBox.Y = mAttackPos.Y + -24;
                    break;

                case 22:
                    mBird.HitBox.X = mAttackPos.X + -19;
                    mBird.HitBox.Y = mAttackPos.Y + -2;
                    break;

                case 23:
                    mBird.HitBox.X = mAttackPos.X + -20;
                    mBird.HitBox.Y = mAttackPos.Y + 30;
                    break;

                case 24:
                    mBird.HitBox.X = mAttackPos.X + -21;
                    mBird.HitBox.Y = mAttackPos.Y + 49;
                    DefRightSide = null;
                    break;

                default:
                    mBird.HitBox.X = -100000;
                    mBird.HitBox.Y = -100000;
                    break;
            }

        }

        /// <summary>
        /// Mirror of the flipped path: the box swings left to 79 before the spot for frames 7 to
        /// 18, and the default case parks it whenever the frame is outside 1 to 24.
        /// </summary>
        void HandleLeftAnimatin()
        {
            switch (DefLeftSide.Frame)
            {
                case 1:
                    mBird.HitBox.X = mAttackPos.X + -21;
                    mBird.HitBox.Y = mAttackPos.Y + 47;
                    break;

                case 2:
                    mBird.HitBox.X = mAttackPos.X + -21;
                    mBird.HitBox.Y = mAttackPos.Y + 32;
                    break;

                case 3:
                    mBird.HitBox.X = mAttackPos.X + -20;
                    mBird.HitBox.Y = mAttackPos.Y + -2;
                    break;

                case 4:
                    mBird.HitBox.X = mAttackPos.X + -33;
                    mBird.HitBox.Y = mAttackPos.Y + -22;
                    break;

                case 5:
                    mBird.HitBox.X = mAttackPos.X + -56;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;

                case 6:
                    mBird.HitBox.X = mAttackPos.X + -56;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;


                case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: case 16: case 17: case 18:
                    mBird.HitBox.X = mAttackPos.X + -79;
                    mBird.HitBox.Y = mAttackPos.Y + -25;
                    break;

                case 19:
                    mBird.HitBox.X = mAttackPos.X + -57;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;

                case 20:
                    mBird.HitBox.X = mAttackPos.X + -57;
                    mBird.HitBox.Y = mAttackPos.Y + -29;
                    break;

                case 21:
                    mBird.HitBox.X = mAttackPos.X + -34;
                    mBird.HitBox.Y = mAttackPos.Y + -24;
                    break;

                case 22:
                    mBird.HitBox.X = mAttackPos.X + -22;
                    mBird.HitBox.Y = mAttackPos.Y + -2;
                    break;

                case 23:
                    mBird.HitBox.X = mAttackPos.X + -21;
                    mBird.HitBox.Y = mAttackPos.Y + 30;
                    break;

                case 24:
                    mBird.HitBox.X = mAttackPos.X + -20;
                    mBird.HitBox.Y = mAttackPos.Y + 49;
                    DefLeftSide = null;
                    break;

                default:
                    mBird.HitBox.X = -100000;
                    mBird.HitBox.Y = -100000;
                    break;
            }

        }


    }
}
