/*
 * Runs one player's input handling, walking, jumping, aiming, health, shop ownership flags and
 * weapon selection, and drives four state machines: weapons, scripted automation, the player's
 * life states and the in-game phase. Initialize loads the leg sprite sheet and registers the
 * states, Reset prepares a round, and Update then runs once per frame. Update reads keyboard,
 * gamepad or mouse, moves the chest-centred position, calls PerformJump and CheckWeapon, and
 * updates the machines; Draw renders them afterwards. While Animating is true, player input for
 * walking, aiming and jumping is ignored and the Automation methods steer the character instead.
 * The previous keyboard state is kept between frames, so the jump, weapon-switch and health-jug
 * keys act only on the frame they go down.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using GameEngine;

namespace Bird_Assassin
{
    /// <summary>
    /// Reads and writes several Global members (PlayerHitPointsMax, Hud, blood animations, key map
    /// and aim options), so part of a round's state lives outside this class.
    /// </summary>
    public class cPlayer : cBaseUnit
    {
        #region Variables
        /// <summary>
        /// Right is 0 and Left is 1; these values index mAimAngle, MIN_Roation and MAX_Roation, so
        /// each facing keeps its own aim angle.
        /// </summary>
        public enum PLAYER_FACING
        {
            Right,
            Left
        }
        /// <summary>
        /// Ids of the states in mPlayer; only Normal lets input move, aim or jump the player, and
        /// Damage switches to Dying.
        /// </summary>
        public enum STATES_PLAYER
        {
            Normal,
            Dying,
            Dead
        }
        /// <summary>
        /// Ids for mAutomation; while it is not in Stop, the legs keep animating even with no
        /// player input.
        /// </summary>
        public enum STATES_PLAYER_AUTOMATION
        {
            WalkingRight,
            RunningLeft,
            Stop
        }
        /// <summary>
        /// Ids for mPlayingGame; NotInGame is -1 to match the plain cState registered for it in
        /// Initialize.
        /// </summary>
        public enum STATES_PLAYING_GAME
        {
            NotInGame = -1,
            Reset,
            InGame
        }
        public enum STATE_JUMP
        {
            GoingUp,
            FallingDown,
            OnGround
        }
        /// <summary>
        /// Centre Y of the standing player; PerformJump snaps anything lower on screen (larger Y)
        /// back to this value and ends the jump.
        /// </summary>
        public float GroundForPlayer = 607;

        public int RoundHigestCompleted = 0;

        /// <summary>
        /// Offset added to Position to get the centre that movement, aiming and the collision box
        /// use; (120, 120) is half of the 240 by 240 leg frame.
        /// </summary>
        public Vector2 PlayerChestCenterPos = new Vector2(120, 120);
        private float mSpeed = 5;
        /// <summary>
        /// Stick aim step per frame in radians. Its sign flips with facing, so pushing the stick up
        /// turns the aim the same way on both sides; Reset makes it negative for facing right.
        /// </summary>
        private float mAimSpeed = -0.03f;
        public Rectangle[] mLegFrames = new Rectangle[7];
        /// <summary>
        /// Indexes the per-controller input arrays and picks the gamepad used for rumble, jumping
        /// and direct aim.
        /// </summary>
        public PlayerIndex ActiveController;

        /// <summary>
        /// Current aim angle in radians for each facing, indexed by PLAYER_FACING; left-facing
        /// angles are mirrored, so turning around negates the value.
        /// </summary>
        public float[] mAimAngle = new float[2];
        /// <summary>
        /// Per-facing limits the aim is clamped to at the end of the aiming step in Update.
        /// </summary>
        private float[] MIN_Roation = new float[2] { -1.3707963f, -1.3707963f };
        private float[] MAX_Roation = new float[2] { 1.3707963f, 1.3707963f };

        /// <summary>
        /// When false, Update and Draw return at once.
        /// </summary>
        public bool Active = false;

        /// <summary>
        /// Weapon states; AutomationShoot fires the current one, and CheckWeapon compares its id
        /// with GunIndex.
        /// </summary>
        public cStateMachine mSMWeapons = new cStateMachine();
        private cStateMachine mAutomation = new cStateMachine();

        public cStateMachine mPlayer = new cStateMachine();
        public cStateMachine mPlayingGame = new cStateMachine();

        public int Money = 100;

        /// <summary>
        /// Shop ownership flags. ItemPurchased sets them, Reset reads the armour, CheckWeapon reads
        /// which guns can be cycled to, and Update reads and spends the one-use health jug.
        /// </summary>
        public struct MARKET_PLACE_ITEMS
        {
            public bool LaserSight;

            public bool SonicEmiter;
            public bool SpeedLoader;
            public bool SpeedLoaderUltra;
            public bool HollowPointRounds;
            public bool ArmorPiercingRounds;
            public bool KevlarVestLight;
            public bool KevlarVestHeavy;

            public bool HealthJug;

            //Weapons
            public bool GunRifleLight;
            public bool GunRifleHeavy;
            public bool GunRifleAssault;

            public bool GunShotgunLight;
            public bool GunShotgunHeavy;
            public bool GunShotgunAuto;

            public bool GunMiniGun;


        };

        public MARKET_PLACE_ITEMS MP;
        
        /// <summary>
        /// While true, input is ignored for walking, aiming and jumping, Damage does nothing, and
        /// automation jumps take effect.
        /// </summary>
        public bool Animating = true;
        /// <summary>
        /// When false, CheckWeapon returns before reading any switch input.
        /// </summary>
        public bool GunChangeEnabled = true;
        public Texture2D mPlayerLegs, mPlayerLegsJump, mPlayerChest;
        /// <summary>
        /// Damage sets this to a red shade, and Update fades it back toward white by 5 per frame in
        /// green and blue.
        /// </summary>
        public Color PlayerColor = Color.White;
        private PLAYER_FACING mFacing = PLAYER_FACING.Right;
        /// <summary>
        /// Fractional index into mLegFrames; movement adds to it and Update wraps it into the range
        /// 0 to 7.
        /// </summary>
        private float mLegFrameIndex = 0;
        public Vector2 Position = new Vector2();
        public Vector2 GunOffset = Vector2.Zero;
        /// <summary>
        /// Each centre setter rebuilds this as a 70 by 130 box that starts 35 left of and 80 above
        /// the centre.
        /// </summary>
        public cCollisionRect CollisionRect = new cCollisionRect();

        /// <summary>
        /// Per-type counters, zeroed by Reset.
        /// </summary>
        public struct KILL_COUNT
        {
            public int TotalAll;
            public int Pidgeon;
            public int Chicken;
            public int Duck;
            public int Goose;
            public int GooseGold;
            public int Turkey;
            public int Ostrich;
            public int OstrichBoss;
            public int Owl;
            public int Mushroom1;
            public int Mushroom2;
            public int Mushroom3;
            public int Can;
            public int Coin;
            public int ChickenBoss;
            public int ChickenSuicideBomber;
            public int PidgeonSuicideBomber;
        }
        public KILL_COUNT KillCount;
        /// <summary>
        /// Backing field; writes through HitPoints are capped at Global.PlayerHitPointsMax, but
        /// direct writes to this public field are not.
        /// </summary>
        public float mHitPoints = 0;
        /// <summary>
        /// Index CheckWeapon steps from; it is kept separately from the weapon machine's current
        /// state.
        /// </summary>
        public int GunIndex;

        /// <summary>
        /// Capped only at the top; callers such as Damage clamp at 0 themselves.
        /// </summary>
        public float HitPoints
        {
            get { return mHitPoints; }
            set
            {
                mHitPoints = value;

                if (mHitPoints > Global.PlayerHitPointsMax)
                    mHitPoints = Global.PlayerHitPointsMax;
            }
        }

        /// <summary>
        /// Floor of 5 per frame; Reset sets this from Global.Speed.X, so any smaller value becomes
        /// 5.
        /// </summary>
        public float Speed 
        {
            get { return mSpeed; }
            set
            {
                mSpeed = value;
                if (mSpeed < 5)
                    mSpeed = 5;
            }
        }
        public float LegFrameIndex
        {
            get { return mLegFrameIndex; }
            set { mLegFrameIndex = value; }
        }
        public Texture2D PlayerChest { set { mPlayerChest = value; } }
        /// <summary>
        /// Setting the centre X moves Position and rebuilds CollisionRect; a centre of (640, 607)
        /// gives a box at X 605, Y 527.
        /// </summary>
        public float PositionCenterX
        {
            get { return Position.X + PlayerChestCenterPos.X; }
            set
            {
                Position.X = value - PlayerChestCenterPos.X;

                CollisionRect.X = PositionCenter.X - 35;
                CollisionRect.Y = PositionCenter.Y - 80;
                CollisionRect.Width = 70;
                CollisionRect.Height = 130;
            }
        }
        /// <summary>
        /// Moves Position vertically and rebuilds CollisionRect the same way; PerformJump moves the
        /// player only through this setter.
        /// </summary>
        public float PositionCenterY
        {
            get { return Position.Y + PlayerChestCenterPos.Y; }
            set { 
                Position.Y = value - PlayerChestCenterPos.Y; 

                CollisionRect.X = (int)PositionCenter.X - 35;
                CollisionRect.Y = (int)PositionCenter.Y - 80;
                CollisionRect.Width = 70;
                CollisionRect.Height = 130;
            }
        }
        /// <summary>
        /// Sets both axes at once; Reset uses it to place the player off screen at X -240.
        /// </summary>
        public Vector2 PositionCenter
        {
            get { return Position + PlayerChestCenterPos; }
            set
            {
                Position = value - PlayerChestCenterPos;

                CollisionRect.X = PositionCenter.X - 35;
                CollisionRect.Y = PositionCenter.Y - 80;
                CollisionRect.Width = 70;
                CollisionRect.Height = 130;
            }
        }
        public PLAYER_FACING Facing { get { return mFacing; } }

        /// <summary>
        /// Filled by FindSignedInGamer; null when no signed-in gamer uses ActiveController.
        /// </summary>
        public SignedInGamer SIG = null;

        public bool HudShow = false;
        /// <summary>
        /// Bounds for the centre X while walking; only the left bound also keeps the legs
        /// animating.
        /// </summary>
        const float XMin = 60;
        const float XMax = 1220;

        public Vector2 PreviousPosition = Vector2.Zero;
        public float PreviousJumpDropRate = 0;

        public bool BonusRoundGoingTo;
        public TimeSpan FiringRate;
        public bool ReadyToFire;
        /// <summary>
        /// Set in Update when the left bound stops the player, so the leg frame is not reset to 0
        /// that frame.
        /// </summary>
        private bool ForceWalk;
        #endregion

        #region Functions
        /// <summary>
        /// Clears SIG first, so with no match it ends null rather than holding an earlier gamer;
        /// the first gamer whose PlayerIndex equals ActiveController wins.
        /// </summary>
        public void FindSignedInGamer()
        {
            SIG = null;

            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {
                if (gamer.PlayerIndex == ActiveController)
                {
                    SIG = gamer;
                    break;
                }
            }
        }
        /// <summary>
        /// Marks an item as owned; every gun except the light rifle is also equipped at once.
        /// GunIndex is left unchanged, so the next cycle in CheckWeapon steps from the last cycled
        /// index and not from the gun equipped here.
        /// </summary>
        public void ItemPurchased(cForm_GunMart.MP_ITEMS Item)
        {
            switch (Item)
            {
                case cForm_GunMart.MP_ITEMS.GunRifleLight:
                    MP.GunRifleLight = true;
                    break;

                case cForm_GunMart.MP_ITEMS.GunRifleHeavy:
                    mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleHeavy);
                    MP.GunRifleHeavy = true;
                    break;

                case cForm_GunMart.MP_ITEMS.GunRifleAssault:
                    mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.RifleAssault);
                    MP.GunRifleAssault = true;
                    break;

                case cForm_GunMart.MP_ITEMS.GunShotgunLight:
                    mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.Shotgun);
                    MP.GunShotgunLight = true;
                    break;

                case cForm_GunMart.MP_ITEMS.GunShotgunHeavy:
                    mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.ShotgunHeavy);
                    MP.GunShotgunHeavy = true;
                    break;

                case cForm_GunMart.MP_ITEMS.GunShotgunAuto:
                    mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.ShotgunAuto);
                    MP.GunShotgunAuto = true;
                    break;

                case cForm_GunMart.MP_ITEMS.GunMiniGun:
                    mSMWeapons.SetStateById((int)cState_Weapon.WEAPON_TYPES.MiniGun);
                    MP.GunMiniGun = true;
                    break;

                case cForm_GunMart.MP_ITEMS.KevlarVestLight:
                    MP.KevlarVestLight = true;
                    break;

                case cForm_GunMart.MP_ITEMS.KevlarVestHeavy:
                    MP.KevlarVestHeavy = true;
                    break;

                case cForm_GunMart.MP_ITEMS.SpeedLoader:
                    MP.SpeedLoader = true;
                    break;

                case cForm_GunMart.MP_ITEMS.SpeedLoaderUltra:
                    MP.SpeedLoaderUltra = true;
                    break;

                case cForm_GunMart.MP_ITEMS.SonicEmiter:
                    MP.SonicEmiter = true;
                    break;

                case cForm_GunMart.MP_ITEMS.LaserSight:
                    MP.LaserSight = true;
                    break;

                case cForm_GunMart.MP_ITEMS.ArmorPiercingRounds:
                    MP.ArmorPiercingRounds = true;
                    break;

                case cForm_GunMart.MP_ITEMS.HealthJug:
                    MP.HealthJug = true;
                    break;

            }
        }
        /// <summary>
        /// Loads the leg textures, cuts the walk sheet into 7 frames of 240 by 240, registers the
        /// states of the four machines and gives the player the light rifle; Update and Draw use
        /// these machines, so this runs before them.
        /// </summary>
        public void Initialize()
        {
            mPlayerLegs = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Legs_Anim");
            mPlayerLegsJump = cGameEngine.Content.Load<Texture2D>("GameScreen/Player_Legs_JumpPose");

            cAnimationSpriteSheet2D legsAnim = new cAnimationSpriteSheet2D();
            legsAnim.AddAnimationSpriteSheet(mPlayerLegs, 7, 240, 240,false);

            //Walk Animation
            mLegFrames[0] = legsAnim.GetFrameRectangle(0);
            mLegFrames[1] = legsAnim.GetFrameRectangle(1);
            mLegFrames[2] = legsAnim.GetFrameRectangle(2);
            mLegFrames[3] = legsAnim.GetFrameRectangle(3);
            mLegFrames[4] = legsAnim.GetFrameRectangle(4);
            mLegFrames[5] = legsAnim.GetFrameRectangle(5);
            mLegFrames[6] = legsAnim.GetFrameRectangle(6);

            //-------------------------------------
            //Weapons
            //-------------------------------------
            mSMWeapons.Add(new cState_Weapon_Rifle_Light(this));
            mSMWeapons.Add(new cState_Weapon_Rifle_Heavy(this));
            mSMWeapons.Add(new cState_Weapon_Rifle_Assault(this));

            mSMWeapons.Add(new cState_Weapon_Shotgun(this));
            mSMWeapons.Add(new cState_Weapon_Shotgun_Heavy(this));
            mSMWeapons.Add(new cState_Weapon_Shotgun_Auto(this));
            
            mSMWeapons.Add(new cState_Weapon_MiniGun(this));


            mSMWeapons.Add(new cState_Weapon_None(this));
            mSMWeapons.Add(new cState_Weapon_Why(this));

            //-------------------------------------
            //AUtomation
            //-------------------------------------
            mAutomation.Add(new cState((int)STATES_PLAYER_AUTOMATION.Stop));
            mAutomation.Add(new cState_Player_Automation_Walk_Right(this));
            mAutomation.Add(new cState_Player_Automation_Running_Left(this));

            //-------------------------------------
            //Player
            //-------------------------------------
            mPlayer.Add(new cState(-1));
            mPlayer.Add(new cState_Player_Normal(this));
            mPlayer.Add(new cState_Player_Dying(this));
            mPlayer.Add(new cState_Player_Dead(this));

            //-------------------------------------
            //Playing Game
            //------------------------------------- 
            mPlayingGame.Add(new cState((int)STATES_PLAYING_GAME.NotInGame));
            mPlayingGame.Add(new cState_Playing_Game_Reset());
            mPlayingGame.Add(new cState_Playing_Game_InGame());

            //-------------------------------------
            //Market places items player can use during game.
            //-------------------------------------
            MP.GunRifleLight = true;

            Global.Hud.Initialize();

            
        }

        /// <summary>
        /// The Automation methods below let scripted sequences drive the player while Animating is
        /// true, without the input checks Update applies.
        /// </summary>
        public void AutomationStop()
        { mAutomation.SetStateById((int)STATES_PLAYER_AUTOMATION.Stop); }
        public void AutomationSetWeapon(cState_Weapon.WEAPON_TYPES WeaponType)
        { mSMWeapons.SetStateById((int)WeaponType); }
        public void AutomationWalkRight()
        { mAutomation.SetStateById((int)STATES_PLAYER_AUTOMATION.WalkingRight); }
        public void AutomationSetFacing(PLAYER_FACING Facing)
        {mFacing = Facing; }
        public void AutomationRunLeft()
        { mAutomation.SetStateById((int)STATES_PLAYER_AUTOMATION.RunningLeft); }
        /// <summary>
        /// Fires the current weapon state; Update also calls this every frame the direct-aim stick
        /// is pushed far enough. The cast expects the current state to be a cState_Weapon.
        /// </summary>
        public void AutomationShoot()
        {
            cState_Weapon wep = (cState_Weapon )mSMWeapons.CurrentState();
            wep.Shoot();
        }

        bool mAutomationJumping = false;
        bool mAutomationJumpingStarted = false;
        /// <summary>
        /// Keyboard state this frame and last frame; a key counts as pressed only when it is down
        /// now and was up before.
        /// </summary>
        private KeyboardState KBS;
        private KeyboardState PKBS;
        /// <summary>
        /// Records a rising edge: only a change from not jumping to jumping sets
        /// mAutomationJumpingStarted, which PerformJump consumes to launch a jump. The held value
        /// then keeps lifting the player while Animating.
        /// </summary>
        public void AutomationJump(bool Jumping)
        {
            if (mAutomationJumping == false)
            {
                if (Jumping == true)
                    mAutomationJumpingStarted = true;
            }

            mAutomationJumping = Jumping;

        }
        /// <summary>
        /// Nudges the current facing's aim by 0.01 radian; the clamp in Update runs only when
        /// Animating is false, so these steps are not limited during automation.
        /// </summary>
        public void AutomationPointDownSome()
        {
            mAimAngle[(int)mFacing] += 0.01f;
        }
        public void AutomationPointUpSome()
        {
            mAimAngle[(int)mFacing] -= 0.01f;
        }

        /// <summary>
        /// Does nothing once hit points reach 0, so a dying or dead player is not revived; the
        /// HitPoints setter caps the result.
        /// </summary>
        public void Heal(int Amount)
        {
            if (HitPoints > 0)
            {
                HitPoints += Amount;
            }
        }
        /// <summary>
        /// Ignored while Animating, during the BonusRound form, and for amounts of 0 or less.
        /// </summary>
        public void Damage(cBaseUnit Bird, float Amount)
        {
            if (this.Animating == true)
                return;

            if (cGameEngine.FormManager.CurrentForm.Name == "BonusRound")
                return;

            if (Amount > 0)
            {
                // Rumble strength scales with damage: 5 gives 0.5, 1 is raised to 0.2, and 15 or
                // more is capped at 1.
                float vibro = MathHelper.Clamp((Amount / 10), 0.2f, 1);
                if (Bird != null && Bird.GetType() == typeof(cBird_Ostrich_Boss))
                    vibro = 0.75f;

                // Tints the player red; Update raises green and blue by 5 per frame, so 125
                // returns to 255 in 26 frames.
                PlayerColor.R = 255;
                PlayerColor.B = 125;
                PlayerColor.G = 125;

                // Rumble only when the mouse is asleep, that is, when the gamepad was last used.
                if (cMouse.Sleeping)
                    cGameEngine.InputManager.StartVibration(this.ActiveController, new TimeSpan(0, 0, 0, 0, 250), vibro, vibro);

                // Checked before the subtraction, so the blow that takes a living player to 0 or
                // below starts Dying once.
                if (HitPoints - Amount <= 0  && HitPoints > 0)
                {
                    mPlayer.SetStateById((int)STATES_PLAYER.Dying);
                    Global.BloodAnimation.Start(this.PositionCenter, Vector2.Zero, false);
                }

                // Still positive here even on a lethal blow, because the subtraction comes after;
                // the sound depends on the attacker's type and is skipped when Bird is null.
                if (HitPoints > 0)
                {
                    if (Bird != null)
                    {
                        if (Bird.GetType() == typeof(cObstacle_Bush) || Bird.GetType() == typeof(cObstacle_BushSmall) || Bird.GetType() == typeof(cObstacle_BushFloor) || Bird.GetType() == typeof(cBird_Chicken) || Bird.GetType() == typeof(cBird_Turkey))
                            cGameEngine.AudioManager.PlayQuick("player_Game_Injury_Bush");
                        else if (Bird.GetType() == typeof(cBird_Goose) || Bird.GetType() == typeof(cBird_Owl) || Bird.GetType() == typeof(cBird_Duck) || Bird.GetType() == typeof(cBird_Pidgeon))
                            cGameEngine.AudioManager.PlayQuick("player_Game_Injury_Flying");
                        else
                            cGameEngine.AudioManager.PlayQuick("player_Game_Injury");
                    }
                    
                    // The setter does not clamp at the bottom, so the floor of 0 is applied here.
                    HitPoints -= Amount;
                    if (HitPoints < 0)
                        HitPoints = 0;

                    Global.BloodAnimationSmallPlayer.Start(this.PositionCenter, Vector2.Zero, false);
                }
            }
        }

        /// <summary>
        /// Prepares a round: speed, aim and facing, the Normal state, a spot off the left edge on
        /// the ground with no jump, and full health. Max health is 100 plus 10 for each vest owned,
        /// so both vests give 120. Kill counts are cleared and the game phase moves to Reset.
        /// </summary>
        public void Reset()
        {
            Speed = Global.Speed.X;
            // Facing right needs a negative aim step; see mAimSpeed.
            mAimSpeed = -Math.Abs(mAimSpeed);
            mAimAngle[0] = 0;
            mAimAngle[1] = 0;

            AutomationSetFacing(PLAYER_FACING.Right);

            mPlayer.SetStateById((int)cPlayer.STATES_PLAYER.Normal);
            
            this.PositionCenter = new Vector2(-240, GroundForPlayer);
            StopJump();

            //Determin player health
            Global.PlayerHitPointsMax = 100;

            if (MP.KevlarVestLight == true)
                Global.PlayerHitPointsMax += 10;

            if (MP.KevlarVestHeavy == true)
                Global.PlayerHitPointsMax += 10;
                       
            HitPoints = Global.PlayerHitPointsMax;

            KillCount = new KILL_COUNT();

            mPlayingGame.SetStateById((int)STATES_PLAYING_GAME.Reset);
        }
        /// <summary>
        /// One frame of play, in this order: input, health jug, the phase and automation machines,
        /// walking, PerformJump, leg-frame wrapping, aiming, then weapons, CheckWeapon, the player
        /// machine and HUD.
        /// </summary>
        public void Update()
        {
            if (Active == false)
                return;

            // Fades the damage tint; 125 plus 26 steps of 5 lands exactly on 255, so the byte does
            // not wrap.
            if (PlayerColor.B < 255)
            {
                PlayerColor.B += 5;
            }
            if (PlayerColor.G < 255)
            {
                PlayerColor.G += 5;
            }

            KBS = Keyboard.GetState();


            #region Health
            //---------------------------
            //Use Health Jug
            //---------------------------
            if (HitPoints > 0 && HitPoints < Global.PlayerHitPointsMax)
            {
                // The Y button is read for Global.ActivePlayer's controller; the key acts only on
                // the frame it goes down.
                if (cGameEngine.InputManager.ButtonJustPressedY[(int)Global.ActivePlayer.ActiveController] ||
                    (KBS.IsKeyDown(Global.Options.KeyMap.HealthJug) && !PKBS.IsKeyDown(Global.Options.KeyMap.HealthJug)))
                {
                    if (MP.HealthJug == true)
                    {
                        // The gun shop form is told the jug was used, if that form is found.
                        cForm_GunMart GM = (cForm_GunMart)cGameEngine.FormManager.FindFormByName("GunMart");

                        if (GM != null)
                            GM.HealthJugUsed();

                        cGameEngine.AudioManager.PlayQuick("fx_health_Jug");
                        // Adds 50, capped by the setter, and then spends the jug.
                        HitPoints += 50;
                        MP.HealthJug = false;
                    }

                }
            }
            #endregion Health

            mPlayingGame.Update();
            #region Walk
            mAutomation.Update();

            ForceWalk = false;

            //----------------------------------------------------------
            //Walk
            //----------------------------------------------------------
            float v = 0;
            // The stick is read first, then the keys; a pressed key replaces the stick value, and
            // Left wins over Right when both are held.
            if (Animating == false && mPlayer.CurrentState().StateId == (int)STATES_PLAYER.Normal)
            {
                if (cGameEngine.InputManager.LeftThumbstick[(int)ActiveController].Length() > 0.1f)
                {
                    cMouse.Sleeping = true;
                    // Stick X scales both speed and leg frame rate: an X of 0.5 at speed 5 moves
                    // 2.5 pixels and advances 0.25 frames.
                    v = cGameEngine.InputManager.LeftThumbstickX[(int)ActiveController] * mSpeed;
                    mLegFrameIndex = mLegFrameIndex + (cGameEngine.InputManager.LeftThumbstickX[(int)ActiveController] * 0.5f);
                }

                if (KBS.IsKeyDown(Global.Options.KeyMap.MoveRight))
                {
                    v = mSpeed;
                    mLegFrameIndex = mLegFrameIndex + 0.5f;
                }

                if (KBS.IsKeyDown(Global.Options.KeyMap.MoveLeft))
                {
                    v = -mSpeed;
                    mLegFrameIndex = mLegFrameIndex - 0.5f;
                }

                PositionCenterX = PositionCenterX + v;
                // At the left bound the legs keep stepping by 0.2, and ForceWalk stops them being
                // reset, so the player walks in place against the edge.
                if (PositionCenterX < XMin)
                {
                    PositionCenterX = XMin;
                    mLegFrameIndex += 0.2f;
                    ForceWalk = true;
                }
                if (PositionCenterX >= XMax)
                {
                    PositionCenterX = XMax;
                }

            }
            #endregion Walk

            PerformJump();
            #region Leg Frame Increment
            // Wraps the fractional index into 0 to 7: -0.5 becomes 6.5 and 7.2 becomes 0.2.
            if (mLegFrameIndex < 0)
                mLegFrameIndex += mLegFrames.Count();

            if (mLegFrameIndex >= mLegFrames.Count())
                mLegFrameIndex -= mLegFrames.Count();

            // The legs return to the first frame when standing still, unless automation is moving
            // the player or the edge is forcing a walk.
            if (v == 0 && mAutomation.CurrentState().StateId == (int)cPlayer.STATES_PLAYER_AUTOMATION.Stop && ForceWalk == false)
                mLegFrameIndex = 0;
            #endregion Leg Frame Increment

            #region Aiming
            if (Animating == false  && mPlayer.CurrentState().StateId == (int)STATES_PLAYER.Normal)
            {
                // Flicking the right stick past 0.5 the other way turns the player, flips the
                // stick aim step and mirrors the angle; -0.4 facing left becomes 0.4 facing right.
                if (cGameEngine.InputManager.RightThumbstickX[(int)ActiveController] > 0.5f && mFacing == PLAYER_FACING.Left)
                {
                    cMouse.Sleeping = true;
                    mFacing = PLAYER_FACING.Right;
                    mAimSpeed = -mAimSpeed;

                    mAimAngle[(int)mFacing] = -mAimAngle[(int)PLAYER_FACING.Left];
                }
                else if (cGameEngine.InputManager.RightThumbstickX[(int)ActiveController] < -0.5f && mFacing == PLAYER_FACING.Right)
                {
                    cMouse.Sleeping = true;
                    mFacing = PLAYER_FACING.Left;
                    mAimSpeed = -mAimSpeed;

                    mAimAngle[(int)mFacing] = -mAimAngle[(int)PLAYER_FACING.Right];
                }
                
                if (Global.Options.AimStyle == AIM_OPTION.DirectAim)
                {
                    // Direct aim reads the right stick with a circular dead zone.
                    Vector2 dir = GamePad.GetState(ActiveController, GamePadDeadZone.Circular).ThumbSticks.Right;

                    
                    if (dir.Length() >= 0.75f)
                    {
                        cMouse.Sleeping = true;

                        // Keeps X at least 0.01 toward the facing side, so the angle cannot swing
                        // behind the player.
                        if (mFacing == PLAYER_FACING.Right && dir.X < 0.01f)
                            dir.X = 0.01f;
                        else if (mFacing == PLAYER_FACING.Left && dir.X > -0.01f)
                            dir.X = -0.01f;

                        // Atan2 of (X, Y) measures from straight up, and the quarter-turn
                        // correction makes level 0 and up negative. Facing right, a stick of (1,
                        // 0) gives pi/2 - pi/2 = 0 and (0.71, 0.71) gives -pi/4; facing left, (-1,
                        // 0) gives -pi/2 + pi/2 = 0.
                        float aimY = (float)Math.Atan2(dir.X, dir.Y);
                        if (mFacing == PLAYER_FACING.Right)
                        { aimY -= (MathHelper.Pi / 2); }
                        else
                        { aimY += (MathHelper.Pi / 2); }

                        // Smooths the turn with Global.Lerp at 0.075 between the new and stored
                        // angles; the player fires every frame the stick is pushed this far.
                        aimY = Global.Lerp(aimY, mAimAngle[(int)mFacing], 0.075f);
                        mAimAngle[(int)mFacing] = aimY;

                        if (Animating == false)
                            AutomationShoot();
                    }
                    else
                    {
                        // Mouse aim runs only while the mouse is awake, that is, when the sticks
                        // were not the last input.
                        if (cMouse.Sleeping == false)
                        {
                            float aimY = 0;

                            // Farther than 230 pixels from the centre, the aim ray starts where a
                            // bullet would spawn at the current angle; closer in, it starts at the
                            // centre plus GunOffset.
                            if (Vector2.Distance(cMouse.MousePosition, this.PositionCenter) > 230)
                            {
                                float Angle = mAimAngle[(int)mFacing];
                                Vector2 PlayerPos = Global.ActivePlayer.Position;
                                Vector2 bulletStartPosition = Global.BulletManager.FindBulletStartPosition(Global.ActivePlayer, ref PlayerPos, ref Angle);

                                dir = bulletStartPosition - cMouse.MousePosition;
                                dir.Normalize();
                                dir.Y = -dir.Y;

                                aimY = cGameEngine.GetAngleFromDirection(dir);
                            }
                            else
                            {

                                // The vector from the mouse to the start point, with Y negated, is
                                // turned into an angle below.
                                dir = PositionCenter + GunOffset - cMouse.MousePosition;
                                dir.Normalize();
                                dir.Y = -dir.Y;
                            }


                            aimY = cGameEngine.GetAngleFromDirection(dir);

                            // The mouse's side of the player picks the facing and the quarter-turn
                            // correction; WrapAngle keeps the result in -pi to pi before the
                            // clamp.
                            if (cMouse.MousePosition.X > PositionCenterX)
                            {
                                aimY += (MathHelper.Pi / 2);

                                mFacing = PLAYER_FACING.Right;
                            }
                            else
                            {
                                aimY -= (MathHelper.Pi / 2);
                                mFacing = PLAYER_FACING.Left;
                            }
                            mAimAngle[(int)mFacing] = MathHelper.WrapAngle(aimY);
                            
                        }
                    }
                }
                else
                {
                    // Stick mode adds Y times mAimSpeed; full up while facing right turns the aim
                    // by -0.03 per frame.
                    mAimAngle[(int)mFacing] += (cGameEngine.InputManager.RightThumbstickY[(int)ActiveController] * mAimSpeed);
                }
                // Limits the aim for the current facing to plus or minus 1.3707963 radians.
                mAimAngle[(int)mFacing] = MathHelper.Clamp(mAimAngle[(int)mFacing], MIN_Roation[(int)mFacing], MAX_Roation[(int)mFacing]);

            }
            #endregion Aiming


            mSMWeapons.Update();
            CheckWeapon();
            mPlayer.Update();
            Global.Hud.Update();

            Global.BloodAnimationSmallPlayer.Update();
            // Must stay last: the jump, weapon-switch and health-jug checks compare KBS with PKBS
            // to detect presses.
            PKBS = KBS;
        }

        /// <summary>
        /// Draws nothing when inactive; the weapon machine draws before the player machine, then
        /// the small blood effect.
        /// </summary>
        public void Draw()
        {
            if (Active == false)
                return;

            mSMWeapons.Draw2D();
            mPlayer.Draw2D();


            Global.BloodAnimationSmallPlayer.Draw();
        }

        /// <summary>
        /// Lift starts at 11 pixels per frame and drops by 11/30 each frame, so a held jump rises
        /// for 30 frames, about 170 pixels, before falling.
        /// </summary>
        const float mJumpForceMax = 11f;
        public float mJumpForce = 0;
        public float mJumpForceDropOffRate = mJumpForceMax / 30;
        bool mJumpButtonPressed = false;

        /// <summary>
        /// True when standing; a new jump needs this true and mJumpForce at 0.
        /// </summary>
        public bool mHitSolidSurface = true;
        /// <summary>
        /// Per-frame vertical motion. A fresh press gives full lift and leaves the ground. Holding
        /// jump, or automation holding it, moves the player up by the lift even after it turns
        /// negative, so the arc continues. When the jump input is not held in Normal state,
        /// positive lift is cut to 0 after a hold, so a short press makes a short jump, and
        /// negative lift moves the player down ever faster until the ground check ends it.
        /// </summary>
        private void PerformJump()
        {
            #region Start Jumping
            if ((KBS.IsKeyDown(Global.Options.KeyMap.Jump)
                && !PKBS.IsKeyDown(Global.Options.KeyMap.Jump)) || cGameEngine.InputManager.LeftTriggerJustPressed[(int)ActiveController] || cGameEngine.InputManager.ButtonJustPressedA[(int)ActiveController])
            {
                if (mJumpForce == 0 && mHitSolidSurface == true && mPlayer.CurrentState().StateId == (int)STATES_PLAYER.Normal && Animating == false)
                {
                    mJumpForce = mJumpForceMax;
                    mJumpForceDropOffRate = mJumpForceMax / 30;
                    mHitSolidSurface = false;

                    #region Play Jump Sound
                    cGameEngine.AudioManager.PlayQuick("fx_Jump");

                    #endregion Play Jump Sound
                }
            }
            #endregion Do Stuff

            // A scripted jump launches only during animations and consumes the start flag.
            if (mAutomationJumpingStarted == true && Animating == true)
            {
                mJumpForce = mJumpForceMax;
                mJumpForceDropOffRate = mJumpForceMax / 30;
                mHitSolidSurface = false;
                mAutomationJumpingStarted = false;
            }


            if (KBS.IsKeyDown(Global.Options.KeyMap.Jump) ||
                GamePad.GetState(this.ActiveController).Triggers.Left >= 0.5f ||
                GamePad.GetState(this.ActiveController).Buttons.A == ButtonState.Pressed)
            {
                if (mPlayer.CurrentState().StateId == (int)STATES_PLAYER.Normal && Animating == false)
                {
                    PositionCenterY = PositionCenterY - mJumpForce;
                    mJumpButtonPressed = true;
                }
            }

            if (mAutomationJumping == true && Animating == true)
            {
                PositionCenterY = PositionCenterY - mJumpForce;
                mJumpButtonPressed = true;
            }

            #region Player Friction
            // Also runs on the ground. After a landing the drop rate is 0, so the lift stays 0
            // until the next jump; with the starting drop rate, the first frame pulls the player
            // just below the ground and the ground check resets it.
            mJumpForce = mJumpForce - mJumpForceDropOffRate;

            if (!((KBS.IsKeyDown(Global.Options.KeyMap.Jump) ||
                GamePad.GetState(this.ActiveController).Triggers.Left >= 0.5f ||
                GamePad.GetState(this.ActiveController).Buttons.A == ButtonState.Pressed) &&
                mPlayer.CurrentState().StateId == (int)STATES_PLAYER.Normal))
            {
                if (mJumpButtonPressed == true && mJumpForce > 0)
                {
                    mJumpForce = 0;
                    mJumpButtonPressed = false;
                }

                if (mJumpForce < 0)
                {
                    PositionCenterY = PositionCenterY - mJumpForce;
                }
            }
            #endregion Player Friction

            #region Collision w/ ground
            // Below the ground line: snap to it, stop the decay and end the jump.
            if (PositionCenterY > GroundForPlayer)
            {
                mJumpForceDropOffRate = 0;
                PositionCenterY = GroundForPlayer;
                StopJump();
            }
            #endregion Collision w/ ground
        }
        /// <summary>
        /// Zeroes the lift and marks the player grounded; the drop rate is left as it is.
        /// </summary>
        public void StopJump()
        {
            mJumpForce = 0;
            mHitSolidSurface = true;

        }

        /// <summary>
        /// Cycles weapons, skipping guns not owned. D-pad right or a fresh switch-key press steps
        /// forward and D-pad left steps back; the equip sound plays only if the new index differs
        /// from the weapon current before the switch.
        /// </summary>
        private void CheckWeapon()
        {
            int PreviousWeaponIndex = mSMWeapons.CurrentState().StateId;
            if (GunChangeEnabled == false)
                return;
            if (cGameEngine.InputManager.DPadJustPressedRight[(int)ActiveController] || (KBS.IsKeyDown(Global.Options.KeyMap.SwitchWeapon) && !PKBS.IsKeyDown(Global.Options.KeyMap.SwitchWeapon)))
            {
                GunIndex++;

                // Each check runs once, in ascending order, so the chain relies on RifleHeavy
                // through MiniGun having consecutive increasing values. A run of unowned guns is
                // skipped in one pass: owning only the MiniGun, a step onto RifleHeavy ends on
                // MiniGun.
                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.RifleHeavy && MP.GunRifleHeavy == false)
                    GunIndex++;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.RifleAssault && MP.GunRifleAssault == false)
                    GunIndex++;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.Shotgun && MP.GunShotgunLight == false)
                    GunIndex++;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.ShotgunHeavy && MP.GunShotgunHeavy == false)
                    GunIndex++;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.ShotgunAuto && MP.GunShotgunAuto == false)
                    GunIndex++;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.MiniGun && MP.GunMiniGun == false)
                    GunIndex++;

                // Past the MiniGun the index wraps to 0, which is not checked for ownership.
                if (GunIndex > (int)cState_Weapon.WEAPON_TYPES.MiniGun)
                    GunIndex = 0;


                mSMWeapons.SetStateById(GunIndex);

                if (PreviousWeaponIndex != GunIndex)
                    cGameEngine.AudioManager.PlayQuick("fx_Equip_Weapon");
            }

            if (cGameEngine.InputManager.DPadJustPressedLeft[(int)ActiveController])
            {
                GunIndex--;
                // Below 0 the index wraps to the MiniGun, and the checks run in descending order
                // to skip unowned guns; if none from RifleHeavy up are owned, it ends one below
                // RifleHeavy.
                if (GunIndex < 0)
                    GunIndex = (int)cState_Weapon.WEAPON_TYPES.MiniGun;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.MiniGun && MP.GunMiniGun == false)
                    GunIndex--;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.ShotgunAuto && MP.GunShotgunAuto == false)
                    GunIndex--;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.ShotgunHeavy && MP.GunShotgunHeavy == false)
                    GunIndex--;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.Shotgun && MP.GunShotgunLight == false)
                    GunIndex--;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.RifleAssault && MP.GunRifleAssault == false)
                    GunIndex--;

                if (GunIndex == (int)cState_Weapon.WEAPON_TYPES.RifleHeavy && MP.GunRifleHeavy == false)
                    GunIndex--;

                mSMWeapons.SetStateById(GunIndex);

                if (PreviousWeaponIndex != GunIndex)
                    cGameEngine.AudioManager.PlayQuick("fx_Equip_Weapon");
            }
        }
        #endregion Functions
    }


}
