/*
 * Builds and owns the list of obstacles placed along a round. Each Add method creates one obstacle
 * subclass, calls its Initialize, then sets Position and appends it to mObstacles, so a position
 * chosen inside Initialize is always overwritten. Ground objects take Y from Global.GROUND_Y,
 * sometimes plus an offset, while spawn markers and the end-of-level marker use Y 0. Update and
 * Draw receive the current cRound and walk the list in insertion order. CheckCollision tests one
 * unit's rectangle against every obstacle and lets each hit obstacle react through
 * ProcessCollision. RemoveAll empties the list so a round can be rebuilt from scratch.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;

namespace Bird_Assassin
{
    class cObstacleManager
    {
        /// <summary>
        /// Selects which bonus-round coin variant AddCoinBonusRound builds; the value is stored on
        /// the coin before its Initialize runs.
        /// </summary>
        public enum BONUS_ROUND_COINS
        {
            Coins1,
            Coins2,
            Coins3
        }

        /// <summary>
        /// Every obstacle added here, in insertion order; that order is the order of updating,
        /// drawing and collision handling, and FindLastObstacle returns its tail.
        /// </summary>
        protected List<cObstacle> mObstacles = new List<cObstacle>();
        protected List<cObstacle> mObstaclesActive = new List<cObstacle>();

        /// <summary>
        /// Places a cObstacle_HurtPlayer at the given X with Y fixed at 0.
        /// </summary>
        public void AddHurtPlayer(float XPos)
        {
            cObstacle_HurtPlayer hurt = new cObstacle_HurtPlayer();
            hurt.Initialize();
            hurt.Position = new Vector2(XPos, 0);
            mObstacles.Add(hurt);
        }

        public void AddSkullPile(float XPos)
        {
            cObstacle_SkullPile Skull = new cObstacle_SkullPile();
            Skull.Initialize();
            Skull.Position = new Vector2(XPos, 0);
            mObstacles.Add(Skull);
        }

        /// <summary>
        /// Bonus-round objects take an explicit Y instead of one derived from Global.GROUND_Y.
        /// </summary>
        public void AddCanBonusRound(float XPos, float YPos)
        {
            cObstacle_Can_BonusRound can = new cObstacle_Can_BonusRound();
            can.Initialize();
            can.Position = new Vector2(XPos, YPos);
            mObstacles.Add(can);
        }

        public void AddMiniGunBonusRound(float XPos, float YPos)
        {
            cObstacle_MiniGun_BonusRound gun = new cObstacle_MiniGun_BonusRound();
            gun.Initialize();
            gun.Position = new Vector2(XPos, YPos);
            mObstacles.Add(gun);
        }

        public void AddCoinBonusRound(float XPos, float YPos, BONUS_ROUND_COINS CoinType)
        {
            cObstacle_Coin_BonusRound coin = new cObstacle_Coin_BonusRound();
            // CoinRound is assigned before Initialize, so Initialize already sees the chosen coin
            // type.
            coin.CoinRound = CoinType;
            coin.Initialize();
            coin.Position = new Vector2(XPos, YPos);
            mObstacles.Add(coin);
        }

        /// <summary>
        /// Expands a coin pattern into separate cObstacle_Coin objects spaced 50 units apart around
        /// (XPos, YPos). SingleCoin adds 1 coin, the two three-coin types add 3 and FiveCoinsCross
        /// adds 5, while any other Coin_Type value adds nothing. Example: FiveCoinsCross at (2090,
        /// 117) yields (2090,117), (2090,167), (2090,67), (2040,117) and (2140,117).
        /// </summary>
        public void AddCoin(cObstacle_Coin.Coin_Type CoinType, float XPos, float YPos)
        {
            if(CoinType == cObstacle_Coin.Coin_Type.SingleCoin)
            {
                cObstacle_Coin coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos);
                mObstacles.Add(coin);
            }
            else if(CoinType == cObstacle_Coin.Coin_Type.ThreeCoinsHorizontal)
            {
                // Horizontal row: the coins are appended as centre, then X+50, then X-50, so list
                // order is not left to right.
                cObstacle_Coin coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos + 50, YPos);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos - 50, YPos);
                mObstacles.Add(coin);
            }
            else if(CoinType == cObstacle_Coin.Coin_Type.ThreeCoinsVerticle)
            {
                cObstacle_Coin coin;

                // Vertical column at Y, Y+50 and Y-50; with XNA screen coordinates, Y+50 lies
                // lower on screen.
                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos + 50);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos - 50);
                mObstacles.Add(coin);
            }
            else if(CoinType == cObstacle_Coin.Coin_Type.FiveCoinsCross)
            {
                cObstacle_Coin coin;

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos); 
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos + 50);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin(); 
                coin.Initialize();
                coin.Position = new Vector2(XPos, YPos - 50);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos - 50, YPos);
                mObstacles.Add(coin);

                coin = new cObstacle_Coin();
                coin.Initialize();
                coin.Position = new Vector2(XPos + 50, YPos);
                mObstacles.Add(coin);
            }
        }

        /// <summary>
        /// Creates a bird spawn marker at X with Y 0 and returns it so the caller can adjust it
        /// further. BirdType, an optional texture and NumberToSpawn are all set before Initialize.
        /// A null or empty TextureName skips the texture load and the offset changes entirely.
        /// </summary>
        public cObstacle AddBirdSpawn(float XPos, BIRD_TYPE BirdType, int NumberToSpawn, string TextureName)
        {
            cObstacle_SpawnBird newBird = new cObstacle_SpawnBird();            
            newBird.BirdType = BirdType;
            
            if(TextureName != null)
            {
                if(TextureName.Length > 0)
                {
                    // The texture is loaded through the engine's content manager, and CenterOffset
                    // starts at half its size with integer division. It is then shifted by 610,
                    // plus another 50 for Truck1. Example: a 200x101 texture gives (100, 50-610 =
                    // -560), and -610 for Truck1.
                    newBird.Graphic = cGameEngine.Content.Load<Texture2D>(TextureName);
                    newBird.CenterOffset.X = newBird.Graphic.Width / 2;
                    newBird.CenterOffset.Y = newBird.Graphic.Height / 2;
                    newBird.CenterOffset.Y -= 610;

                    if(BirdType == BIRD_TYPE.Truck1)
                        newBird.CenterOffset.Y -= 50;
                }
            }
            
            newBird.BirdNumberToSpawn = NumberToSpawn;
            newBird.Initialize();
            newBird.Position = new Vector2(XPos, 0);
            mObstacles.Add(newBird);
            return newBird;
        }

        /// <summary>
        /// YPosOffset is added to Global.GROUND_Y, so 0 sits on the ground and negative values
        /// place the object higher on screen. Example: -240 gives GROUND_Y-240. The other platform,
        /// tree and pole methods follow the same rule.
        /// </summary>
        public void AddPlatformLarge(float XPos, float YPosOffset)
        {
            cObstacle_PlatformLarge Platform = new cObstacle_PlatformLarge();
            Platform.Initialize();
            Platform.Position = new Vector2(XPos, Global.GROUND_Y + YPosOffset);
            mObstacles.Add(Platform);
        }

        public void AddPlatformMedium(float XPos, float YPosOffset)
        {
            cObstacle_PlatformMedium Platform = new cObstacle_PlatformMedium();
            Platform.Initialize();
            Platform.Position = new Vector2(XPos, Global.GROUND_Y + YPosOffset);
            mObstacles.Add(Platform);
        }

        public void AddPlatformSmall(float XPos, float YPosOffset)
        {
            cObstacle_PlatformSmall Platform = new cObstacle_PlatformSmall();
            Platform.Initialize();
            Platform.Position = new Vector2(XPos, Global.GROUND_Y + YPosOffset);
            mObstacles.Add(Platform);
        }

        public void AddTreePine(float XPos, float YPosOffset)
        {
            cObstacle_TreePine pine = new cObstacle_TreePine();
            pine.Initialize();
            pine.Position = new Vector2(XPos, Global.GROUND_Y + YPosOffset);
            mObstacles.Add(pine);
        }

        public void AddTelephonePole(float XPos, float YPosOffset)
        {
            cObstacle_TelephonePole pole = new cObstacle_TelephonePole();
            pole.Initialize();
            pole.Position = new Vector2(XPos, Global.GROUND_Y + YPosOffset);
            mObstacles.Add(pole);
        }

        public void AddTreeOak(float XPos, float YPosOffset)
        {
            cObstacle_TreeOak tree = new cObstacle_TreeOak();
            tree.Initialize();
            tree.Position = new Vector2(XPos, Global.GROUND_Y + YPosOffset);
            mObstacles.Add(tree);
        }

        /// <summary>
        /// Chicken spawn marker at X with Y 0, the same as the bird spawn marker but with no
        /// configuration.
        /// </summary>
        public void AddChickenSpawn(float XPos)
        {
            cObstacle_SpawnChicken Chicken = new cObstacle_SpawnChicken();
            Chicken.Initialize();
            Chicken.Position = new Vector2(XPos, 0);
            mObstacles.Add(Chicken);
        }

        /// <summary>
        /// Initialize takes the content name here, and the object is returned so the caller can
        /// keep a handle to it.
        /// </summary>
        public cObstacle_Text AddText(float XPos, float YPos, string FileName)
        {
            cObstacle_Text Object = new cObstacle_Text();
            Object.Initialize(FileName);
            Object.Position = new Vector2(XPos, YPos);
            mObstacles.Add(Object);
            return Object;
        }

        /// <summary>
        /// Returns the marker so the round can keep it; cRound04 stores it and tests its
        /// VisibleOnScreen to stop bird spawning.
        /// </summary>
        public cObstacle_EndOfLevel AddEndOfLevel(float XPos, string FileName)
        {
            cObstacle_EndOfLevel eol = new cObstacle_EndOfLevel();
            eol.Initialize(FileName);
            eol.Position = new Vector2(XPos, 0);
            mObstacles.Add(eol);
            return eol;
        }

        public void AddBushGround(float XPos)
        {
            cObstacle_BushFloor Object = new cObstacle_BushFloor();
            Object.Initialize();
            Object.Position = new Vector2(XPos, Global.GROUND_Y);
            mObstacles.Add(Object);
        }

        /// <summary>
        /// The three mushroom methods use fixed absolute Y values (687, 677, 682) rather than
        /// Global.GROUND_Y, so changing GROUND_Y does not move them.
        /// </summary>
        public void AddMushroom1(float XPos)
        {
            cObstacle_Mushroom1 Mushroom = new cObstacle_Mushroom1();
            Mushroom.Initialize();
            Mushroom.Position = new Vector2(XPos, 687);
            mObstacles.Add(Mushroom);
        }

        public void AddMushroom2(float XPos)
        {
            cObstacle_Mushroom2 Mushroom = new cObstacle_Mushroom2();
            Mushroom.Initialize();
            Mushroom.Position = new Vector2(XPos, 677);
            mObstacles.Add(Mushroom);
        }

        public void AddMushroom3(float XPos)
        {
            cObstacle_Mushroom3 Mushroom = new cObstacle_Mushroom3();
            Mushroom.Initialize();
            Mushroom.Position = new Vector2(XPos, 682);
            mObstacles.Add(Mushroom);
        }

        public void AddBush(float XPos)
        {
            cObstacle Object = new cObstacle_Bush();
            Object.Initialize();
            Object.Position = new Vector2(XPos, Global.GROUND_Y);
            mObstacles.Add(Object);
        }

        public void AddBushSmall(float XPos)
        {
            cObstacle Object = new cObstacle_BushSmall();
            Object.Initialize();
            Object.Position = new Vector2(XPos, Global.GROUND_Y);
            mObstacles.Add(Object);
        }

        public void AddRock(float XPos, float YPos)
        {
            cObstacle_Rock Rock = new cObstacle_Rock();
            Rock.Initialize();
            Rock.Position = new Vector2(XPos, YPos);
            mObstacles.Add(Rock);
        }

        /// <summary>
        /// Ground-level overload that forwards to AddRock with Global.GROUND_Y as Y; AddRockSmall
        /// has the same pair.
        /// </summary>
        public void AddRock(float XPos)
        {
            AddRock(XPos, Global.GROUND_Y);
        }

        public void AddRockSmall(float XPos, float YPos)
        {
            cObstacle_RockSmall Rock = new cObstacle_RockSmall();
            Rock.Initialize();
            Rock.Position = new Vector2(XPos, YPos);
            mObstacles.Add(Rock);
        }

        public void AddRockSmall(float XPos)
        {
            AddRockSmall(XPos, Global.GROUND_Y);
        }

        public void AddTrap(float XPos)
        {
            cObstacle_Trap Object = new cObstacle_Trap();
            Object.Initialize();
            Object.Position = new Vector2(XPos, Global.GROUND_Y);
            mObstacles.Add(Object);
        }

        /// <summary>
        /// Appends the object as is; neither Initialize nor a position is applied here, so the
        /// caller must supply a ready object.
        /// </summary>
        public void Add(cObstacle O)
        {
            mObstacles.Add(O);
        }

        /// <summary>
        /// Returns the most recently added obstacle, or null when the list is empty.
        /// </summary>
        public cObstacle FindLastObstacle()
        {
            cObstacle obs = null;
            if(mObstacles.Count > 0)
                obs = mObstacles[mObstacles.Count - 1];

            return obs;
        }

        /// <summary>
        /// Checks every obstacle rather than stopping at the first hit. An obstacle counts only
        /// when its CollisionRect intersects Rect and it is both Visible and Enabled; then
        /// ProcessCollision(Unit) runs. The return value is the last counting obstacle in list
        /// order, or null if none hit.
        /// </summary>
        public cObstacle CheckCollision(cBaseUnit Unit, cCollisionRect Rect)
        {
            cObstacle obs = null;
            cObstacle obsTemp = null;
            bool Collided = false;
            for(int i = 0; i < mObstacles.Count; ++i)
            {
                obs = mObstacles[i];

                Collided = obs.CollisionRect.Intersects(Rect);
                if(Collided && obs.Visible && obs.Enabled)
                {
                    obs.ProcessCollision(Unit);
                    // PreviousCollision is written only when Unit's exact runtime type is cPlayer,
                    // so a subclass of cPlayer or any other unit leaves the flag untouched. The
                    // flag therefore reflects the player's latest check.
                    if(Unit.GetType() == typeof(cPlayer))
                        obs.PreviousCollision = true;
                    obsTemp = obs;
                }
                else if(Unit.GetType() == typeof(cPlayer))
                {
                    obs.PreviousCollision = false;
                }
            }            

            return obsTemp;           
        }

        public void RemoveAll()
        {
            mObstacles.Clear();
        }

        /// <summary>
        /// Only obstacles that are both Enabled and Visible update. Subclasses such as the rocks
        /// and the oak recompute their collision rectangle in Update, so a skipped obstacle keeps
        /// its last rectangle.
        /// </summary>
        public void Update(cRound Round)
        {
            for (int i = 0; i < mObstacles.Count; ++i)
            {
                cObstacle obs = mObstacles[i];

                if (obs.Enabled && obs.Visible)
                    obs.Update(Round);
            }
        }

        /// <summary>
        /// Only Visible is checked here, so an obstacle that is disabled but still visible is drawn
        /// but not updated.
        /// </summary>
        public void Draw(cRound Round)
        {
            for(int i = 0; i < mObstacles.Count; ++i)
            {
                cObstacle obs = mObstacles[i];

                if (obs.Visible)
                    obs.Draw(Round);
            }
        }
    }
}
