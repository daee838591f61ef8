/*
 * Runs a truck enemy built on cBird. InitializeTruck loads one texture for both the live and dead
 * graphics, ties the truck's speed to the active player's and registers its five states. Update
 * first advances the state machine, so Position is current, then recentres the hit box on it. On
 * contact it hurts the player and pushes them clear of the truck. Draw lets the base bird draw
 * before the current state draws.
 */
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameEngine;

namespace Bird_Assassin
{
    class cBird_Truck : cBird
    {
        public cObstacle ObstacleToStopAt;

        public virtual void InitializeTruck(string CarTexture)
        {
            mBirdGraphic = cGameEngine.Content.Load<Texture2D>(CarTexture);
            mBirdDeadGraphic = cGameEngine.Content.Load<Texture2D>(CarTexture);

            // Tied to the player's speed, one unit slower.
            Speed = Global.ActivePlayer.Speed - 1;

            DamageAmount = 1f;

            CenterOffset = new Vector2(262, 200);
            CenterOffsetDead = new Vector2(140, 140);

            HitBox.Width = 800;
            HitBox.Height = 220;

            Hitpoints = Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Hitpoints;

            // The states are stored in the order added; the -1 state sits alongside the four truck
            // states.
            SM.Add(new cState(-1));
            SM.Add(new cState_Bird_Truck_Spawn(this));
            SM.Add(new cState_Bird_Truck_Drive_Right(this));
            SM.Add(new cState_Bird_Truck_Chase_Player(this));
            SM.Add(new cState_Bird_Truck_HitRock(this));
        }

        public override void Damage(cBullet Bullet)
        {
            base.Damage(Bullet);

            cGameEngine.AudioManager.PlayQuick("fx_Shot_Can");
        }

        public override void Update()
        {
            SM.Update();

            // Centres the box on Position: a Position.X of 1000 gives X 600 and Right 1400.
            HitBox.X = (int)Position.X - (HitBox.Width / 2);
            HitBox.Y = (int)Position.Y - (HitBox.Height / 2);

            if (Global.ActivePlayer.CollisionRect.Intersects(HitBox))
            {
                // Damage is dealt only while the player is in the Normal state.
                if (Global.ActivePlayer.mPlayer.CurrentState().StateId == (int)cPlayer.STATES_PLAYER.Normal)
                {
                    Global.ActivePlayer.Damage(this, DamageAmount);
                    // Puts the player's centre half a width past the box's right edge, so the two
                    // rectangles stop overlapping: with Right 1400 and a player 60 wide, the
                    // centre becomes 1430.
                    Global.ActivePlayer.PositionCenterX = HitBox.Right + (Global.ActivePlayer.CollisionRect.Width/2);
                }
            }
        }
        public override void Draw()
        {
            base.Draw();

            SM.Draw2D();
        }
    }
}
