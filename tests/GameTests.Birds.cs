/*
 * Drives play scenarios through the game's static globals. StartRoundWithControl opens a round and
 * waits out the player's intro. Each test then sets Global.ActivePlayer, the bird manager or a
 * round obstacle directly, and advances the engine through mGame, either one frame at a time or
 * until a condition holds within a frame limit. State the game keeps private, such as the active
 * bullet list, the last HUD pickup or an animation definition inside a bird state, is read or
 * written by reflection, so renaming those fields breaks these tests. Because the globals outlive
 * a test, several tests put back the shop items, the gun or the boss reference when they finish.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Bird_Assassin;
using GameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    /// <summary>Play, part 2: weapons, pickups, birds, bonus rounds, bosses, the truck chase, traps.</summary>
    public partial class GameTests
    {
        /// <summary>
        /// Reads the private static list mBulletsActive of cBulletManager; GetValue gets null as
        /// its target because the field is static. If the field is renamed, GetField returns null
        /// and the getter throws NullReferenceException.
        /// </summary>
        private static List<cBullet> BulletsInFlight
        {
            get { return (List<cBullet>)typeof(cBulletManager).GetField("mBulletsActive", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        /// <summary>
        /// Money of the last pickup as the HUD holds it, read from the private instance field
        /// mLastPickupMoney of Global.Hud. It holds only the latest pickup and not a sum, as the
        /// coin and mushroom test checks.
        /// </summary>
        private static int HudPickup
        {
            get { return (int)typeof(cHud).GetField("mLastPickupMoney", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Global.Hud); }
        }

        /// <summary>
        /// A bullet credited to the active player with the given damage, handed straight to Damage
        /// without flying. Passing a bird's Hitpoints, or 1000, kills the bird in one hit.
        /// </summary>
        private static cBullet Shot(float Damage)
        {
            return new cBullet { Player = Global.ActivePlayer, Damage = Damage };
        }

        /// <summary>
        /// Clears any boss left by an earlier test and sets the highest completed round to 9 before
        /// StartRound. It then runs up to 300 frames until the player's entrance animation ends,
        /// failing the test otherwise, so the caller starts with the player under control.
        /// </summary>
        private void StartRoundWithControl(int Round)
        {
            Global.Boss = null;
            Global.ActivePlayer.RoundHigestCompleted = 9;
            mGame.StartRound(Round);
            Assert.True(mGame.RunUntil(() => !Global.ActivePlayer.Animating, 300));
        }

        /// <summary>
        /// Shoots the given gun once and returns how many bullets are in flight afterward. Because
        /// the bullet list is emptied first, that count is the pellets of one shot. ReadyToFire is
        /// forced true so the previous gun's firing-rate wait cannot block the shot; SetStateById
        /// returns the new weapon state, which is cast so Shoot can be called.
        /// </summary>
        private int Fire(cState_Weapon.WEAPON_TYPES Gun)
        {
            Global.BulletManager.DeallocateAll();
            Global.ActivePlayer.ReadyToFire = true;
            ((cState_Weapon)Global.ActivePlayer.mSMWeapons.SetStateById((int)Gun)).Shoot();
            return BulletsInFlight.Count;
        }

        /// <summary>
        /// Each row gives the pellets one shot makes, the damage of each pellet and the firing rate
        /// in milliseconds. No frame runs between the two shots of a row, so the player is not
        /// ready again and the second Shoot must leave the pellet count unchanged.
        /// </summary>
        [Fact]
        public void EachGunFiresAtItsOwnRateWithItsOwnDamage()
        {
            StartRoundWithControl(1);
            // No shop items are owned, because a speed loader shortens FiringRate and would change
            // the expected rates.
            Global.ActivePlayer.MP = new cPlayer.MARKET_PLACE_ITEMS();
            var Guns = new (cState_Weapon.WEAPON_TYPES Gun, int Pellets, float Damage, int Rate)[] {
                (cState_Weapon.WEAPON_TYPES.RifleLight, 1, 1, 500), (cState_Weapon.WEAPON_TYPES.RifleHeavy, 1, 2, 350),
                (cState_Weapon.WEAPON_TYPES.RifleAssault, 1, 2, 200), (cState_Weapon.WEAPON_TYPES.Shotgun, 3, 1, 500),
                (cState_Weapon.WEAPON_TYPES.ShotgunHeavy, 5, 1, 500), (cState_Weapon.WEAPON_TYPES.ShotgunAuto, 7, 1, 400),
                (cState_Weapon.WEAPON_TYPES.MiniGun, 1, 2, 100) };

            foreach (var G in Guns)
            {
                Assert.Equal(G.Pellets, Fire(G.Gun));
                Assert.All(BulletsInFlight, B => Assert.Equal(G.Damage, B.Damage));
                Assert.Equal(G.Rate, Global.ActivePlayer.FiringRate.TotalMilliseconds);
                ((cState_Weapon)Global.ActivePlayer.mSMWeapons.CurrentState()).Shoot();
                Assert.Equal(G.Pellets, BulletsInFlight.Count);     // not ready again yet
            }
            // Puts the light rifle back so later tests do not start with the last gun in the
            // table.
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleLight);
        }

        [Fact]
        public void TabSwitchesAmongTheOwnedGunsOnly()
        {
            StartRoundWithControl(1);
            // Only the light rifle, the shotgun and the minigun are owned. Starting from the rifle
            // at GunIndex 0, three Tab presses must go to the shotgun, then the minigun, then wrap
            // back to the rifle, skipping every gun that is not owned.
            Global.ActivePlayer.MP = new cPlayer.MARKET_PLACE_ITEMS { GunRifleLight = true, GunShotgunLight = true, GunMiniGun = true };
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleLight);
            Global.ActivePlayer.GunIndex = 0;

            var Seen = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                mGame.PressKey(Keys.Tab);
                Seen.Add(Global.ActivePlayer.mSMWeapons.CurrentState().StateId);
            }
            Assert.Equal(new[] { (int)cState_Weapon.WEAPON_TYPES.Shotgun, (int)cState_Weapon.WEAPON_TYPES.MiniGun, (int)cState_Weapon.WEAPON_TYPES.RifleLight }, Seen);
        }

        [Fact]
        public void ShopItemsShortenTheRatePierceBirdsRaiseHealthAndSlowTheBirds()
        {
            StartRoundWithControl(1);
            // A speed loader cuts the light rifle's 500 ms to 400. With the ultra loader also
            // owned the rate is 320, which is 400 × 0.8.
            Global.ActivePlayer.MP = new cPlayer.MARKET_PLACE_ITEMS { SpeedLoader = true };
            Fire(cState_Weapon.WEAPON_TYPES.RifleLight);
            Assert.Equal(400, Global.ActivePlayer.FiringRate.TotalMilliseconds);
            Global.ActivePlayer.MP.SpeedLoaderUltra = true;
            Fire(cState_Weapon.WEAPON_TYPES.RifleLight);
            Assert.Equal(320, Global.ActivePlayer.FiringRate.TotalMilliseconds);

            // Armor-piercing rounds let one bullet reach a second bird: MaxBodiesToHit is 2.
            Global.ActivePlayer.MP.ArmorPiercingRounds = true;
            Fire(cState_Weapon.WEAPON_TYPES.RifleLight);
            Assert.Equal(2, BulletsInFlight[0].MaxBodiesToHit);

            // With both vests owned, the player has 120 hit points after Reset.
            Global.ActivePlayer.MP.KevlarVestLight = true;
            Global.ActivePlayer.MP.KevlarVestHeavy = true;
            Global.ActivePlayer.Reset();
            Assert.Equal(120, Global.ActivePlayer.HitPoints);

            // Measures how far a duck flies in one frame, first without and then with the sonic
            // emitter. Each duck runs up to 10 frames toward FlyingLeft, which is not asserted.
            // Its Speed is then set to 5 so the step has a known base: 5 pixels without the
            // emitter and 4 with it.
            float[] Step = new float[2];
            for (int Sonic = 0; Sonic < 2; Sonic++)
            {
                Global.ActivePlayer.MP.SonicEmiter = Sonic == 1;
                Global.BirdManager.DeallocateAll();
                cBird Duck = Global.BirdManager.AllocateDuck();
                mGame.RunUntil(() => Duck.SM.CurrentState().StateId == (int)BIRD_STATES.FlyingLeft, 10);
                Duck.Speed = 5;
                float X = Duck.Position.X;
                mGame.Game.RunOneFrame();
                Step[Sonic] = X - Duck.Position.X;
            }
            Assert.Equal(5, Step[0], 3);
            Assert.Equal(4, Step[1], 3);
            // Empties the shop items so the emitter and the vests do not carry into other tests.
            Global.ActivePlayer.MP = new cPlayer.MARKET_PLACE_ITEMS();
        }

        [Fact]
        public void TheHealthJugAddsFiftyHealthAndIsUsedUp()
        {
            StartRoundWithControl(1);
            Global.ActivePlayer.MP.HealthJug = true;
            // The shop entry at index 7 is marked bought along with the player flag; using the jug
            // must clear both.
            GunMart.mItems[7].Purchased = true;
            Global.ActivePlayer.HitPoints = 30;

            // Left Control uses the jug: 30 + 50 = 80 hit points.
            mGame.PressKey(Keys.LeftControl);

            Assert.Equal(80, Global.ActivePlayer.HitPoints);
            Assert.False(Global.ActivePlayer.MP.HealthJug);
            Assert.False(GunMart.mItems[7].Purchased);
        }

        [Fact]
        public void TouchingACoinOrAMushroomAddsItsValueToTheRoundMoneyAndShowsIt()
        {
            StartRoundWithControl(1);
            Global.ActivePlayer.KillCount = new cPlayer.KILL_COUNT();
            // The round's first coin is touched by calling ProcessCollision directly. One frame
            // then runs before the round money and the HUD are checked.
            GameFixture.Obstacles().Find(O => O is cObstacle_Coin).ProcessCollision(Global.ActivePlayer);
            mGame.Game.RunOneFrame();
            Assert.Equal(Global.CoinMoney, Global.CurrentRound.Money);
            Assert.Equal(Global.CoinMoney, HudPickup);

            // For the mushroom touched after the coin, the round money adds both values, while the
            // HUD shows only the mushroom's.
            GameFixture.Obstacles().Find(O => O is cObstacle_Mushroom1).ProcessCollision(Global.ActivePlayer);
            mGame.Game.RunOneFrame();
            Assert.Equal(Global.CoinMoney + Global.MushRoom1Money, Global.CurrentRound.Money);
            Assert.Equal(Global.MushRoom1Money, HudPickup);

            // A coin that a shot duck drops is gone once the round starts again.
            Func<int> CoinsShown = () => GameFixture.Obstacles().FindAll(O => O is cObstacle_Coin && O.Visible).Count;
            // The count is taken after a first Reset, so it is what a fresh round shows. A duck
            // shot with exactly its Hitpoints adds one visible coin, and the next Reset must take
            // it away.
            Global.CurrentRound.Reset();
            int Coins = CoinsShown();
            cBird Duck = Global.BirdManager.AllocateDuck();
            Duck.Damage(Shot(Duck.Hitpoints));
            Assert.Equal(Coins + 1, CoinsShown());
            Global.CurrentRound.Reset();
            Assert.Equal(Coins, CoinsShown());
        }

        [Fact]
        public void EveryBirdSpawnsMovesAndDiesWhenShotCountingForTheStatistics()
        {
            StartRoundWithControl(7);
            // Each row pairs a spawn call with the kill counter it should raise; the gold goose
            // counts as a Goose.
            var Birds = new (Func<cBird> Spawn, Func<cPlayer.KILL_COUNT, int> Count)[] {
                (() => Global.BirdManager.AllocateChicken(), K => K.Chicken),
                (() => Global.BirdManager.AllocateChickenSuicideBomber(), K => K.ChickenSuicideBomber),
                (() => Global.BirdManager.AllocatePidgeon(), K => K.Pidgeon),
                (() => Global.BirdManager.AllocatePidgeonSuicideBomber(), K => K.PidgeonSuicideBomber),
                (() => Global.BirdManager.AllocateDuck(), K => K.Duck),
                (() => Global.BirdManager.AllocateGoose(), K => K.Goose),
                (() => Global.BirdManager.AllocateGooseGold(), K => K.Goose),
                (() => Global.BirdManager.AllocateTurkey(), K => K.Turkey),
                (() => Global.BirdManager.AllocateOwl(), K => K.Owl),
                (() => Global.BirdManager.AllocateOstrich(), K => K.Ostrich),
                (() => Global.BirdManager.AllocateCan(), K => K.Can) };

            foreach (var B in Birds)
            {
                Global.BirdManager.DeallocateAll();
                cBird Bird = B.Spawn();
                // Runs 30 frames unconditionally, because the predicate is always false, so the
                // bird is past its spawn before its position is taken.
                mGame.RunUntil(() => false, 30);
                float X = Bird.Position.X, Y = Bird.Position.Y;
                // The can stays put until shot, so its only movement check comes after the shot:
                // its Y must change within 60 frames. Every other bird must move within 200 frames
                // before it is shot.
                bool StandsUntilShot = Bird is cBird_Can;
                if (!StandsUntilShot)
                    Assert.True(mGame.RunUntil(() => X != Bird.Position.X || Y != Bird.Position.Y, 200), Bird.GetType().Name + " did not move");

                int Kills = B.Count(Global.ActivePlayer.KillCount);
                Bird.Damage(Shot(1000));
                if (StandsUntilShot)
                    Assert.True(mGame.RunUntil(() => Y != Bird.Position.Y, 60), "the can did not fall");
                // Damage counts the kill at once, before any frame runs. The bird then has 600
                // frames to leave the manager or reach Dead.
                Assert.Equal(Kills + 1, B.Count(Global.ActivePlayer.KillCount));
                Assert.True(mGame.RunUntil(() => !Bird.InUse || Bird.SM.CurrentState().StateId == (int)BIRD_STATES.Dead, 600), Bird.GetType().Name + " did not die");
            }
        }

        [Fact]
        public void BirdsThatReachThePlayerHurtIt()
        {
            // Round 7. Each attacker starts with the player at full health and must bring it below
            // the maximum within 900 frames. After one frame each bird is moved 150 pixels right
            // of the player's center. The bomb is the exception: it is spawned 200 pixels above
            // the player with zero velocity and left where it is.
            StartRoundWithControl(7);
            var Attackers = new Func<cBird>[] {
                () => Global.BirdManager.AllocateChicken(),
                () => Global.BirdManager.AllocateChickenSuicideBomber(),
                () => Global.BirdManager.AllocateTurkey(),
                () => Global.BirdManager.AllocateBomb(Global.ActivePlayer.PositionCenter - new Microsoft.Xna.Framework.Vector2(0, 200), Microsoft.Xna.Framework.Vector2.Zero) };

            foreach (Func<cBird> Spawn in Attackers)
            {
                Global.BirdManager.DeallocateAll();
                Global.ActivePlayer.HitPoints = Global.PlayerHitPointsMax;
                cBird Bird = Spawn();
                mGame.Game.RunOneFrame();
                if (!(Bird is cBird_Bomb))
                    Bird.Position.X = Global.ActivePlayer.PositionCenterX + 150;
                Assert.True(mGame.RunUntil(() => Global.ActivePlayer.HitPoints < Global.PlayerHitPointsMax, 900), Bird.GetType().Name + " did no harm");
            }

            // The explosion stays 100 pixels above the bomb that set it off.
            cBird Bomb = GameFixture.ActiveBirds().Find(B => B is cBird_Bomb);
            // The bomb is the last attacker and is still active, its current state taken as
            // cState_Bomb_Explode. That state's private animation definition mDef gives the blast
            // position.
            var Blast = (cAnimation2D.ANIMATION_DEF)typeof(cState_Bomb_Explode).GetField("mDef", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Bomb.SM.CurrentState());
            Assert.Equal(Bomb.Position.Y - 100, Blast.Position.Y);

            // A chicken walking left that the player has passed attacks to its right.
            Global.BirdManager.DeallocateAll();
            // A chicken in WalkingLeft placed 20 pixels left of the player's center has the player
            // behind it. One Update of that state must turn it to AttackingRight.
            cBird Chicken = Global.BirdManager.AllocateChicken();
            mGame.Game.RunOneFrame();
            Chicken.SM.SetStateById((int)BIRD_STATES.WalkingLeft);
            Chicken.Position = Global.ActivePlayer.PositionCenter - new Microsoft.Xna.Framework.Vector2(20, 0);
            Chicken.SM.CurrentState().Update();
            Assert.Equal((int)BIRD_STATES.AttackingRight, Chicken.SM.CurrentState().StateId);
        }

        [Fact]
        public void AKillTakesTheDyingStateOfTheWayTheBirdFaces()
        {
            StartRoundWithControl(7);
            // Each row forces a facing state, then kills the bird with 1000 damage. Left-facing
            // states, including the ostrich boss with its head in the sand, must lead to DyingLeft
            // or FlyingDyingLeft, and right-facing ones to the right versions.
            var Cases = new (Func<cBird> Spawn, BIRD_STATES Facing, BIRD_STATES Dying)[] {
                (() => Global.BirdManager.AllocateOstrich(), BIRD_STATES.WalkingLeft, BIRD_STATES.DyingLeft),
                (() => Global.BirdManager.AllocateOstrich(), BIRD_STATES.WalkingRight, BIRD_STATES.DyingRight),
                (() => Global.BirdManager.AllocateTurkey(), BIRD_STATES.ChargingLeft, BIRD_STATES.DyingLeft),
                (() => Global.BirdManager.AllocateTurkey(), BIRD_STATES.WalkingRight, BIRD_STATES.DyingRight),
                (() => Global.BirdManager.AllocateOstrichBoss(BIRD_STATES.Spawn), BIRD_STATES.OstrichBossHeadInSand, BIRD_STATES.DyingLeft),
                (() => Global.BirdManager.AllocateOstrichBoss(BIRD_STATES.Spawn), BIRD_STATES.AttackingRight, BIRD_STATES.DyingRight),
                (() => Global.BirdManager.AllocateDuck(), BIRD_STATES.FlyingLeft, BIRD_STATES.FlyingDyingLeft),
                (() => Global.BirdManager.AllocateDuck(), BIRD_STATES.FlyingRight, BIRD_STATES.FlyingDyingRight) };

            foreach (var C in Cases)
            {
                Global.BirdManager.DeallocateAll();
                cBird Bird = C.Spawn();
                mGame.Game.RunOneFrame();
                Bird.SM.SetStateById((int)C.Facing);
                Bird.Damage(Shot(1000));
                Assert.Equal((int)C.Dying, Bird.SM.CurrentState().StateId);
                // The dying state's private Def field holds the animation definition whose Effect
                // is checked.
                if (C.Dying == BIRD_STATES.DyingRight)        // drawn mirrored left to right
                    Assert.Equal(SpriteEffects.FlipHorizontally, ((cAnimation2D.ANIMATION_DEF)Bird.SM.CurrentState().GetType().GetField("Def", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Bird.SM.CurrentState())).Effect);
                // The dying animation must end in Dead, or free the bird, within 600 frames before
                // the next row reuses the manager.
                Assert.True(mGame.RunUntil(() => Bird.SM.CurrentState().StateId == (int)BIRD_STATES.Dead || !Bird.InUse, 600));
            }
        }

        [Fact]
        public void TouchingTheMinigunTheCoinOrTheCanOpensItsBonusRound()
        {
            // Rounds 1, 2 and 3 each hold a pickup whose type name ends with _BonusRound. Touching
            // it must switch to the BonusRound form within 60 frames, and Global.BonusRound must
            // then be that round's bonus type.
            var Pickups = new (int Round, Type Bonus)[] { (1, typeof(cRoundBonus_Minigun)), (2, typeof(cRoundBonus_Coins1)), (3, typeof(cRoundBonus_CanShooting)) };
            foreach (var P in Pickups)
            {
                StartRoundWithControl(P.Round);
                GameFixture.Obstacles().Find(O => O.GetType().Name.EndsWith("_BonusRound")).ProcessCollision(Global.ActivePlayer);

                Assert.True(mGame.RunUntil(() => mGame.FormName == "BonusRound", 60));
                Assert.IsType(P.Bonus, Global.BonusRound);
            }
        }

        [Fact]
        public void TheBonusRoundShowsItsIntroThenTenSecondsOfPlayThenGoesBackToTheRound()
        {
            StartRoundWithControl(1);
            // The heavy rifle is chosen first so the test can check that the bonus round hands
            // back the gun the player had.
            Global.ActivePlayer.mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleHeavy);
            GameFixture.Obstacles().Find(O => O is cObstacle_MiniGun_BonusRound).ProcessCollision(Global.ActivePlayer);
            Assert.True(mGame.RunUntil(() => mGame.FormName == "BonusRound", 60));
            // Times are read from the engine's unpaused clock at the form switch, when the intro
            // ends and when play ends. The player's Animating flag marks the phases: true during
            // the intro, false during play, and true again once time is up.
            TimeSpan Start = cGameEngine.CurrentGameTimeUnPaused;
            Assert.False(Global.ActivePlayer.GunChangeEnabled);

            Assert.True(mGame.RunUntil(() => !Global.ActivePlayer.Animating, 600));        // the intro
            TimeSpan Play = cGameEngine.CurrentGameTimeUnPaused;
            Assert.True(mGame.RunUntil(() => Global.ActivePlayer.Animating, 1200));        // time is up
            TimeSpan Up = cGameEngine.CurrentGameTimeUnPaused;
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Game", 600));

            // The intro must take 3.5 to 4.5 s and play 10 s within 0.1 s. From time up until the
            // Game form returns must take 3 to 4 s.
            Assert.InRange((Play - Start).TotalSeconds, 3.5, 4.5);
            Assert.InRange((Up - Play).TotalSeconds, 9.9, 10.1);
            Assert.InRange((cGameEngine.CurrentGameTimeUnPaused - Up).TotalSeconds, 3, 4);
            // Back in round 1, gun changes must be allowed again and the heavy rifle still
            // selected.
            Assert.Equal(1, Global.CurrentRound.RoundNumber);
            Assert.True(Global.ActivePlayer.GunChangeEnabled);
            Assert.Equal((int)cState_Weapon.WEAPON_TYPES.RifleHeavy, Global.ActivePlayer.mSMWeapons.CurrentState().StateId);
        }

        /// <summary>
        /// Touches the last spawn sign in the round for the given bird type and returns
        /// Global.Boss, which that spawn is expected to set. If no such sign exists, FindLast gives
        /// null and the ProcessCollision call throws.
        /// </summary>
        private cBird_Boss SpawnBoss(BIRD_TYPE Type)
        {
            ((cObstacle_SpawnBird)GameFixture.Obstacles().FindLast(O => O is cObstacle_SpawnBird S && S.BirdType == Type)).ProcessCollision(Global.ActivePlayer);
            return Global.Boss;
        }

        [Fact]
        public void TheChickenBossStopsTheScrollingGoesThroughItsStatesAndDiesWhenItsHealthRunsOut()
        {
            StartRoundWithControl(3);
            cBird_Boss Boss = SpawnBoss(BIRD_TYPE.Boss);
            Assert.IsType<cBird_Chicken_Boss>(Boss);

            var States = new HashSet<int>();
            // Runs the boss entrance for at most 3000 frames while the player is animating. Each
            // frame the player is pinned at x 600 and kept at full health, so it neither dies nor
            // moves away. The round must not scroll while the boss is present, and the states seen
            // must include the entrance walk, both walks and idle.
            for (int i = 0; i < 3000 && Global.ActivePlayer.Animating; i++)   // the entrance, until the boss idles
            {
                Global.ActivePlayer.PositionCenterX = 600;            // past the scroll line
                Global.ActivePlayer.HitPoints = Global.PlayerHitPointsMax;
                mGame.Game.RunOneFrame();
                States.Add(Boss.SM.CurrentState().StateId);
                Assert.Equal(0, Global.CurrentRound.RoundSpeed.X);
            }
            Assert.Subset(States, new HashSet<int> { (int)BIRD_STATES.BossWalkingLeftEnter, (int)BIRD_STATES.BossWalkingLeft, (int)BIRD_STATES.BossWalkingRight, (int)BIRD_STATES.BossIdle });

            // The peck's three ground bumps land 275, 375 and 475 pixels left of the boss.
            cState Peck = Boss.SM.SetStateById((int)BIRD_STATES.BossPeckAttack);
            // Records the boss position before the attack. The peck state then runs until the
            // machine leaves it, within 100 frames, with the player kept at full health. Afterward
            // mXPos holds the last bump, 475 pixels left of that position within 2 decimals.
            float X = Boss.Position.X;
            Assert.True(mGame.RunUntil(() => { Global.ActivePlayer.HitPoints = Global.PlayerHitPointsMax; return Boss.SM.CurrentState() != Peck; }, 100));
            Assert.Equal(X - 475, (float)typeof(cState_Chicken_Boss_Peck_Attack).GetField("mXPos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Peck), 2);

            // Damage equal to the boss's Hitpoints kills it at once and counts one chicken boss
            // kill. Once Global.Boss is cleared, within 300 frames, one frame with the player at x
            // 600 must make the round scroll again, with a negative X speed.
            Boss.Damage(Shot(Boss.Hitpoints));
            Assert.Equal(1, Global.ActivePlayer.KillCount.ChickenBoss);
            Assert.True(mGame.RunUntil(() => Global.Boss == null, 300));
            Global.ActivePlayer.PositionCenterX = 600;
            mGame.Game.RunOneFrame();
            Assert.True(Global.CurrentRound.RoundSpeed.X < 0);
        }

        [Fact]
        public void TheOstrichBossGoesThroughItsStatesAndDiesWhenItsHealthRunsOut()
        {
            // Round 9. The loop runs at most 3000 frames and continues while the entrance plays or
            // fewer than four distinct boss states have been seen. The assert message lists the
            // states seen.
            StartRoundWithControl(9);
            cBird_Boss Boss = SpawnBoss(BIRD_TYPE.BossOstrich);
            Assert.IsType<cBird_Ostrich_Boss>(Boss);

            var States = new HashSet<int>();
            for (int i = 0; i < 3000 && (Global.ActivePlayer.Animating || States.Count < 4); i++)
            {
                Global.ActivePlayer.HitPoints = Global.PlayerHitPointsMax;
                mGame.Game.RunOneFrame();
                States.Add(Boss.SM.CurrentState().StateId);
            }
            Assert.True(States.Count >= 4, string.Join(",", States));
            Assert.False(Global.ActivePlayer.Animating);                 // the entrance has ended

            // Three groupings of three shots: each grouping waits 120 updates, then 10 between shots.
            Boss.SM.SetStateById((int)BIRD_STATES.OstrichBossShootGun);
            // Counts frames while the boss stays in its shooting state, capped at 1000. The count
            // must be 3 × (120 + 2 × 10) = 420, after which the boss puts the gun back.
            int Updates = 0;
            while (Boss.SM.CurrentState().StateId == (int)BIRD_STATES.OstrichBossShootGun && Updates < 1000)
            {
                Global.ActivePlayer.HitPoints = Global.PlayerHitPointsMax;
                mGame.Game.RunOneFrame();
                Updates++;
            }
            Assert.Equal(3 * (120 + 2 * 10), Updates);
            Assert.Equal((int)BIRD_STATES.OstrichBossPutbackGun, Boss.SM.CurrentState().StateId);

            // The right attack's head box is the left one's mirror image about the boss.
            Boss.SM.SetStateById((int)BIRD_STATES.AttackingLeft).Update();
            float LeftX = Boss.HitBox.X, LeftY = Boss.HitBox.Y;
            Boss.SM.SetStateById((int)BIRD_STATES.AttackingRight).Update();
            Assert.Equal(Boss.Position.X - LeftX, Boss.HitBox.X + Boss.HitBox.Width - Boss.Position.X, 2);
            Assert.Equal(LeftY, Boss.HitBox.Y);

            // Out of the sand, a charge runs toward the player's side of the boss.
            Global.ActivePlayer.PositionCenterX = Boss.Position.X - 300;
            int Charge = -1;
            BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
            for (int i = 0; i < 100 && Charge < 0; i++)
            {
                cState Sand = Boss.SM.SetStateById((int)BIRD_STATES.OstrichBossHeadInSand);
                typeof(cState_Ostrich_Boss_AttackHeadInSand).GetField("mNumberOfAttacksMax", Field).SetValue(Sand, 0);
                typeof(cState_Ostrich_Boss_AttackHeadInSand).GetField("mDelay", Field).SetValue(Sand, 129);
                Sand.Update();
                int Next = Boss.SM.CurrentState().StateId;
                if (Next == (int)BIRD_STATES.ChargingLeft || Next == (int)BIRD_STATES.ChargingRight)
                    Charge = Next;
            }
            Assert.Equal((int)BIRD_STATES.ChargingLeft, Charge);

            // Killed while standing left, the boss must die left and be cleared within 600 frames.
            Boss.SM.SetStateById((int)BIRD_STATES.StandingLeft);
            Boss.Damage(Shot(Boss.Hitpoints));
            Assert.Equal((int)BIRD_STATES.DyingLeft, Boss.SM.CurrentState().StateId);
            Assert.True(mGame.RunUntil(() => Global.Boss == null, 600));
        }

        [Fact]
        public void ChickenBossHealthGrowsInTheLaterRoundsAndTheOstrichBossHeadHitsWithTheDifficulty()
        {
            // No round is started here. Rounds 3, 6 and 9 are each made current from the map
            // form's list, and a chicken boss allocated there must have the difficulty's base hit
            // points times 1, 1.5 or 2. With a base of 100 that gives 100, 150 and 200.
            cForm_Map Map = (cForm_Map)cGameEngine.FormManager.FindFormByName("Map");
            float Base = Global.Birds[(int)Global.Options.Difficulty].BirdChickenBoss.Hitpoints;
            var Rounds = new (int Round, float Factor)[] { (3, 1f), (6, 1.5f), (9, 2f) };
            foreach (var R in Rounds)
            {
                Global.CurrentRound = Map.Rounds[R.Round];
                cBird_Chicken_Boss Boss = Global.BirdManager.AllocateBoss();
                Assert.Equal(Base * R.Factor, Boss.HitpointsMax);
                Global.BirdManager.DeallocateAll();
            }

            cBird_Ostrich_Boss Ostrich = Global.BirdManager.AllocateOstrichBoss(BIRD_STATES.Spawn);
            // The ostrich boss's head damage is half of one more than the difficulty index: index
            // 0 gives 0.5 and index 2 gives 1.5. The bird manager and Global.Boss are cleared
            // afterward so no boss carries into other tests.
            Assert.Equal(((int)Global.Options.Difficulty + 1) * 0.5f, Ostrich.DamageFromHead);
            Global.BirdManager.DeallocateAll();
            Global.Boss = null;
        }

        [Fact]
        public void TheTruckChasesThePlayerAndCrashesOnTheRockTheRunnerJumps()
        {
            StartRoundWithControl(2);
            cObstacle Sign = GameFixture.Obstacles().Find(O => O is cObstacle_SpawnBird S && S.BirdType == BIRD_TYPE.Truck1);
            // Sets the round's scroll position from the Truck1 spawn sign's X, offset by 300, so
            // the run starts near the sign rather than at the round's beginning.
            Global.CurrentRound.PositionInRound.X = -(Sign.Position.X - 300);
            var States = new List<int>();
            // D is held for the whole run and released in finally, so a failing assert cannot
            // leave it held for other tests.
            GameFixture.KeysDown.Add(Keys.D);
            try
            {
                // Runs up to 3000 frames while the Game form is shown. Space is held for a single
                // frame whenever the rock's left edge is more than 0 and under 30 pixels ahead of
                // the player's right edge. With no rock, the gap counts as 1000, so no jump
                // happens.
                for (int i = 0; i < 3000 && mGame.FormName == "Game"; i++)
                {
                    cObstacle Rock = GameFixture.Obstacles().Find(O => O is cObstacle_Rock);
                    float Gap = Rock == null ? 1000 : Rock.CollisionRect.X - Global.ActivePlayer.CollisionRect.Right;
                    bool Jump = Gap > 0 && Gap < 30;
                    if (Jump)
                        GameFixture.KeysDown.Add(Keys.Space);
                    mGame.Game.RunOneFrame();
                    GameFixture.KeysDown.Remove(Keys.Space);
                    // Hit points are kept at 50 or more so the player cannot die during the run.
                    // The truck's state is recorded only when it changes, so the list has no
                    // consecutive repeats.
                    Global.ActivePlayer.HitPoints = Math.Max(Global.ActivePlayer.HitPoints, 50);
                    cBird Truck = GameFixture.ActiveBirds().Find(B => B is cBird_Truck);
                    if (Truck != null && (States.Count == 0 || States[States.Count - 1] != Truck.SM.CurrentState().StateId))
                        States.Add(Truck.SM.CurrentState().StateId);
                }
            }
            finally
            {
                GameFixture.KeysDown.Remove(Keys.D);
            }

            // The truck must spawn, drive right, chase, then hit the rock, and the round must end
            // on the Stats form within 60 frames.
            Assert.Equal(new[] { (int)BIRD_STATES.Spawn, (int)BIRD_STATES.WalkingRight, (int)BIRD_STATES.ChasePlayer, (int)BIRD_STATES.HitRock }, States);
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Stats", 60));
        }

        [Fact]
        public void ATruckThatCatchesThePlayerKillsIt()
        {
            StartRoundWithControl(2);
            // The truck gets the first rock as the obstacle to stop at, and must reach its chase
            // within 600 frames.
            cBird_Truck Truck = Global.BirdManager.AllocateTruck1(GameFixture.Obstacles().Find(O => O is cObstacle_Rock));
            Assert.True(mGame.RunUntil(() => Truck.SM.CurrentState().StateId == (int)BIRD_STATES.ChasePlayer, 600));
            Truck.ObstacleToStopAt.CollisionRect.X = (int)Global.ActivePlayer.PositionCenterX;    // the rock right at the player

            // The player must lose all hit points, and the Dead form must appear, each within 600
            // frames.
            Assert.True(mGame.RunUntil(() => Global.ActivePlayer.HitPoints <= 0, 600));
            Assert.True(mGame.RunUntil(() => mGame.FormName == "Dead", 600));
        }

        [Fact]
        public void ATrapHurtsThePlayerOnceAndABushEachTimeItIsWalkedInto()
        {
            // Round 0. Level is the difficulty index plus one; at index 1, a trap hit costs 10 × 2
            // = 20 and a bush hit 7 × 2 = 14. Touching the trap twice costs only one hit, so at
            // that level 100 drops to 80.
            StartRoundWithControl(0);
            float Level = (int)Global.Options.Difficulty + 1;
            cObstacle Trap = GameFixture.Obstacles().Find(O => O is cObstacle_Trap);
            Global.ActivePlayer.HitPoints = 100;
            Trap.ProcessCollision(Global.ActivePlayer);
            Trap.ProcessCollision(Global.ActivePlayer);
            Assert.Equal(100 - 10 * Level, Global.ActivePlayer.HitPoints);

            cObstacle Bush = GameFixture.Obstacles().Find(O => O is cObstacle_Bush);
            Global.ActivePlayer.HitPoints = 100;
            // Three touches of the bush, with PreviousCollision set true before the middle one,
            // must cost two hits: 100 - 2 × 14 = 72 at level 2.
            Bush.ProcessCollision(Global.ActivePlayer);
            Bush.PreviousCollision = true;                     // still inside: no repeat
            Bush.ProcessCollision(Global.ActivePlayer);
            Bush.PreviousCollision = false;                    // walked out and in again
            Bush.ProcessCollision(Global.ActivePlayer);
            Assert.Equal(100 - 2 * 7 * Level, Global.ActivePlayer.HitPoints);
        }
    }
}
