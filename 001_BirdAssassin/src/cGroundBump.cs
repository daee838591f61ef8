/*
 * A pooled dirt-shockwave effect that can hurt the player. All bumps share one static sprite-sheet
 * animation, which allows up to MAX effects at once. Start reuses the static list of bump entries
 * in round-robin order, and each entry keeps the animation definition it launched. Update advances
 * the shared animation, then checks every entry. When an entry's frame is 15 and the active
 * player's center is within 50 units, the player takes damage set by difficulty. Initialize must
 * run before Start, Update or Draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices ;
using Microsoft.Xna.Framework.Graphics ;
using GameEngine ;
using Microsoft.Xna.Framework;

namespace Bird_Assassin
{
    class cGroundBump :cBaseUnit 
    {
        #region "Declarations"
        private static cAnimationSpriteSheet2D mAnimation = null;
        public const int MAX = 20;
        private static List<cGroundBump> mGroundBumps = new List<cGroundBump>();
        private static int mIndex = 0;
        private cAnimation2D.ANIMATION_DEF Def;
        #endregion
        #region "Initialization"
        public static void Initialize()
        {
            mAnimation = new cAnimationSpriteSheet2D();
            // The sheet has 37 frames of 200 by 200 pixels, and FrameDelay is 1.
            mAnimation.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Dirt_Shockwave"), 37, 200, 200, false);
            mAnimation.MaxSimultaniousAnimations  = MAX;
            mAnimation.FrameDelay = 1;
            mAnimation.Initialize();
            for (int i = 0; i < MAX; i++)
            {
                mGroundBumps.Add(new cGroundBump());
            }
            mIndex = 0; 
        }
        #endregion
        #region "Methods"
        public static  void Start(float XPos)
        { 
            // mIndex cycles through the list. After the last slot it wraps to 0, and the next
            // Start overwrites that slot's Def, so the entry then follows the newest shockwave.
            cGroundBump GroundBump = mGroundBumps[mIndex];
            // Y is fixed at 607, so every bump sits on the same line and only its X varies.
            mAnimation.Start(new Vector2(XPos,607), Vector2.Zero, false, out GroundBump.Def); 
            cGameEngine.AudioManager.PlayQuick("fx_DirtAttack"); 
            mIndex+=1;
            if (mIndex >= mGroundBumps.Count)
            {
                mIndex = 0;
            }

        }
        public static void StopAll()
        {
            mAnimation.StopAll();
        }
        #endregion
        #region "Update / Draw"
        public static void Update()
        {
            mAnimation.Update();
            for (int i = 0 ; i < mGroundBumps.Count; i++)
            {
                mGroundBumps[i].UpdateItem();
            }
        }
        public void UpdateItem()
        {
            
            // Def stays null until Start has filled this slot, so unused slots never deal damage.
            if (Def != null) 
            {
                // Damage is checked only while the frame equals exactly 15, not on earlier or
                // later frames.
                if (Def.Frame == 15)
                {
                    if (Vector2.Distance(Global.ActivePlayer.PositionCenter, Def.Position) < 50)
                    {
                        // The damage is 1 on Easy, 3 on Normal and 5 on Hard. Any other difficulty
                        // value deals none.
                        if (Global.Options.Difficulty == GameDifficulty.Easy)
                        {
                            Global.ActivePlayer.Damage(this, 1);
                        }
                        else if (Global.Options.Difficulty == GameDifficulty.Normal)
                        {
                            Global.ActivePlayer.Damage (this, 3);
                        }
                        if (Global.Options.Difficulty == GameDifficulty.Hard)
                        {
                            Global.ActivePlayer.Damage(this, 5);
                        }
                         
                    }
                }
            }
                
        }
        public static void Draw()
        {
            mAnimation.Draw();
        }
        #endregion
         
    }
}
