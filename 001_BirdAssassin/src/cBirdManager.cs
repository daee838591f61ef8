/*
 * Keeps fixed pools of pre-built birds, trucks, cans, bombs and bosses, and plays feather bursts
 * when they are hit. Each object moves between its own per-type inactive list and one shared
 * active list. Initialize must run first, because it fills every pool and loads the feather sprite
 * sheets. Each Allocate method takes a free object from its pool, appends it to
 * mBirdsActiveGround, sets its starting state and marks it InUse. Once other code clears InUse,
 * Deallocate, run at the end of each Update, returns the object to its pool by exact runtime type.
 * CheckIfHit and DamageBirdsInRange apply bullet and area damage to the active list, and because
 * the pools and feather sheets are static, every instance of the manager shares them.
 */
#region Using Statements
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using GameEngine;
#endregion

namespace Bird_Assassin
{
    /// <summary>
    /// One instance drives the shared static pools; its own instance state is limited to the
    /// feather tints, the area-damage bullet and the scratch list used by CheckIfHit.
    /// </summary>
    class cBirdManager
    {
        #region Private Vars
        /// <summary>
        /// Pool sizes per species. Initialize also assigns each one to the matching feather sheet's
        /// MaxSimultaniousAnimations, and MAX_GOOSE sizes both the plain and the gold goose pools.
        /// </summary>
        private const int MAX_CHICKENS = 40;
        private const int MAX_OSTRICH = 20;
        private const int MAX_DUCKS = 400;
        private const int MAX_GOOSE = 400;
        private const int MAX_TURKEY = 20;
        private const int MAX_OWL = 20;
        private const int MAX_PIDGEON = 750;
        /// <summary>
        /// Roll ranges for AllocateRandomBird: a species is chosen when RandomNum(1, chance)
        /// returns 1, so a larger value makes that species rarer. The rolls are tried from pidgeon
        /// down to ostrich and stop at the first hit.
        /// </summary>
        private const int PidgeonChance = 8;
        private const int ChickenChance = 80;
        private const int DuckChance = 100;
        private const int GooseChance = 150;
        private const int TurkeyChance = 200;
        private const int OwlChance = 300;
        private const int OstrichChance = 400;

        /// <summary>
        /// Tints passed to the shared medium feather sheet, so that one texture serves several
        /// species; ColorGooseGold is only used by FeathersGooseGold.
        /// </summary>
        private Color ColorDuck = new Color(176, 157, 126, 255);
        private Color ColorGoose = new Color(121, 108, 87, 255);
        private Color ColorGooseGold = new Color(255, 227, 47, 255);
        private Color ColorTurkey = new Color(151, 99, 00, 255);
        private Color ColorOwl = new Color(187, 140, 50, 255);
        private Color ColorOstrich = new Color(72, 58, 32, 255);


        /// <summary>
        /// The single menu chicken. AllocateChickenForMenu re-initializes it and appends it to the
        /// active list on each call, and it belongs to no pool.
        /// </summary>
        private static cBird_Menu_Chicken mChickenMenu;
        private cBullet mBullet = new cBullet(); // Used for area effects
        /// <summary>
        /// Scratch list reused by every CheckIfHit call. It is cleared at the start of each call so
        /// hits from the previous bullet never carry over.
        /// </summary>
        private List<cBird> mBirdsToHit = new List<cBird>();

        //Bird Lists
        private static List<cBird> mBirdsActiveGround = new List<cBird>();
        /// <summary>
        /// Per-type pools of objects that are not in play. An allocation removes the object here
        /// and appends it to mBirdsActiveGround, and Deallocate adds it back to the list whose
        /// element type equals its exact runtime type.
        /// </summary>
        private static List<cBird_Pidgeon_SuiicideBomber> mBirdsInactivePidgeonSuicideBomber = new List<cBird_Pidgeon_SuiicideBomber>();
        private static List<cBird_Chicken_SuicideBomber> mBirdsInactiveChickenSuicideBomber = new List<cBird_Chicken_SuicideBomber>();
        private static List<cBird_Chicken> mBirdsInactiveChicken = new List<cBird_Chicken>();
        private static List<cBird_Ostrich> mBirdsInactiveOstrich = new List<cBird_Ostrich>();
        private static List<cBird_Duck> mBirdsInactiveDuck = new List<cBird_Duck>();
        private static List<cBird_Goose> mBirdsInactiveGoose = new List<cBird_Goose>();
        private static List<cBird_Goose_Gold> mBirdsInactiveGooseGold = new List<cBird_Goose_Gold>();
        private static List<cBird_Turkey> mBirdsInactiveTurkey = new List<cBird_Turkey>();
        private static List<cBird_Pidgeon> mBirdsInactivePidgeon = new List<cBird_Pidgeon>();
        private static List<cBird_Owl> mBirdsInactiveOwl = new List<cBird_Owl>();
        private static List<cBird_Truck1> mBirdsInactiveTruck1 = new List<cBird_Truck1>();
        private static List<cBird_Truck2> mBirdsInactiveTruck2 = new List<cBird_Truck2>();
        private static List<cBird_Can> mBirdsInactiveCan = new List<cBird_Can>();
        private static List<cBird_Chicken_Boss> mBirdsInactiveBoss = new List<cBird_Chicken_Boss>();
        private static List<cBird_Ostrich_Boss> mBirdsInactiveOstrichBoss = new List<cBird_Ostrich_Boss>();
        private static List<cBird_Bomb> mBirdsInactiveBomb = new List<cBird_Bomb>();

        //Feathers
        private static cAnimationSpriteSheet2D mFeathersPidgeon = new cAnimationSpriteSheet2D();
        /// <summary>
        /// mFeathersSmall and mFeathersMedium carry the loose single feathers, each with a random
        /// direction, rotation and start frame. The per-species sheets play one stationary burst at
        /// the hit point.
        /// </summary>
        private static cAnimationSpriteSheet2D mFeathersChicken = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersDuck = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersGoose = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersTurkey = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersOwl = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersOstrich = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersSmall = new cAnimationSpriteSheet2D();
        private static cAnimationSpriteSheet2D mFeathersMedium = new cAnimationSpriteSheet2D();
        #endregion
        #region Initialization
        /// <summary>
        /// Must run before any allocation: it builds every pooled object and loads the feather
        /// textures through cGameEngine.Content. The pools are static and this method only appends
        /// to them, so each further call adds another full set of objects to every pool.
        /// </summary>
        public void Initialize()
        {
            #region Initialize Birds
            // Reserving 1000 entries lets the active list reach that size without reallocating
            // while a round is running.
            mBirdsActiveGround.Capacity = 1000;
            mBirdsInactiveChicken.Capacity = MAX_CHICKENS;
            for (int i = 0; i < MAX_CHICKENS; i++)
            {
                // The bird's own Initialize runs once, when the pool is built. Later allocations
                // only change the bird's state and its InUse flag, so anything that Initialize
                // sets is not reset between uses.
                cBird_Chicken Chicken = new cBird_Chicken();
                Chicken.Initialize();
                mBirdsInactiveChicken.Add(Chicken);
            }
            //Ostrich's
            mBirdsInactiveOstrich.Capacity = MAX_OSTRICH;
            for (int i = 0; i < MAX_OSTRICH; i++)
            {
                cBird_Ostrich Ostrich = new cBird_Ostrich();
                Ostrich.Initialize();
                mBirdsInactiveOstrich.Add(Ostrich);
            }
            //Ducks's
            mBirdsInactiveDuck.Capacity = MAX_DUCKS;
            // The duck, goose and gold goose pools each hold several hundred entries, which is why
            // the scan-based allocators for them stop at the first free entry instead of walking
            // the whole list.
            for (int i = 0; i < MAX_DUCKS; i++)
            {
                cBird_Duck Duck = new cBird_Duck();
                Duck.Initialize();
                mBirdsInactiveDuck.Add(Duck);
            }
            //Goose's
            mBirdsInactiveGoose.Capacity = MAX_GOOSE;
            for (int i = 0; i < MAX_GOOSE; i++)
            {
                cBird_Goose Goose = new cBird_Goose();
                Goose.Initialize();
                mBirdsInactiveGoose.Add(Goose);
            }
            //Gold Goose's
            mBirdsInactiveGooseGold.Capacity = MAX_GOOSE;
            // The gold goose pool reuses MAX_GOOSE, so it holds as many entries as the plain goose
            // pool while staying a separate list.
            for (int i = 0; i < MAX_GOOSE; i++)
            {
                cBird_Goose_Gold Goose = new cBird_Goose_Gold();
                Goose.Initialize();
                mBirdsInactiveGooseGold.Add(Goose);
            }
            //Turkey's
            mBirdsInactiveTurkey.Capacity = MAX_TURKEY;
            for (int i = 0; i < MAX_TURKEY; i++)
            {
                cBird_Turkey Turkey = new cBird_Turkey();
                Turkey.Initialize();
                mBirdsInactiveTurkey.Add(Turkey);
            }

            //Pidgeons's
            mBirdsInactivePidgeon.Capacity = MAX_PIDGEON;
            // The pidgeon pool is the largest. AllocatePidgeon pops from its end, so handing one
            // out never scans these 750 entries.
            for (int i = 0; i < MAX_PIDGEON; i++)
            {
                cBird_Pidgeon pidgeon = new cBird_Pidgeon();
                pidgeon.Initialize();
                mBirdsInactivePidgeon.Add(pidgeon);
            }
            //Owl's
            mBirdsInactiveOwl.Capacity = MAX_OWL;
            for (int i = 0; i < MAX_OWL; i++)
            {
                cBird_Owl Owl = new cBird_Owl();
                Owl.Initialize();
                mBirdsInactiveOwl.Add(Owl);
            }
            //Bombs
            mBirdsInactiveBomb.Capacity = 20;
            // Twenty bombs in total. AllocateBomb returns null while all twenty are in play, until
            // Deallocate returns some.
            for (int i = 0; i < 20; i++)
            {
                cBird_Bomb Bomb = new cBird_Bomb();
                Bomb.Initialize();
                mBirdsInactiveBomb.Add(Bomb);
            }
            //Trucks
            for (int i = 0; i < 1; i++)
            {
                cBird_Truck1 Truck1 = new cBird_Truck1();
                // Trucks are built with InitializeTruck and an asset path instead of Initialize.
                // Each truck pool holds a single object, so only one of each truck can be active
                // at a time.
                Truck1.InitializeTruck("Birds/CarChase_01");
                mBirdsInactiveTruck1.Add(Truck1);
            }
            for (int i = 0; i < 1; i++)
            {
                cBird_Truck2 Truck2 = new cBird_Truck2();
                Truck2.InitializeTruck("Birds/CarChase_02");
                mBirdsInactiveTruck2.Add(Truck2);
            }
            //Cans
            for (int i = 0; i < 10; i++)
            {
                // Ten cans; AllocateCan returns null once all ten are active.
                cBird_Can Can = new cBird_Can();
                Can.Initialize();
                mBirdsInactiveCan.Add(Can);
            }
            //Boss
            for (int i = 0; i < 1; i++)
            {
                // One object per boss pool, so calling AllocateBoss again before the first boss
                // has been returned gives null.
                cBird_Chicken_Boss Boss = new cBird_Chicken_Boss();
                Boss.Initialize();
                mBirdsInactiveBoss.Add(Boss);
            }
            //OstrichBoss
            for (int i = 0; i < 1; i++)
            {
                cBird_Ostrich_Boss OstrichBoss = new cBird_Ostrich_Boss();
                OstrichBoss.Initialize();
                mBirdsInactiveOstrichBoss.Add(OstrichBoss);
            }
            //SuicideBombers
            mBirdsInactiveChickenSuicideBomber.Capacity = 5;
            // Five chicken suicide bombers. AllocateChickenSuicideBomber starts each one in
            // ChargingLeft.
            for (int i = 0; i < 5; i++)
            {
                cBird_Chicken_SuicideBomber BirdChickenSuicideBomber = new cBird_Chicken_SuicideBomber();
                BirdChickenSuicideBomber.Initialize();
                mBirdsInactiveChickenSuicideBomber.Add(BirdChickenSuicideBomber);
            }

            //SuicideBombers
            mBirdsInactivePidgeonSuicideBomber.Capacity = 15;
            // Five pidgeon suicide bombers are built; the Capacity line above only reserves list
            // space and creates no objects.
            for (int i = 0; i < 5; i++)
            {
                cBird_Pidgeon_SuiicideBomber BirdPidgeonSuicideBomber = new cBird_Pidgeon_SuiicideBomber();
                BirdPidgeonSuicideBomber.Initialize();
                mBirdsInactivePidgeonSuicideBomber.Add(BirdPidgeonSuicideBomber);
            }
            #endregion

            #region Initialize Effects
            // The small and medium sheets are shared by the loose feathers of every species, so
            // the counts set on these two apply across all birds together rather than per species.
            mFeathersSmall.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feather_Small"), 50, 35, 35, false);
            mFeathersSmall.MaxSimultaniousAnimations = 200;
            mFeathersSmall.FrameDelay = 2;
            mFeathersSmall.Initialize();

            mFeathersMedium.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feather_Medium"), 50, 50, 50, false);
            mFeathersMedium.MaxSimultaniousAnimations = 100;
            mFeathersMedium.FrameDelay = 2;
            mFeathersMedium.Initialize();

            // Each species sheet's simultaneous limit equals that species' pool size, which allows
            // one burst per bird that can be in play at once.
            mFeathersPidgeon.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Pidgeon"), 30, 100, 100, false);
            mFeathersPidgeon.MaxSimultaniousAnimations = MAX_PIDGEON;
            mFeathersPidgeon.FrameDelay = 2;
            mFeathersPidgeon.Initialize();

            mFeathersChicken.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Chicken"), 30, 100, 100, false);
            mFeathersChicken.MaxSimultaniousAnimations = MAX_CHICKENS;
            mFeathersChicken.FrameDelay = 2;
            mFeathersChicken.Initialize();

            mFeathersDuck.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Duck"), 30, 100, 100, false);
            mFeathersDuck.MaxSimultaniousAnimations = MAX_DUCKS;
            mFeathersDuck.FrameDelay = 2;
            mFeathersDuck.Initialize();

            mFeathersGoose.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Goose"), 30, 200, 200, false);
            mFeathersGoose.MaxSimultaniousAnimations = MAX_GOOSE;
            mFeathersGoose.FrameDelay = 2;
            mFeathersGoose.Initialize();

            mFeathersTurkey.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Turkey"), 30, 200, 200, false);
            mFeathersTurkey.MaxSimultaniousAnimations = MAX_TURKEY;
            mFeathersTurkey.FrameDelay = 2;
            mFeathersTurkey.Initialize();

            mFeathersOwl.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Owl"), 30, 200, 200, false);
            mFeathersOwl.MaxSimultaniousAnimations = MAX_OWL;
            mFeathersOwl.FrameDelay = 2;
            mFeathersOwl.Initialize();

            mFeathersOstrich.AddAnimationSpriteSheet(cGameEngine.Content.Load<Texture2D>("Effects/Feathers/Feathers_Ostrich"), 30, 200, 200, false);
            mFeathersOstrich.MaxSimultaniousAnimations = MAX_OSTRICH;
            mFeathersOstrich.FrameDelay = 2;
            mFeathersOstrich.Initialize();

            #endregion

            // Constructed last; its Initialize call is deferred to AllocateChickenForMenu, which
            // repeats it on every allocation.
            mChickenMenu = new cBird_Menu_Chicken();
        }
        #endregion

        #region FeatherEffects

        /// <summary>
        /// Produces a unit direction from a random whole degree, plus a rotation drawn on its own.
        /// For example, a roll of 90 gives Radians of about 1.5708 and a Velocity of about (0, 1).
        /// Cos and sin already give a length of 1, and Normalize keeps it there.
        /// </summary>
        private void FindVelocityAndAngle(out Vector2 Velocity, out float Angle)
        {
            // Get the movement direction
            int Direction = cGameEngine.RandomNum(0, 360);
            float Radians = MathHelper.ToRadians(Direction);
            Velocity = new Vector2((float)Math.Cos(Radians), (float)Math.Sin(Radians));
            Velocity.Normalize();

            //Set Angle
            Direction = cGameEngine.RandomNum(0, 359);
            Angle = MathHelper.ToRadians(Direction);
        }

        /// <summary>
        /// Scatters a random number of loose small feathers, counted by RandomNum(2, 5), each with
        /// its own direction, rotation and start frame. It then starts the one stationary pidgeon
        /// burst at the same point. The other species methods follow this pattern with a different
        /// sheet, tint and count range.
        /// </summary>
        public void FeathersPidgeon(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(2, 5);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                // Start can hand back a null definition, so the random frame is set only when a
                // definition came back. Starting the feathers on different frames keeps them from
                // animating in step.
                mFeathersSmall.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
            // The burst gets zero velocity, so it does not travel on its own and stays at the hit
            // position.
            mFeathersPidgeon.Start(Position, Vector2.Zero, false);
        }

        public void FeathersChicken(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(2, 5);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                // Same as the pidgeon spray, but Color.White is passed explicitly, and a white
                // tint leaves the small feather texture's colors unchanged.
                mFeathersSmall.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, Color.White);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
            mFeathersChicken.Start(Position, Vector2.Zero, false);
        }

        public void FeathersDuck(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(2, 5);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                // Ducks move to the medium sheet, tinted with ColorDuck, before their own species
                // burst is started.
                mFeathersMedium.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, ColorDuck);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
            mFeathersDuck.Start(Position, Vector2.Zero, false);
        }

        public void FeathersGoose(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(2, 5);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                mFeathersMedium.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, ColorGoose);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
            mFeathersGoose.Start(Position, Vector2.Zero, false);
        }
        
        /// <summary>
        /// Only the tinted loose medium feathers are spawned here; no species burst sheet is
        /// started for the gold goose.
        /// </summary>
        public void FeathersGooseGold(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(2, 5);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                mFeathersMedium.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, ColorGooseGold);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
        }

        public void FeathersTurkey(Vector2 Position)
        {
            // Turkey and owl use the wider count range RandomNum(5, 10), which gives a denser
            // spray than the smaller birds.
            int Num = cGameEngine.RandomNum(5, 10);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                mFeathersMedium.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, ColorTurkey);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
            mFeathersTurkey.Start(Position, Vector2.Zero, false);
        }

        public void FeathersOwl(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(5, 10);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                mFeathersMedium.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, ColorOwl);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
            mFeathersOwl.Start(Position, Vector2.Zero, false);
        }

        /// <summary>
        /// Like the gold goose, this spawns only loose medium feathers tinted with ColorOstrich,
        /// drawing the count from RandomNum(3, 6), and starts no species burst.
        /// </summary>
        public void FeathersOstrich(Vector2 Position)
        {
            int Num = cGameEngine.RandomNum(3, 6);
            for (int i = 0; i < Num; i++)
            {
                Vector2 Velocity;
                float Angle;
                FindVelocityAndAngle(out Velocity, out Angle);
                cAnimation2D.ANIMATION_DEF Def;
                mFeathersMedium.Start(Position, Velocity, Angle, false, SpriteEffects.None, out Def, ColorOstrich);
                if (Def != null)
                    Def.Frame = cGameEngine.RandomNum(0, 15);
            }
        }
        #endregion

        /// <summary>
        /// Reuses the single menu chicken instead of taking one from a pool: it is re-initialized,
        /// appended to the active list and set to Spawn. When it is later marked not in use,
        /// Deallocate drops it from the active list without adding it to any pool, because its type
        /// matches none of the branches there.
        /// </summary>
        public cBird_Menu_Chicken AllocateChickenForMenu()
        {
            mChickenMenu.Initialize();
            mBirdsActiveGround.Add(mChickenMenu);
            mChickenMenu.SM.SetStateById((int)BIRD_STATES.Spawn);
            mChickenMenu.InUse = true;
            return mChickenMenu;
        }

        /// <summary>
        /// Takes a normal pooled ostrich, which AllocateOstrich has already put in Spawn, and then
        /// switches it to the caller's state. The ostrich pool needs a free entry here, because the
        /// result is used without a null check.
        /// </summary>
        public cBird_Ostrich AllocateOstrichForMenu(BIRD_STATES BirdState)
        {
            cBird_Ostrich Ostrich;
            Ostrich = AllocateOstrich();
            Ostrich.SM.SetStateById((int)BirdState);
            return Ostrich;
        }
        /// <summary>
        /// Find a Birds
        /// </summary>
        /// <returns></returns>
        public cBird AllocateRandomBird()
        {
            // Each species gets its own roll in a fixed order, so a later species is considered
            // only after every earlier roll has missed. The pidgeon roll comes first and has the
            // smallest range, which makes it the likeliest pick. Null comes back when every roll
            // misses, and also when the chosen species' pool is empty, because no other species is
            // tried after a roll hits.
            cBird Bird = null;
            //Get Pidgeon
            if (cGameEngine.RandomNum(1, PidgeonChance) == 1)
            {
                Bird = AllocatePidgeon();
                return Bird;
            }

            //Get Chicken
            if (cGameEngine.RandomNum(1, ChickenChance) == 1)
            {
                Bird = AllocateChicken();
                return Bird;
            }

            //Get Duck
            if (cGameEngine.RandomNum(1, DuckChance) == 1)
            {
                Bird = AllocateDuck();
                return Bird;
            }

            //Get Goose
            if (cGameEngine.RandomNum(1, GooseChance) == 1)
            {
                Bird = AllocateGoose();
                return Bird;
            }

            //Get Turkey
            if (cGameEngine.RandomNum(1, TurkeyChance) == 1)
            {
                Bird = AllocateTurkey();
                return Bird;
            }

            //Get Owl
            if (cGameEngine.RandomNum(1, OwlChance) == 1)
            {
                Bird = AllocateOwl();
                return Bird;
            }

            //Get Ostrich
            if (cGameEngine.RandomNum(1, OstrichChance) == 1)
            {
                Bird = AllocateOstrich();
                return Bird;
            }

            // Reached only when no roll hit, so Bird is still null here.
            return Bird;
        }

        /// <summary>
        /// Allocate's a Boss
        /// </summary>
        /// <returns></returns>
        public cBird_Chicken_Boss AllocateBoss()
        {
            // The scan-based allocators all share this pattern: take the first pool entry whose
            // InUse is false, append it to the active list, remove it from the pool, set its
            // starting state and mark it InUse. An empty pool, or one with every entry in use,
            // gives null.
            cBird_Chicken_Boss Boss = null;
            for (int i = 0; i < mBirdsInactiveBoss.Count(); i++)
            {
                if (mBirdsInactiveBoss[i].InUse == false)
                {
                    Boss = mBirdsInactiveBoss[i];
                    break;
                }
            }

            if (Boss != null)
            {
                mBirdsActiveGround.Add(Boss);
                // Taking it out of the pool is what stops the next allocation from handing out
                // this same object a second time.
                mBirdsInactiveBoss.Remove(Boss);
                Boss.SM.SetStateById((int)BIRD_STATES.Spawn);
                Boss.InUse = true;
            }
            return Boss;
        }

        /// <summary>
        /// Allocate's a Boss
        /// </summary>
        /// <param name="State"></param>
        /// <returns></returns>
        public cBird_Ostrich_Boss AllocateOstrichBoss(BIRD_STATES State)
        {
            // Unlike AllocateBoss, the starting state here comes from the caller instead of being
            // fixed to Spawn.
            cBird_Ostrich_Boss Boss = null;
            for (int i = 0; i < mBirdsInactiveOstrichBoss.Count(); i++)
            {
                if (mBirdsInactiveOstrichBoss[i].InUse == false)
                {
                    Boss = mBirdsInactiveOstrichBoss[i];
                    break;
                }
            }

            if (Boss != null)
            {
                mBirdsActiveGround.Add(Boss);
                mBirdsInactiveOstrichBoss.Remove(Boss);
                Boss.SM.SetStateById((int)State);
                Boss.InUse = true;
            }
            return Boss;
        }

        /// <summary>
        /// Find a Can
        /// </summary>
        /// <returns></returns>
        public cBird_Can AllocateCan()
        {
            // Returns null when all ten cans are active or the can pool is empty.
            cBird_Can Can = null;
            for (int i = 0; i < mBirdsInactiveCan.Count(); i++)
            {
                if (mBirdsInactiveCan[i].InUse == false)
                {
                    Can = mBirdsInactiveCan[i];
                    break;
                }
            }

            if (Can != null)
            {
                mBirdsActiveGround.Add(Can);
                mBirdsInactiveCan.Remove(Can);
                Can.SM.SetStateById((int)BIRD_STATES.Spawn);
                Can.InUse = true;
            }
            return Can;
        }

        /// <summary>
        /// Find a Truck
        /// </summary>
        /// <param name="ObstacleToHit"></param>
        /// <returns></returns>
        public cBird_Truck1 AllocateTruck1(cObstacle ObstacleToHit)
        {
            cBird_Truck1 Truck1 = null;
            for (int i = 0; i < mBirdsInactiveTruck1.Count(); i++)
            {
                if (mBirdsInactiveTruck1[i].InUse == false)
                {
                    Truck1 = mBirdsInactiveTruck1[i];
                    break;
                }
            }

            if (Truck1 != null)
            {
                // ObstacleToStopAt is replaced on every allocation, so a reused truck does not
                // keep the obstacle from its previous run.
                Truck1.ObstacleToStopAt = ObstacleToHit;
                mBirdsActiveGround.Add(Truck1);
                mBirdsInactiveTruck1.Remove(Truck1);
                Truck1.SM.SetStateById((int)BIRD_STATES.Spawn);
                Truck1.InUse = true;
            }
            return Truck1;
        }

        /// <summary>
        /// Find a Truck
        /// </summary>
        /// <param name="ObstacleToHit"></param>
        /// <returns></returns>
        public cBird_Truck2 AllocateTruck2(cObstacle ObstacleToHit)
        {
            cBird_Truck2 Truck2 = null;
            for (int i = 0; i < mBirdsInactiveTruck2.Count(); i++)
            {
                if (mBirdsInactiveTruck2[i].InUse == false)
                {
                    Truck2 = mBirdsInactiveTruck2[i];
                    break;
                }
            }

            if (Truck2 != null)
            {
                Truck2.ObstacleToStopAt = ObstacleToHit;
                mBirdsActiveGround.Add(Truck2);
                mBirdsInactiveTruck2.Remove(Truck2);
                Truck2.SM.SetStateById((int)BIRD_STATES.Spawn);
                Truck2.InUse = true;
            }
            return Truck2;
        }

        /// <summary>
        /// Find a Pidgeon
        /// </summary>
        /// <returns></returns>
        public cBird_Pidgeon AllocatePidgeon()
        {
            // Pops from the end of the pool instead of scanning. Removing the last index of a List
            // shifts no elements, which keeps this cheap for the 750-entry pool. An empty pool
            // returns null.
            cBird_Pidgeon Pidgeon = null;
            if (mBirdsInactivePidgeon.Count() > 0)
            {
                Pidgeon = mBirdsInactivePidgeon[mBirdsInactivePidgeon.Count - 1];
                mBirdsActiveGround.Add(Pidgeon);
                mBirdsInactivePidgeon.RemoveAt(mBirdsInactivePidgeon.Count - 1);
                Pidgeon.SM.SetStateById((int)BIRD_STATES.Spawn);
                Pidgeon.InUse = true;
            }
            return Pidgeon;
        }

        /// <summary>
        /// Find a Turkey
        /// </summary>
        /// <returns></returns>
        public cBird_Turkey AllocateTurkey()
        {
            // Returns null once all MAX_TURKEY turkeys are in play, until Deallocate returns some.
            cBird_Turkey Turkey = null;
            for (int i = 0; i < mBirdsInactiveTurkey.Count(); i++)
            {
                if (mBirdsInactiveTurkey[i].InUse == false)
                {
                    Turkey = mBirdsInactiveTurkey[i];
                    break;
                }
            }

            if (Turkey != null)
            {
                mBirdsActiveGround.Add(Turkey);
                mBirdsInactiveTurkey.Remove(Turkey);
                Turkey.SM.SetStateById((int)BIRD_STATES.Spawn);
                Turkey.InUse = true;
            }
            return Turkey;
        }

        /// <summary>
        /// Find a Goose
        /// </summary>
        /// <returns></returns>
        public cBird_Goose AllocateGoose()
        {
            // Returns null once every plain goose is active. The gold geese are drawn from their
            // own pool and are never handed out here.
            cBird_Goose Goose = null;
            for (int i = 0; i < mBirdsInactiveGoose.Count(); i++)
            {
                if (mBirdsInactiveGoose[i].InUse == false)
                {
                    Goose = mBirdsInactiveGoose[i];
                    break;
                }
            }

            if (Goose != null)
            {
                mBirdsActiveGround.Add(Goose);
                mBirdsInactiveGoose.Remove(Goose);
                Goose.SM.SetStateById((int)BIRD_STATES.Spawn);
                Goose.InUse = true;
            }
            return Goose;
        }

        /// <summary>
        /// Find a GoldGoose
        /// </summary>
        /// <returns></returns>
        public cBird_Goose_Gold AllocateGooseGold()
        {
            // Draws from the separate gold pool. Deallocate returns gold geese there by exact
            // type, so the two goose pools never mix.
            cBird_Goose_Gold Goose = null;
            for (int i = 0; i < mBirdsInactiveGooseGold.Count(); i++)
            {
                if (mBirdsInactiveGooseGold[i].InUse == false)
                {
                    Goose = mBirdsInactiveGooseGold[i];
                    break;
                }
            }

            if (Goose != null)
            {
                mBirdsActiveGround.Add(Goose);
                mBirdsInactiveGooseGold.Remove(Goose);
                Goose.SM.SetStateById((int)BIRD_STATES.Spawn);
                Goose.InUse = true;
            }
            return Goose;
        }

        /// <summary>
        /// Find a Duck
        /// </summary>
        /// <returns></returns>
        public cBird_Duck AllocateDuck()
        {
            // Returns null when every duck in the MAX_DUCKS pool is in play.
            cBird_Duck Duck = null;
            for (int i = 0; i < mBirdsInactiveDuck.Count(); i++)
            {
                if (mBirdsInactiveDuck[i].InUse == false)
                {
                    Duck = mBirdsInactiveDuck[i];
                    break;
                }
            }

            if (Duck != null)
            {
                mBirdsActiveGround.Add(Duck);
                mBirdsInactiveDuck.Remove(Duck);
                Duck.SM.SetStateById((int)BIRD_STATES.Spawn);
                Duck.InUse = true;
            }
            return Duck;
        }

        /// <summary>
        /// Find a Ostrich
        /// </summary>
        /// <returns></returns>
        public cBird_Ostrich AllocateOstrich()
        {
            // AllocateRandomBird and AllocateOstrichForMenu also call this, so the menu ostrich
            // and any randomly spawned ostriches share the MAX_OSTRICH limit.
            cBird_Ostrich Ostrich = null;
            for (int i = 0; i < mBirdsInactiveOstrich.Count(); i++)
            {
                if (mBirdsInactiveOstrich[i].InUse == false)
                {
                    Ostrich = mBirdsInactiveOstrich[i];
                    break;
                }
            }

            if (Ostrich != null)
            {
                mBirdsActiveGround.Add(Ostrich);
                mBirdsInactiveOstrich.Remove(Ostrich);
                Ostrich.SM.SetStateById((int)BIRD_STATES.Spawn);
                Ostrich.InUse = true;
            }
            return Ostrich;
        }

        /// <summary>
        /// Find a Owl
        /// </summary>
        /// <returns></returns>
        public cBird_Owl AllocateOwl()
        {
            // Returns null once all MAX_OWL owls are active.
            cBird_Owl Owl = null;
            for (int i = 0; i < mBirdsInactiveOwl.Count(); i++)
            {
                if (mBirdsInactiveOwl[i].InUse == false)
                {
                    Owl = mBirdsInactiveOwl[i];
                    break;
                }
            }

            if (Owl != null)
            {
                mBirdsActiveGround.Add(Owl);
                mBirdsInactiveOwl.Remove(Owl);
                Owl.SM.SetStateById((int)BIRD_STATES.Spawn);
                Owl.InUse = true;
            }

            return Owl;
        }

        /// <summary>
        /// Find a Bomb
        /// </summary>
        /// <param name="Position"></param>
        /// <param name="Velocity"></param>
        /// <returns></returns>
        public cBird_Bomb AllocateBomb(Vector2 Position, Vector2 Velocity)
        {
            // Bombs start in Fall rather than Spawn. The caller's position and velocity are
            // written before the state change, so they are already set when the Fall state begins.
            cBird_Bomb Bomb = null;
            for (int i = 0; i < mBirdsInactiveBomb.Count(); i++)
            {
                if (mBirdsInactiveBomb[i].InUse == false)
                {
                    Bomb = mBirdsInactiveBomb[i];
                    break;
                }
            }

            if (Bomb != null)
            {
                mBirdsActiveGround.Add(Bomb);
                mBirdsInactiveBomb.Remove(Bomb);
                Bomb.Position = Position;
                Bomb.Velocity = Velocity;
                Bomb.SM.SetStateById((int)BIRD_STATES.Fall);
                Bomb.InUse = true;
            }
            return Bomb;
        }

        /// <summary>
        /// Find a Chicken
        /// </summary>
        /// <returns></returns>
        public cBird_Chicken AllocateChicken()
        {
            // Pops the last chicken, like AllocatePidgeon does. AllocateChickenCharge and
            // AllocateChickenBonusRound draw from this same pool, so all three share the
            // MAX_CHICKENS limit.
            cBird_Chicken Chicken = null;
            if (mBirdsInactiveChicken.Count() > 0)
            {
                Chicken = mBirdsInactiveChicken[mBirdsInactiveChicken.Count - 1];
                mBirdsActiveGround.Add(Chicken);
                mBirdsInactiveChicken.RemoveAt(mBirdsInactiveChicken.Count - 1);
                Chicken.SM.SetStateById((int)BIRD_STATES.Spawn);
                Chicken.InUse = true;
            }
            return Chicken;
        }


        /// <summary>
        /// Find a PidgeonSuicideBomber 
        /// </summary>
        /// <param name="State"></param>
        /// <returns></returns>
        public cBird_Pidgeon_SuiicideBomber AllocatePidgeonSuicideBomber(BIRD_STATES State)
        {
            // The caller supplies the starting state, and the parameterless overload below passes
            // Spawn. The pool holds five objects, so a sixth allocation before any are returned
            // gives null.
            cBird_Pidgeon_SuiicideBomber BirdPidgeonSuicideBomber = null;
            for (int i = 0; i < mBirdsInactivePidgeonSuicideBomber.Count(); i++)
            {
                if (mBirdsInactivePidgeonSuicideBomber[i].InUse == false)
                {
                    BirdPidgeonSuicideBomber = mBirdsInactivePidgeonSuicideBomber[i];
                    break;
                }
            }

            if (BirdPidgeonSuicideBomber != null)
            {
                mBirdsActiveGround.Add(BirdPidgeonSuicideBomber);
                mBirdsInactivePidgeonSuicideBomber.Remove(BirdPidgeonSuicideBomber);
                BirdPidgeonSuicideBomber.SM.SetStateById((int)State);
                BirdPidgeonSuicideBomber.InUse = true;
            }
            return BirdPidgeonSuicideBomber;
        }

        /// <summary>
        /// Find a PidgeonSuicideBomber 
        /// </summary>
        /// <returns></returns>
        public cBird_Pidgeon_SuiicideBomber AllocatePidgeonSuicideBomber()
        {
            return AllocatePidgeonSuicideBomber(BIRD_STATES.Spawn);
        }

        /// <summary>
        /// Find a ChickenSuicideBomber 
        /// </summary>
        /// <returns></returns>
        public cBird_Chicken_SuicideBomber AllocateChickenSuicideBomber()
        {
            // Always starts in ChargingLeft rather than Spawn, and returns null once all five are
            // in play.
            cBird_Chicken_SuicideBomber BirdChickenSuicideBomber = null;
            for (int i = 0; i < mBirdsInactiveChickenSuicideBomber.Count(); i++)
            {
                if (mBirdsInactiveChickenSuicideBomber[i].InUse == false)
                {
                    BirdChickenSuicideBomber = mBirdsInactiveChickenSuicideBomber[i];
                    break;
                }
            }

            if (BirdChickenSuicideBomber != null)
            {
                mBirdsActiveGround.Add(BirdChickenSuicideBomber);
                mBirdsInactiveChickenSuicideBomber.Remove(BirdChickenSuicideBomber);
                BirdChickenSuicideBomber.SM.SetStateById((int)BIRD_STATES.ChargingLeft);
                BirdChickenSuicideBomber.InUse = true;
            }
            return BirdChickenSuicideBomber;
        }
        
        /// <summary>
        /// Find a Chicken
        /// </summary>
        /// <returns></returns>
        public cBird_Chicken AllocateChickenCharge()
        {
            // Scans the shared chicken pool for the first free entry and starts it in Spawn, which
            // gives the same result as AllocateChicken but takes from the front of the pool
            // instead of the end.
            cBird_Chicken Chicken = null;
            for (int i = 0; i < mBirdsInactiveChicken.Count(); i++)
            {
                if (mBirdsInactiveChicken[i].InUse == false)
                {
                    Chicken = mBirdsInactiveChicken[i];
                    break;
                }
            }

            if (Chicken != null)
            {
                mBirdsActiveGround.Add(Chicken);
                mBirdsInactiveChicken.Remove(Chicken);
                int Spawn = cGameEngine.RandomNum(0, 2);
                Chicken.SM.SetStateById((int)BIRD_STATES.Spawn);
                Chicken.InUse = true;
            }
            return Chicken;
        }

        /// <summary>
        /// Find a Chicken
        /// </summary>
        /// <returns></returns>
        public cBird_Chicken AllocateChickenBonusRound()
        {
            // Same as AllocateChickenCharge, except that the chicken starts in SpawnBonusRound.
            cBird_Chicken Chicken = null;
            for (int i = 0; i < mBirdsInactiveChicken.Count(); i++)
            {
                if (mBirdsInactiveChicken[i].InUse == false)
                {
                    Chicken = mBirdsInactiveChicken[i];
                    break;
                }
            }

            if (Chicken != null)
            {
                mBirdsActiveGround.Add(Chicken);
                mBirdsInactiveChicken.Remove(Chicken);
                Chicken.SM.SetStateById((int)BIRD_STATES.SpawnBonusRound);
                Chicken.InUse = true;
            }
            return Chicken;
        }


        /// <summary>
        /// Every active object whose InUse was cleared goes back to the pool for its exact runtime
        /// type, and one RemoveAll then drops all such objects from the active list. The two passes
        /// keep the index loop from shifting while it runs. Because the test is GetType equality, a
        /// subclass never falls into its base class's branch, and a type with no branch is only
        /// dropped from the active list.
        /// </summary>
        public void Deallocate()
        {
            for(int i = 0; i < mBirdsActiveGround.Count(); i++)
            {
                cBird Bird = mBirdsActiveGround.ElementAt(i);
                if (Bird.InUse == false)
                {
                    //Depending on type, de allocate it
                    if (Bird.GetType() == typeof(cBird_Chicken))
                    {
                        mBirdsInactiveChicken.Add((cBird_Chicken)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Ostrich))
                    {
                        mBirdsInactiveOstrich.Add((cBird_Ostrich)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Turkey))
                    {
                        mBirdsInactiveTurkey.Add((cBird_Turkey)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Duck))
                    {
                        mBirdsInactiveDuck.Add((cBird_Duck)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Goose))
                    {
                        mBirdsInactiveGoose.Add((cBird_Goose)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Goose_Gold))
                    {
                        mBirdsInactiveGooseGold.Add((cBird_Goose_Gold)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Pidgeon))
                    {
                        mBirdsInactivePidgeon.Add((cBird_Pidgeon)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Owl))
                    {
                        mBirdsInactiveOwl.Add((cBird_Owl)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Bomb))
                    {
                        mBirdsInactiveBomb.Add((cBird_Bomb)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Truck1))
                    {
                        mBirdsInactiveTruck1.Add((cBird_Truck1)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Truck2))
                    {
                        mBirdsInactiveTruck2.Add((cBird_Truck2)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Can))
                    {
                        mBirdsInactiveCan.Add((cBird_Can)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Chicken_Boss))
                    {
                        mBirdsInactiveBoss.Add((cBird_Chicken_Boss)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Ostrich_Boss))
                    {
                        mBirdsInactiveOstrichBoss.Add((cBird_Ostrich_Boss)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Chicken_SuicideBomber))
                    {
                        mBirdsInactiveChickenSuicideBomber.Add((cBird_Chicken_SuicideBomber)Bird);
                    }
                    else if (Bird.GetType() == typeof(cBird_Pidgeon_SuiicideBomber))
                    {
                        mBirdsInactivePidgeonSuicideBomber.Add((cBird_Pidgeon_SuiicideBomber)Bird);
                    }
                }

            }
            // Runs after the loop, so no index is skipped. It removes every object just pooled
            // above, and also any object not in use whose type matched no branch.
            mBirdsActiveGround.RemoveAll(B => B.InUse == false);
        }


        public void DeallocateAll()
        {
            //Set all inuse to false , remove all
            mBirdsActiveGround.ForEach(B => B.InUse = false);
            // InUse was cleared on every active object just above, so this Deallocate returns all
            // of them and leaves the active list empty.
            Deallocate();

            //Feathers
            mFeathersPidgeon.StopAll();
            mFeathersChicken.StopAll();
            mFeathersDuck.StopAll();
            mFeathersGoose.StopAll();
            mFeathersTurkey.StopAll();
            mFeathersOwl.StopAll();
            mFeathersOstrich.StopAll();
            mFeathersSmall.StopAll();
            mFeathersMedium.StopAll();
        }

        //Area Effect
        public void DamageBirdsInRange(Vector2 Postion, float Range, float MaxDamage)
        {
            // Damage falls off linearly, from MaxDamage at Postion down to zero at Range. For
            // example, with Range 100 and MaxDamage 40, a bird 25 away gets DamagePercent 0.75 and
            // Damage 30, and a bird exactly at Range still gets a Damage call with 0. Each call
            // raises MaxBodiesToHit to 1000 on the shared bullet and sets its Player to
            // Global.ActivePlayer.
            mBullet.MaxBodiesToHit = 1000;
            mBullet.Player = Global.ActivePlayer;
            for (int i = 0; i < mBirdsActiveGround.Count(); i++)
            {
                cBird Bird = mBirdsActiveGround[i];

                if (Bird.InUse)
                {
                    // Only birds that are in use and still have hitpoints are hurt, so a bird at
                    // zero or below takes no further area damage.
                    if(Bird.Hitpoints > 0f)
                    {
                        float DistanceToBird = Vector2.Distance(Bird.Position, Postion);
                        if (DistanceToBird <= Range)
                        {
                            float DamagePercent = 1f - DistanceToBird / Range;
                            float Damage = DamagePercent * MaxDamage;
                            // The one mBullet serves every bird in range, so its Damage is
                            // overwritten just before each Bird.Damage call.
                            mBullet.Damage = Damage;
                            Bird.Damage(mBullet);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts the bullet's ray against the hit box of each bird still in play and damages up to
        /// Bullet.MaxBodiesToHit of them. Birds at X of 1300 or more, and birds already in the
        /// Dead state, are not tested. Bird.Range is overwritten with the ray
        /// distance so candidates can be compared.
        /// </summary>
        public bool CheckIfHit(cBullet Bullet)
        {
            bool Hit = false;

            mBirdsToHit.Clear();
            for (int i = 0; i < mBirdsActiveGround.Count(); i++)
            {
                cBird Bird = mBirdsActiveGround[i];
                if (Bird.Position.X < 1300f)
                {
                    // A bird in the Dead state is skipped, so it does not use up one of the
                    // bullet's MaxBodiesToHit slots.
                    if (Bird.SM.CurrentState().StateId != (int)BIRD_STATES.Dead)
                    {
                        float? IntersectsDistance = Bullet.Ray.Intersects(Bird.HitBox.Box);
                        if (IntersectsDistance.HasValue == true)
                        {
                            Bird.Range = IntersectsDistance.Value;

                            #region Find Most  Bird  that fit's Max Bodies to Hit
                            //Find most poplus bird
                            if (mBirdsToHit.Count() < Bullet.MaxBodiesToHit)
                            {
                                // Until MaxBodiesToHit birds have been collected, every ray hit is
                                // kept, in the order the active list yields them.
                                mBirdsToHit.Add(Bird);
                            }
                            else
                            {
                                // Once the list is full, a new bird replaces the first listed bird
                                // that lies farther along the ray, if there is one. Example with
                                // MaxBodiesToHit 2: hits at 50 and 80 fill the list, a hit at 30
                                // then replaces the 50 entry to give 30 and 80, and a later hit at
                                // 90 replaces nothing.
                                for (int j = 0; j < mBirdsToHit.Count(); j++)
                                {
                                    if (Bird.Range < mBirdsToHit[j].Range)
                                    {
                                        mBirdsToHit[j] = Bird;
                                        break;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // Apply damage to appropriate bodies
            for (int i = 0; i < mBirdsToHit.Count(); i++)
            {
                // Damage is applied only after the search, so Bird.Damage cannot change the list
                // mid-scan. Hit becomes true once any bird is damaged, and a MaxBodiesToHit of
                // zero or less leaves the list empty and returns false.
                mBirdsToHit[i].Damage(Bullet);
                Hit = true;
            }

            return Hit;
        }


        /// <summary>
        /// Scrolls each in-use bird by the round speed before running its own Update. Deallocate
        /// then runs in the same call, so birds that finished this frame are back in their pools
        /// before it returns. The feather sheets get the same RoundSpeed.
        /// </summary>
        public void Update(cRound Round)
        {
            // Count is re-read on each pass, so a bird appended to the active list during another
            // bird's Update is also updated in this loop.
            for (int i = 0; i < mBirdsActiveGround.Count(); i++)
            {
                cBird Bird = mBirdsActiveGround[i];

                if (Bird.InUse)
                {
                    // The offset is added before Bird.Update, so the bird's own logic sees its
                    // scrolled position this frame.
                    Bird.Position = Bird.Position + Round.RoundSpeed;
                    Bird.Update();
                }
            }
            Deallocate();

            mFeathersSmall.Update(Round.RoundSpeed);
            mFeathersMedium.Update(Round.RoundSpeed);
            mFeathersPidgeon.Update(Round.RoundSpeed);
            mFeathersChicken.Update(Round.RoundSpeed);
            mFeathersDuck.Update(Round.RoundSpeed);
            mFeathersGoose.Update(Round.RoundSpeed);
            mFeathersTurkey.Update(Round.RoundSpeed);
            mFeathersOwl.Update(Round.RoundSpeed);
            mFeathersOstrich.Update(Round.RoundSpeed);
        }

        /// <summary>
        /// Draws the in-use birds in active-list order, then issues every feather sheet's Draw
        /// after all of the birds.
        /// </summary>
        public void Draw()
        {
            for (int i = 0; i < mBirdsActiveGround.Count(); i++)
            {
                cBird Bird = mBirdsActiveGround[i];

                if (Bird.InUse)
                {
                    Bird.Draw();
                }
            }
            mFeathersSmall.Draw();
            mFeathersMedium.Draw();
            mFeathersPidgeon.Draw();
            mFeathersChicken.Draw();
            mFeathersDuck.Draw();
            mFeathersGoose.Draw();
            mFeathersTurkey.Draw();
            mFeathersOwl.Draw();
            mFeathersOstrich.Draw();
        }
    }
}
