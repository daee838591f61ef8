/*
 * A goose enemy that loads its textures and stats, then adds its spawn, flying, attacking, dying
 * and dead states to the state machine SM. Its speed, damage and attack ranges come from the bird
 * settings for the current difficulty. Damage subtracts the bullet's damage from the goose's hit
 * points. A lethal hit also credits the shooter's kill counts, switches to the dying state for the
 * current facing, and plays blood, sounds and the money readout. Every hit, lethal or not, also
 * plays blood along the bullet's path and feathers.
 */
using System;
using Microsoft.Xna.Framework.Graphics ;
using Microsoft.Xna.Framework;
using GameEngine; 


namespace Bird_Assassin 
{
    class cBird_Goose : cBird 
    {
        #region "Initialization"
        public override void Initialize()
        {
            // This runs before the goose setup below, so the values assigned afterwards win over
            // any that the base sets on the same members.
            base.Initialize();
            //Load Animation
            mBirdGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Goose/Goose_Fly" );
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Goose/Goose_Dead");
            mBirdDyingGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Goose/Goose_Dying");
            mBirdAttackGraphic = cGameEngine.Content.Load<Texture2D>("Birds/Goose/Goose_Attack");
            // Both sheets use 200 by 200 pixel frames: 4 frames for flying and 3 for dying. Only
            // left-facing animations are built here.
            MoveLeft.AddAnimationSpriteSheet(mBirdGraphic, 4, 200, 200, true);
            DyingLeft.AddAnimationSpriteSheet(mBirdDyingGraphic, 3, 200, 200, false);
            //Declare Initial Attributes
            Speed = Global.Birds[(int)Global.Options.Difficulty].BirdGoose .Speed ;
            AttackRangeToCauseDamage = Global.Birds[(int)Global.Options.Difficulty].BirdGoose  .AttackRangeToCauseDamage ;
            DamageAmount = Global.Birds[(int)Global.Options.Difficulty].BirdGoose .Damage ;
            AttackRangeToStartAttack = Global.Birds[(int)Global.Options.Difficulty].BirdGoose .AttackRangeToStartAttack   ;
            // An offset of (100,100) is half a 200 by 200 frame. The dead offset sits 20 pixels
            // lower.
            CenterOffset = new Vector2(100, 100);
            CenterOffsetDead = new Vector2(100, 120);
            HitBox.Width = 150;
            HitBox.Height = 60;
            //Add States
            SM.Add(new cState_Goose_Spawn(this));
            SM.Add(new cState_Bird_Flying_Left (this));
            SM.Add(new cState_Bird_Flying_Right (this));
            SM.Add(new cState_Bird_Flying_Attack_Left (this));
            SM.Add(new cState_Bird_Flying_Attack_Left_End (this));
            SM.Add(new cState_Bird_Flying_Attack_Right (this));
            SM.Add(new cState_Bird_Flying_Attack_Right_End (this));
            SM.Add(new cState_Bird_Flying_Dying_Left (this));
            SM.Add(new cState_Bird_Flying_Dying_Right (this));
            SM.Add(new cState_BirdDead (this));
        }
        #endregion
        #region "Damage"
        public override void Damage (cBullet Bullet)
        { 
            // Hitpoints can drop below zero here and are clamped to 0 inside the lethal branch.
            Hitpoints -= Bullet.Damage;
            if (Hitpoints <= 0)
            {
                Bullet.Player.KillCount .Goose += 1;
                Bullet.Player.KillCount.TotalAll += 1; 
                Hitpoints = 0;
                // Only the flying and attacking states on each side map to a dying state. In any
                // other state the state machine is left as it is, but the kill counts and rewards
                // still apply.
                if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeft  || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeft || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingLeftEnd   )
                { SM.SetStateById((int)BIRD_STATES.FlyingDyingLeft); }
                else if (SM.CurrentState().StateId == (int)BIRD_STATES.FlyingRight || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRight || SM.CurrentState().StateId == (int)BIRD_STATES.AttackingRightEnd  )
                { SM.SetStateById((int)BIRD_STATES.FlyingDyingRight); }
                // This is a random offset of up to 20 pixels on each axis around the goose's
                // position.
                Vector2 BloodPos = new Vector2(cGameEngine.RandomNum(-20, 20), cGameEngine.RandomNum(-20, 20));
                
                // Dividing by 100 turns the integer into an angle of roughly 0 to pi radians; for
                // example, 157 gives 1.57.
                float BloodAngle = cGameEngine.RandomNum(0, 314) / 100f;
                Global.BloodAnimation.Start(Position + BloodPos, Vector2.Zero, BloodAngle, false);

                cGameEngine.AudioManager.PlayQuick("fx_Bird_Goose_Death");
                cGameEngine.AudioManager.PlayQuick ("player_Game_Phrases_KillsBird");
                Global.Hud.LastPickupMoney = Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Money;
                // Coins drop only when the current form is not the one named "BonusRound".
                if (cGameEngine.FormManager.CurrentForm.Name != "BonusRound" )
                   { Global.CoinManager.SpawnCoins (2, Position );}
            }
            // The hit spot is the bullet's position plus its ray direction scaled by Range. This
            // runs on every hit, not only lethal ones.
            TempBloodPos.X  = Bullet.Ray.Direction.X;
            TempBloodPos.Y  = Bullet.Ray.Direction.Y;
            Global.BloodAnimation.Start(Bullet.Position + TempBloodPos * Range , Vector2.Zero, Bullet.Angle, false); 
            Global.BirdManager.FeathersGoose(Position); 
        }
        #endregion
        #region "Update / Draw"

        public override void Update()
        {
            base.Update();
        }
        public override void  Draw()
        {
            base.Draw();
           
        }
        #endregion
    }
}
