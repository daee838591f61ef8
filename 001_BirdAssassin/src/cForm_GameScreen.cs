/*
 * Runs the in-game screen on top of shared Global state. Activate clears leftover birds, starts
 * the round music, shows the HUD and swaps the cursor to a gun sight. Deactivate stops all three
 * round music cues and tears down birds and blood effects. Each frame, Update advances the player,
 * birds, effects and current round, rebuilds the round's money from the player's kill counts and
 * then checks the player against the round's obstacles. Global.ActivePlayer must exist before
 * Activate runs, and Global.CurrentRound must exist before Update or Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Bird_Assassin
{
    class cForm_GameScreen : GameEngine.cForm
    {
        public cForm_GameScreen(string Background, string Name)
            : base(Background, Name)
        {

        }

        public override void Initialize()
        {
            base.Initialize();

        }

        public override void Activate()
        {
            base.Activate();

            // Clears birds left over from an earlier visit, so the round starts with none on
            // screen.
            Global.BirdManager.DeallocateAll();

            GameEngine.cGameEngine.AudioManager.Play("Music_Texas");

            Global.ActivePlayer.HudShow = true;

            // The hotspot (32,32) is set for the gun-sight texture loaded on the next line.
            GameEngine.cMouse.CursorTextureHotSpot = new Vector2(32, 32);
            GameEngine.cMouse.CursorTexture = GameEngine.cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunSight");
        }

        public override void Deactivate()
        {
            base.Deactivate();

            // If the player is headed to a bonus round, the current round is left initialized; any
            // other exit deinitializes it.
            if (!Global.ActivePlayer.BonusRoundGoingTo)
            {
                Global.CurrentRound.Deinitialize();
            }

            // All three music cues are stopped whichever one is playing, and each is allowed to
            // end as authored instead of being cut off at once.
            GameEngine.cGameEngine.AudioManager.Stop("Music_Texas", AudioStopOptions.AsAuthored);
            GameEngine.cGameEngine.AudioManager.Stop("Music_TruckChase", AudioStopOptions.AsAuthored);
            GameEngine.cGameEngine.AudioManager.Stop("Boss_Music", AudioStopOptions.AsAuthored);
           
            Global.BirdManager.DeallocateAll();

            // Both blood animation sets are halted so that none of their effects carry over past
            // this screen.
            Global.BloodAnimation.StopAll();
            Global.BloodAnimationSmallPlayer.StopAll();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // The player, birds and effects update before the round itself; the birds receive the
            // round, and the effects receive its RoundSpeed.
            Global.ActivePlayer.Update();

            Global.BirdManager.Update(Global.CurrentRound);

            Global.BloodAnimation.Update(Global.CurrentRound.RoundSpeed);

            Global.MushroomPickUpEffect.Update(Global.CurrentRound.RoundSpeed);

            Global.CurrentRound.Update();

            if (Global.CurrentRound != null)
            {
                // Money is rebuilt from zero every frame as the sum of each kill count times its
                // value. It therefore always matches the current counts instead of growing each
                // frame. Bird values come from the Global.Birds entry for the current difficulty,
                // while mushrooms, coins and cans use fixed Global values. For example, 4 ducks at
                // a BirdDuck.Money of 10 add 40.
                Global.CurrentRound.Money = 0;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.ChickenSuicideBomber * Global.Birds[(int)Global.Options.Difficulty].BirdChickenSuicideBomber.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.PidgeonSuicideBomber * Global.Birds[(int)Global.Options.Difficulty].BirdPidgeonSuicideBomber.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Chicken * Global.Birds[(int)Global.Options.Difficulty].BirdChicken.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Pidgeon * Global.Birds[(int)Global.Options.Difficulty].BirdPidgeon.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Duck * Global.Birds[(int)Global.Options.Difficulty].BirdDuck.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Goose * Global.Birds[(int)Global.Options.Difficulty].BirdGoose.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Turkey * Global.Birds[(int)Global.Options.Difficulty].BirdTurkey.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Owl * Global.Birds[(int)Global.Options.Difficulty].BirdOwl.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Ostrich * Global.Birds[(int)Global.Options.Difficulty].BirdOstrich.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Mushroom1 * Global.MushRoom1Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Mushroom2 * Global.MushRoom2Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Mushroom3 * Global.MushRoom3Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Coin * Global.CoinMoney;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.ChickenBoss * Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.OstrichBoss * Global.Birds[(int)Global.Options.Difficulty].BirdOstrichBoss.Money;

                Global.CurrentRound.Money += Global.ActivePlayer.KillCount.Can * Global.CanMoney;
            }

            // Obstacle collisions are checked last, after the player and the round have both
            // updated this frame.
            Global.CurrentRound.ObstacleManager.CheckCollision(Global.ActivePlayer, Global.ActivePlayer.CollisionRect);

        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            Global.CurrentRound.Draw();

            Global.BulletManager.Draw();

            Global.ActivePlayer.Draw();

            Global.BirdManager.Draw();

            // The round's grass is drawn after the player and birds, so with draws painted in call
            // order it lands on top of them.
            Global.CurrentRound.DrawGrass();

            Global.BloodAnimation.Draw();

            Global.MushroomPickUpEffect.Draw();

            Global.Hud.Draw();

            // The boss health bar is drawn only while a boss exists, after the HUD.
            if (Global.Boss != null)
            {
                Global.Boss.DrawHealthBar();
            }
        }
        
    }
}
