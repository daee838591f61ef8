/*
 * Runs the gun shop screen: a carousel of fifteen items that the player browses with on-screen
 * arrows or a controller and buys through a confirmation popup. Two state machines drive it. mSM
 * steps through the screen's phases (truck entering, truck coming to rest, then the market
 * itself), and mSMMoney shows feedback on the money display (normal, flashing red, shaking lock).
 * Controller browsing and all buying react only while mSM is in ShowMarket and no popup is open,
 * and Draw shows the carousel only in that phase. A purchase is offered only when the item's
 * prerequisite is owned and the player's money covers the price; otherwise mSMMoney switches to
 * its lock-shake or red-flash state. Items are looked up by MP_ITEMS value, so mItems must keep
 * the enum's order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;
using Microsoft.Xna.Framework.Content;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace Bird_Assassin
{
    public class cForm_GunMart : cForm
    {
			   /// <summary>
			   /// These values serve as state ids. SetStateById receives them, the form compares
			   /// them with CurrentState().StateId, and cState_GunMart_ShowMarket takes its id from
			   /// ShowMarket, so reordering them changes which state each id selects.
			   /// </summary>
			   public enum STATE_GUNMART
			   { 
                   TruckEnter,
                   TruckComeToRest,
				   ShowMarket
			   };
			   
			   /// <summary>
			   /// Ids for the money-feedback machine mSMMoney. Moving to another item resets it to
			   /// Normal, a purchase without enough money sets FlashingRed, and a purchase whose
			   /// prerequisite item is not owned sets ShakeLock.
			   /// </summary>
			   public enum STATE_MONEY
			   {
                  Normal,
                  FlashingRed,
                  ShakeLock
			   };
			
			   /// <summary>
			   /// Each value's integer is that item's index in mItems, because Initialize adds the
			   /// items in exactly this order (GunRifleLight at 0 up to ArmorPiercingRounds at 14).
			   /// HealthJugUsed and Reset cast these values to index the list, so a new item needs
			   /// the same position in both places.
			   /// </summary>
			   public enum MP_ITEMS
			   {
                     GunRifleLight,
                     GunRifleHeavy,
                     GunRifleAssault,
                     GunShotgunLight,
                     GunShotgunHeavy,
                     GunShotgunAuto,
                     GunMiniGun,
                     HealthJug,
                     KevlarVestLight,
                     KevlarVestHeavy,
                     SpeedLoader,
                     SpeedLoaderUltra,
                     SonicEmiter,
                     LaserSight,
                     ArmorPiercingRounds
			   };
			
		        //states
		       cStateMachine mSM = new cStateMachine();
		       /// <summary>
		       /// mSM above runs the screen phases, and this second machine runs alongside it for
		       /// the money display. It is updated every frame in Update but drawn only when Draw
		       /// gets past its ShowMarket check.
		       /// </summary>
		       cStateMachine mSMMoney = new cStateMachine();
               
		               /// <summary>
		               /// Carousel contents in display order; an item may name a DependantItem that
		               /// must be owned before it can be bought.
		               /// </summary>
		               public List<cGunMart_Item> mItems = new List<cGunMart_Item>();
		               Texture2D mLock;
		               Texture2D mCheck;
		               Texture2D mPurchased;
		               /// <summary>
		               /// Index of the item in the centre slot, kept between 0 and mItems.Count - 1
		               /// by every browse handler. Activate does not reset it, so the carousel
		               /// reopens on the last item viewed.
		               /// </summary>
		               int ItemIndex;
		               /// <summary>
		               /// Added only to the centre slot's padlock position in Draw. It is public,
		               /// and the lock-shake state is constructed with a reference to this form.
		               /// </summary>
		               public Vector2 LockOffset = Vector2.Zero;
		               
		               /// <summary>
		               /// Tint for the two outer slots, with a lower alpha (40) than LightGreyOut
		               /// (80), which is used for the two slots beside the centre.
		               /// </summary>
		               Color HeavyGreyOut = new Color(255, 255, 255, 40);
		               Color LightGreyOut = new Color(255, 255, 255, 80);
		               /// <summary>
		               /// Five slot positions from left to right, about 167 pixels apart at the
		               /// same height. ItemPos3 is the centre slot holding ItemIndex, and ItemPos1
		               /// and ItemPos5 hold the items two places away.
		               /// </summary>
		               Vector2 ItemPos1 = new Vector2(239,115);
		               Vector2 ItemPos2 = new Vector2(407,115);
		               Vector2 ItemPos3 = new Vector2(574,115);
		               Vector2 ItemPos4 = new Vector2(742,115);
		               Vector2 ItemPos5 = new Vector2(908, 115);
		               Vector2 ItemDescPos = new Vector2(222, 284);
		               
		               /// <summary>
		               /// Added to a slot position to place the owned checkmark 40 pixels right of
		               /// and below the icon's top-left corner.
		               /// </summary>
		               Vector2 CheckOffset = new Vector2(40, 40);
		               
		               //Fonts
		               SpriteFont mFont;
		               
		               /// <summary>
		               /// One popup instance is reused for every purchase; the buy handlers set its
		               /// ItemToPurchase just before adding it.
		               /// </summary>
		               cPopUp_PurchaseConfirmation mPopUpPurchaseConfirmation;
		               
		               /// <summary>
		               /// Mouse and controller variants of the Buy and Go Hunting artwork; Update
		               /// copies one set into the two buttons every frame.
		               /// </summary>
		               Texture2D mButtonBuyPC;
		               Texture2D mButtonBuyPCActive;
		               
		               Texture2D mButtonBuyController;
		               Texture2D mButtonBuyControllerActive;

                       Texture2D mButtonGoHuntingPC;
                       Texture2D mButtonGoHuntingPCActive;

                       Texture2D mButtonGoHuntingController;
                       Texture2D mButtonGoHuntingControllerActive;
		       
		               /// <summary>
		               /// Loads both input variants of the button artwork up front, so Update can
		               /// swap them each frame without loading anything, and sets the base form's
		               /// NavigateButtons flag to false.
		               /// </summary>
		               public cForm_GunMart(string Background, string Name) : base(Background, Name)
		               {
                           //set some bools to false
                           NavigateButtons = false;
                           
                           
                           //load buttons now
                           this.mButtonBuyPC = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy");
                           this.mButtonBuyPCActive = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Active");
                           
                           this.mButtonBuyController = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Xbox");
                           this.mButtonBuyControllerActive = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Active_Xbox");
                 
                           this.mButtonGoHuntingPC = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_GoHunting");
                           this.mButtonGoHuntingPCActive = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_GoHunting_Active");
                 
                           this.mButtonGoHuntingController = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_GoHunting_Xbox");
                           this.mButtonGoHuntingControllerActive = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_GoHunting_Active_Xbox");
                       }
		       
		               /// <summary>
		               /// Builds both state machines, loads the shared textures, creates the four
		               /// buttons and fills the fifteen-item catalogue. The buttons start hidden,
		               /// and ShowMarket's OnEnter makes them visible, so they appear only once the
		               /// phase machine enters ShowMarket.
		               /// </summary>
		               public override void Initialize()
		               {
		                  base.Initialize();
		                  
		                  //add transition (which is a state)
		                  mSM.Add(new cState(-1));
		                  // Phase states: Activate starts the machine at TruckEnter, and
		                  // ShowMarket is the state in which the form accepts browsing and buying.
		                  mSM.Add(new cState_GunMart_TruckEnter());
		                  mSM.Add(new cState_GunMart_TruckComeToRest());
						  mSM.Add(new cState_GunMart_ShowMarket());
		               
		                  mSMMoney.Add(new cState_MoneyNormal());
						  mSMMoney.Add(new cState_MoneyFlashingRed());
						  // Unlike the other money states, the lock-shake state is given this
						  // form.
						  mSMMoney.Add(new cState_LockShake(this));
		               
		                  mFont = cGameEngine.Content.Load<SpriteFont>("Kristen ITC");
		                  
		                  mLock = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_LOCK");
		                  
		                  mPurchased = cGameEngine.Content.Load<Texture2D>("Marketplace/Purchased");
		                  mCheck = cGameEngine.Content.Load<Texture2D>("Marketplace/GreenCheckmark");
		                  
		                  // Created once here and reused; each purchase attempt points it at the
		                  // selected item.
		                  mPopUpPurchaseConfirmation = new cPopUp_PurchaseConfirmation("");
		                  
		                  //Add left/right arrow buttons
		                   cButton LeftButton = new cButton(155,
									   134,
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/Gunmart_Arrow_Left"),
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/Gunmart_Arrow_Left_Active"));
		                   LeftButton.ButtonProc = Button_Left;
		                   // The clickable area starts at the arrow's draw position and is 75 by
		                   // 100 pixels.
		                   LeftButton.ClickableRegion = new Rectangle(155,134,75,100);
					       LeftButton.Visible = false;
		                   ButtonAdd(LeftButton);
		                   
		                   cButton RightButton = new cButton(1061,
									   134,
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/Gunmart_Arrow_Right"),
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/Gunmart_Arrow_Right_Active"));
		                   RightButton.ButtonProc = Button_Right;
		                   RightButton.ClickableRegion = new Rectangle(1061,134,75,100);
					       RightButton.Visible = false;
		                   ButtonAdd(RightButton);
		                   
		                   // Added third, after the two arrows. Update addresses this button as
		                   // mButtons[2] and Go Hunting as mButtons[3], so this add order must be
		                   // kept.
		                   cButton BuyButton = new cButton(155,
									   560,
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy"),
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Active"));
		                   BuyButton.ButtonProc = Button_Buy;
		                   BuyButton.ClickableRegion = new Rectangle(155,560,255,55);
					       // Hidden until the ShowMarket state's OnEnter makes every button of the
					       // current form visible.
					       BuyButton.Visible = false;
		                   ButtonAdd(BuyButton);
		                   
		                   cButton GoHuntingButton = new cButton(385,
									   560,
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_GoHunting"),
		                                             cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_GoHunting_Active"));
		                   // Leads to the same Map transition as the Y button in Update.
		                   GoHuntingButton.ButtonProc = Button_GoHunting;
		                   GoHuntingButton.ClickableRegion = new Rectangle(385,560,255,55);
					       GoHuntingButton.Visible = false;
		                   ButtonAdd(GoHuntingButton);
		                  
		                   // Catalogue entries. Price is compared with the player's money,
		                   // Purchased marks ownership, DependantItem names the item that must be
		                   // owned first, and Lock is the notice drawn when that prerequisite is
		                   // missing.
		                   cGunMart_Item rifle = new cGunMart_Item();
                                   rifle.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_LightRifle");
                                   rifle.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_LightRifle");
                                   // The light rifle costs nothing and starts owned, and Reset
                                   // keeps it owned, so it is the starting weapon and the root of
                                   // the rifle chain.
                                   rifle.Price = 0;
                                   rifle.Purchased = true;
                                   rifle.DependantItem = null;
                                   rifle.ItemType = cForm_GunMart.MP_ITEMS.GunRifleLight;
                           mItems.Add(rifle);
                           
                           cGunMart_Item rifle2 = new cGunMart_Item();
                                   rifle2.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_HeavyRifle");
                                   rifle2.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_HeavyRifle");
                                   rifle2.Price = 500;
                                   rifle2.Purchased = false;
                                   // Requires the light rifle, which starts owned, so the heavy
                                   // rifle can be bought from the start.
                                   rifle2.DependantItem = rifle;
                                   rifle2.ItemType = cForm_GunMart.MP_ITEMS.GunRifleHeavy;
                           mItems.Add(rifle2);
                           
                           cGunMart_Item rifle3 = new cGunMart_Item();
                                   rifle3.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_AssaultRifle");
                                   rifle3.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_AssaultRifle");
                                   // Drawn at (777, 236) over the description while the
                                   // prerequisite is not owned.
                                   rifle3.Lock = cGameEngine.Content.Load<Texture2D>("Marketplace/Lock_AssaultRifle");
                                   rifle3.Price = 4000;
                                   rifle3.Purchased = false;
                                   // Completes the chain light rifle, heavy rifle, assault rifle;
                                   // buying the whole chain from the start costs 500 + 4000 =
                                   // 4500.
                                   rifle3.DependantItem = rifle2;
                                   rifle3.ItemType = cForm_GunMart.MP_ITEMS.GunRifleAssault;
                           mItems.Add(rifle3);
                           
                           cGunMart_Item shotgun = new cGunMart_Item();
                                   shotgun.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_Shotgun");
                                   shotgun.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_Shotgun");
                                   // Base of the shotgun chain: it has no prerequisite, but unlike
                                   // the light rifle it starts unowned; the full chain costs 2000
                                   // + 8000 + 10000 = 20000.
                                   shotgun.Price = 2000;
                                   shotgun.Purchased = false;
                                   shotgun.DependantItem = null;
                                   shotgun.ItemType = cForm_GunMart.MP_ITEMS.GunShotgunLight;
                           mItems.Add(shotgun);
                           
                           cGunMart_Item shotgun2 = new cGunMart_Item();
                                   shotgun2.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_HeavyShotgun");
                                   shotgun2.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_HeavyShotgun");
                                   shotgun2.Lock = cGameEngine.Content.Load<Texture2D>("Marketplace/Lock_HeavyShotgun");
                                   shotgun2.Price = 8000;
                                   shotgun2.Purchased = false;
                                   shotgun2.DependantItem = shotgun;
                                   shotgun2.ItemType = cForm_GunMart.MP_ITEMS.GunShotgunHeavy;
                           mItems.Add(shotgun2);
                           
                           cGunMart_Item shotgun3 = new cGunMart_Item();
                                   shotgun3.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_AutoShotgun");
                                   shotgun3.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_AutoShotgun");
                                   shotgun3.Lock = cGameEngine.Content.Load<Texture2D>("Marketplace/Lock_AutoShotgun");
                                   shotgun3.Price = 10000;
                                   shotgun3.Purchased = false;
                                   shotgun3.DependantItem = shotgun2;
                                   shotgun3.ItemType = cForm_GunMart.MP_ITEMS.GunShotgunAuto;
                           mItems.Add(shotgun3);
                           
                           cGunMart_Item gun = new cGunMart_Item();
                                   gun.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_Minigun");
                                   gun.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Gun_MiniGun");
                                   gun.Price = 20000;
                                   gun.Purchased = false;
                                   // Has no prerequisite, so it can be bought directly once the
                                   // player has 20000.
                                   gun.DependantItem = null;
                                   gun.ItemType = cForm_GunMart.MP_ITEMS.GunMiniGun;
                           mItems.Add(gun);
                           
                           cGunMart_Item health = new cGunMart_Item();
                                   health.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_HealthJug");
                                   health.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_HealthJug");
                                   // The health jug is consumable: HealthJugUsed clears its
                                   // Purchased flag so it can be bought again for 100.
                                   health.Price = 100;
                                   health.Purchased = false;
                                   health.DependantItem = null;
                                   health.ItemType = cForm_GunMart.MP_ITEMS.HealthJug;
                           mItems.Add(health);
                           
                           cGunMart_Item vest = new cGunMart_Item();
                                   vest.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_ThinKevlarVest");
                                   vest.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_ThinKevlarVest");
                                   vest.Price = 1000;
                                   vest.Purchased = false;
                                   vest.DependantItem = null;
                                   vest.ItemType = cForm_GunMart.MP_ITEMS.KevlarVestLight;
                           mItems.Add(vest);
                           
                           cGunMart_Item vest2 = new cGunMart_Item();
                                   vest2.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_ThickKevlarVest");
                                   vest2.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_ThickKevlarVest");
                                   vest2.Lock = cGameEngine.Content.Load<Texture2D>("Marketplace/Lock_ThickKevlarVest");
                                   vest2.Price = 5000;
                                   vest2.Purchased = false;
                                   vest2.DependantItem = vest;
                                   vest2.ItemType = cForm_GunMart.MP_ITEMS.KevlarVestHeavy;
                           mItems.Add(vest2);
                           
                           cGunMart_Item ammo = new cGunMart_Item();
                                   ammo.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_SpeedLoader");
                                   ammo.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_SpeedLoader");
                                   ammo.Price = 2000;
                                   ammo.Purchased = false;
                                   ammo.DependantItem = null;
                                   ammo.ItemType = cForm_GunMart.MP_ITEMS.SpeedLoader;
                           mItems.Add(ammo);
                           
                           cGunMart_Item ammo2 = new cGunMart_Item();
                                   ammo2.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_UltraSpeedLoader");
                                   ammo2.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_UltraSpeedLoader");
                                   ammo2.Lock = cGameEngine.Content.Load<Texture2D>("Marketplace/Lock_UltraSpeedLoader");
                                   ammo2.Price = 7500;
                                   ammo2.Purchased = false;
                                   // Needs the plain speed loader first, which makes 2000 + 7500 =
                                   // 9500 for both.
                                   ammo2.DependantItem = ammo;
                                   ammo2.ItemType = cForm_GunMart.MP_ITEMS.SpeedLoaderUltra;
                           mItems.Add(ammo2);
                           
                           cGunMart_Item ac = new cGunMart_Item();
                                   ac.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_SonicEmitter");
                                   ac.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_SonicEmitter");
                                   ac.Price = 3000;
                                   ac.Purchased = false;
                                   ac.DependantItem = null;
                                   ac.ItemType = cForm_GunMart.MP_ITEMS.SonicEmiter;
                           mItems.Add(ac);
                           
                           cGunMart_Item ac2 = new cGunMart_Item();
                                   ac2.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_LaserSight");
                                   ac2.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_LaserSignt");
                                   ac2.Price = 1000;
                                   ac2.Purchased = false;
                                   ac2.DependantItem = null;
                                   ac2.ItemType = cForm_GunMart.MP_ITEMS.LaserSight;
                           mItems.Add(ac2);
                           
                           cGunMart_Item ac3 = new cGunMart_Item();
                                   ac3.Icon = cGameEngine.Content.Load<Texture2D>("Marketplace/Icon_ArmorPiercingBullets");
                                   ac3.Desc = cGameEngine.Content.Load<Texture2D>("Marketplace/Dec_Item_ArmorPiercingBullets");
                                   ac3.Price = 7000;
                                   ac3.Purchased = false;
                                   ac3.DependantItem = null;
                                   ac3.ItemType = cForm_GunMart.MP_ITEMS.ArmorPiercingRounds;
                           mItems.Add(ac3);
                       }
                       
		                   /// <summary>
		                   /// Marks the health jug as not owned so the carousel shows it as buyable
		                   /// again; the enum value doubles as its list index.
		                   /// </summary>
		                   public void HealthJugUsed()
		                   {
		                           mItems[(int)MP_ITEMS.HealthJug].Purchased = false;
		                   }
                       
                           /// <summary>
                           /// Clears ownership of every item, then re-owns the light rifle. That
                           /// second step must come after the ForEach, or the rifle would be
                           /// cleared as well.
                           /// </summary>
                           public void Reset()
                           {
                                   mItems.ForEach(delegate(cGunMart_Item I)
                                   {
                                           I.Purchased = false;
                                   });
                                   
                                           mItems[(int)MP_ITEMS.GunRifleLight].Purchased = true;
                           }
		       
		               /// <summary>
		               /// Runs each time the screen opens. It restarts the phase machine at
		               /// TruckEnter, hides the player's HUD, clears any button selection and
		               /// switches the cursor, and it leaves ItemIndex and the money state as they
		               /// were.
		               /// </summary>
		               public override void Activate()
		               {
                          base.Activate();
                          
                          mSM.SetStateById((int)STATE_GUNMART.TruckEnter);
                          
                          Global.ActivePlayer.HudShow = false;
                          
                          ButtonsUnSelectAll();
                          
                          // The hot spot (19, 12) is the pixel inside the cursor texture that
                          // counts as the pointer position.
                          cMouse.CursorTextureHotSpot = new Vector2(19,12);
                          cMouse.CursorTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/Cursor_GunHand");
					   
                       }
                       
                       /// <summary>
                       /// Stops the shop music that ShowMarket's OnEnter starts, so it does not
                       /// keep playing on the next screen.
                       /// </summary>
                       public override void Deactivate()
                       {
                           base.Deactivate();
                           
                           //stop any music
                           cGameEngine.AudioManager.Stop("GunMart_Music", AudioStopOptions.AsAuthored);
                       }
		               
		               /// <summary>
		               /// Steps one item left with no wrap-around; at index 0 nothing happens, not
		               /// even the sound. Returning the money state to Normal clears any flash or
		               /// shake left over from the previous item.
		               /// </summary>
		               private void Button_Left(cButton Button)
		               {
		                       if (ItemIndex > 0)
		                       {
		                           //play sound
		                           cGameEngine.AudioManager.PlayQuick("fx_Menu_LeftRight");
		                           ItemIndex--;
		                           mSMMoney.SetStateById((int)STATE_MONEY.Normal);
		                       }
		               }
		               
		               /// <summary>
		               /// Steps one item right; with 15 items the index stops at 14.
		               /// </summary>
		               private void Button_Right(cButton Button)
		               {
		                       if (ItemIndex < mItems.Count - 1)
		                       {
		                           //play sound
		                           cGameEngine.AudioManager.PlayQuick("fx_Menu_LeftRight");
		                           ItemIndex++;
		                           mSMMoney.SetStateById((int)STATE_MONEY.Normal);
		                       }
		               }
		               
		               /// <summary>
		               /// Mouse path for a purchase, mirrored by the A-button code in Update; it
		               /// acts only on an unowned item, with no popup open and mSM in ShowMarket.
		               /// For example, with 3000 money on the heavy shotgun (8000, needs the
		               /// shotgun): without the shotgun the lock shakes whatever the money, and
		               /// with it, 3000 &lt; 8000 makes the money flash red.
		               /// </summary>
		               private void Button_Buy(cButton Button)
		               {
		                       if (!mItems[ItemIndex].Purchased && !PopUpIsShowing && mSM.CurrentState().StateId == (int)cForm_GunMart.STATE_GUNMART.ShowMarket)
		                       {
		                           //Confirm that there are no dependancies
		                               if (mItems[ItemIndex].DependantItem == null ||
		                                   mItems[ItemIndex].DependantItem != null && mItems[ItemIndex].DependantItem.Purchased == true)
		                               {
		                                   //Check if you hace the money
		                                   if (Global.ActivePlayer.Money >= mItems[ItemIndex].Price)
		                                   {
		                                           //show popup!
		                                           mPopUpPurchaseConfirmation.ItemToPurchase = mItems[ItemIndex];
		                                           
		                                           // Nothing is spent or marked owned here; the item is
		                                           // only handed to the confirmation popup.
		                                           PopUpAdd(mPopUpPurchaseConfirmation);
		                                   }else
		                                   {
		                                           // The prerequisite is met and only money is short,
		                                           // so the money display flashes red.
		                                           mSMMoney.SetStateById((int)cForm_GunMart.STATE_MONEY.FlashingRed);
		                                   }
		                               }else
		                               {
		                                   // The prerequisite is checked before money, so a locked
		                                   // item shakes the lock even when the player could
		                                   // afford it.
		                                   mSMMoney.SetStateById((int)cForm_GunMart.STATE_MONEY.ShakeLock);
		                               }
		                       }
		               }
		               
		               /// <summary>
		               /// Leaves for the Map form with no transition effect; nothing here checks
		               /// the phase or an open popup.
		               /// </summary>
		               private void Button_GoHunting(cButton Button)
		               {
		                       cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftNone); 
		               }
		       
		               public override void Update(GameTime gameTime)
		               {
		                       // The base update runs first. The Buy and Go Hunting buttons then
		                       // get mouse or controller artwork depending on whether cMouse is
		                       // sleeping, and this is set again every frame.
		                       base.Update(gameTime);

                               //update button textures based on input
                               if (!cMouse.Sleeping)
                               {
                                   //pc/mouse

                                   mButtons[2].ButtonGraphic = mButtonBuyPC;
                                   mButtons[2].ButtonGraphicHighlight = mButtonBuyPCActive;

                                   mButtons[3].ButtonGraphic = mButtonGoHuntingPC;
                                   mButtons[3].ButtonGraphicHighlight = mButtonGoHuntingPCActive;
                               }
                               else
                               {
                                   //use 360 controller!
                                   mButtons[2].ButtonGraphic = mButtonBuyController;
                                   mButtons[2].ButtonGraphicHighlight = mButtonBuyControllerActive;

                                   mButtons[3].ButtonGraphic = mButtonGoHuntingController;
                                   mButtons[3].ButtonGraphicHighlight = mButtonGoHuntingControllerActive;
                               }

		                       //Controller
		                       if (!PopUpIsShowing && mSM.CurrentState().StateId == (int)cForm_GunMart.STATE_GUNMART.ShowMarket)
		                       { 
		                       // Controller browsing mirrors Button_Right and Button_Left with the
		                       // same bounds, but only while no popup is open and mSM is in
		                       // ShowMarket. Only the active player's controller is read, through
		                       // its index into the input arrays.
		                       if (cGameEngine.InputManager.DPadJustPressedRight[(int)Global.ActivePlayer.ActiveController] ||
		                           cGameEngine.InputManager.ThumbstickLeftJustPressedRight[(int)Global.ActivePlayer.ActiveController])
		                       {
		                               if (ItemIndex < mItems.Count - 1)
		                               {
		                                   //play sound
		                                   cGameEngine.AudioManager.PlayQuick("fx_Menu_LeftRight");
		                                   ItemIndex++;
		                                   mSMMoney.SetStateById((int)STATE_MONEY.Normal);
		                               }
		                       }
		                       
		                       if (cGameEngine.InputManager.DPadJustPressedLeft[(int)Global.ActivePlayer.ActiveController] ||
		                           cGameEngine.InputManager.ThumbstickLeftJustPressedLeft[(int)Global.ActivePlayer.ActiveController])
		                       {
		                               if (ItemIndex > 0)
		                               {
		                                   //play sound
		                                   cGameEngine.AudioManager.PlayQuick("fx_Menu_LeftRight");
		                                   ItemIndex--;
		                                   mSMMoney.SetStateById((int)STATE_MONEY.Normal);
		                               }
		                       }
		                       }
		                       
		                       // Pressing A on an unowned item runs the same checks as Button_Buy:
		                       // prerequisite first, then money, then the popup.
		                       if (!mItems[ItemIndex].Purchased && cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] && !PopUpIsShowing && mSM.CurrentState().StateId == (int)cForm_GunMart.STATE_GUNMART.ShowMarket)
		                       {
		                           //Confirm that there are no dependancies
		                               if (mItems[ItemIndex].DependantItem == null ||
		                                   mItems[ItemIndex].DependantItem != null && mItems[ItemIndex].DependantItem.Purchased == true)
		                               {
		                                   //Check if you hace the money
		                                   if (Global.ActivePlayer.Money >= mItems[ItemIndex].Price)
		                                   {
		                                           //show popup!
		                                           mPopUpPurchaseConfirmation.ItemToPurchase = mItems[ItemIndex];
		                                           
		                                           PopUpAdd(mPopUpPurchaseConfirmation);
		                                   }else
		                                   {
		                                           mSMMoney.SetStateById((int)cForm_GunMart.STATE_MONEY.FlashingRed);
		                                   }
		                               }else
		                               {
		                                   mSMMoney.SetStateById((int)cForm_GunMart.STATE_MONEY.ShakeLock);
		                               }
		                       }else if(mItems[ItemIndex].Purchased && cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] && !PopUpIsShowing && mSM.CurrentState().StateId == (int)cForm_GunMart.STATE_GUNMART.ShowMarket)
		                       {
		                           // Pressing A on an item that is already owned only plays this
		                           // sound.
		                           cGameEngine.AudioManager.PlayQuick("player_Game_GunMart_Duplicate");
		                       }
		                       
		                       //Buttons Directly
		                       if (cGameEngine.InputManager.ButtonJustPressedY[(int)Global.ActivePlayer.ActiveController])
		                       {
		                               // Y leaves for the map in any phase, even while a popup is
		                               // showing, because this check sits outside the popup and
		                               // ShowMarket guard.
		                               cGameEngine.FormManager.TransitionToNewForm("Map", cFormManager.FORM_TRANSITIONS.ftNone); 
		                       }
		                       
		                       //Update state machines
		                       mSM.Update();
		                       mSMMoney.Update();
		               }

                       //Draw 2D
                       public override void Draw(GameTime gameTime)
                       {
                               // The base form draws first, then the current phase state (in
                               // ShowMarket, the truck and the menu overlay), so the carousel
                               // drawn afterwards lands on top.
                               base.Draw(gameTime);
                               
                               mSM.Draw2D();
                               
                               // Outside ShowMarket the method returns here, so neither the
                               // carousel nor the money feedback at the end is drawn during the
                               // truck phases.
                               if (mSM.CurrentState().StateId != (int)cForm_GunMart.STATE_GUNMART.ShowMarket)return;
                                       //draw icons/desc
                                       if (ItemIndex >= 2)
                                       {
                                               // Slots show ItemIndex - 2 through ItemIndex + 2,
                                               // each only if that index exists. With ItemIndex 0,
                                               // slots 1 and 2 stay empty and items 0, 1, 2 fill
                                               // slots 3 to 5; with ItemIndex 14 of 15, items 12,
                                               // 13, 14 fill slots 1 to 3.
                                               int index = ItemIndex - 2;
                                               
                                                       //Just a grey out, which is a light white
                                               cGameEngine.SpriteBatch.Draw(mItems[index].Icon, ItemPos1, HeavyGreyOut);
                                               
                                                       //Checkmark
                                                       if (mItems[index].Purchased)
                                                       {
                                                               cGameEngine.SpriteBatch.Draw(mCheck, ItemPos1 + CheckOffset, HeavyGreyOut);
                                                       }
                                                       
                                                       //Lock
                                               if (mItems[index].DependantItem != null && mItems[index].DependantItem.Purchased == false)
                                               {
                                                       // A padlock covers any item whose prerequisite is
                                                       // not owned; the same test is repeated for every
                                                       // slot.
                                                       cGameEngine.SpriteBatch.Draw(mLock, ItemPos1, HeavyGreyOut);
                                               }
                                               
                                       }
                                       
                                       if (ItemIndex >= 1)
                                       {
                                               int index = ItemIndex - 1;
                                               cGameEngine.SpriteBatch.Draw(mItems[index].Icon, ItemPos2, LightGreyOut);
                                               if (mItems[index].Purchased)
                                               {
                                                       cGameEngine.SpriteBatch.Draw(mCheck, ItemPos2 + CheckOffset, LightGreyOut);
                                               }
                                               
                                                       //Lock
                                               if (mItems[index].DependantItem != null && mItems[index].DependantItem.Purchased == false)
                                               {
                                                       cGameEngine.SpriteBatch.Draw(mLock, ItemPos2, LightGreyOut);
                                               }
                                       }
                                       
                                       //Current Item
                                   cGameEngine.SpriteBatch.Draw(mItems[ItemIndex].Icon, ItemPos3, Color.White);
										   //desc
										   cGameEngine.SpriteBatch.Draw(mItems[ItemIndex].Desc, ItemDescPos, Color.White);
										   // An owned centre item gets the Purchased banner at
										   // (777, 236), the same spot where a locked item's Lock
										   // notice is drawn.
										   if (mItems[ItemIndex].Purchased)
										   {
												   //purchased
												   cGameEngine.SpriteBatch.Draw(mPurchased, new Vector2(777, 236), Color.White);
										   }
										   
									   if (mItems[ItemIndex].Purchased)
									   {
											   // The checkmark sits at CheckOffset from the centre
											   // icon and is drawn in full colour, unlike the side
											   // slots.
											   cGameEngine.SpriteBatch.Draw(mCheck, ItemPos3 + CheckOffset, Color.White);
									   }
									   
									   //Lock
									   if (mItems[ItemIndex].DependantItem != null && mItems[ItemIndex].DependantItem.Purchased == false)
									   {
											   // Only the centre padlock adds LockOffset, so
											   // changing that offset moves this padlock alone; the
											   // item's own Lock notice goes to (777, 236).
											   cGameEngine.SpriteBatch.Draw(mLock, ItemPos3 + LockOffset, Color.White);
											   cGameEngine.SpriteBatch.Draw(mItems[ItemIndex].Lock, new Vector2(777, 236), Color.White);
									   }
                                       
                                       
                                       // A next item exists; with 15 items this holds up to index
                                       // 13.
                                       if (ItemIndex <= mItems.Count - 2)
                                       {
                                               int index = ItemIndex + 1;
                                               cGameEngine.SpriteBatch.Draw(mItems[index].Icon, ItemPos4, LightGreyOut);
                                               if (mItems[index].Purchased)
                                               {
                                                       cGameEngine.SpriteBatch.Draw(mCheck, ItemPos4 + CheckOffset, LightGreyOut);
                                               }
                                               
                                                       //Lock
                                               if (mItems[index].DependantItem != null && mItems[index].DependantItem.Purchased == false)
                                               {
                                                       cGameEngine.SpriteBatch.Draw(mLock, ItemPos4, LightGreyOut);
                                               }
                                       }
                                       
                                       // Two more items exist to the right; with 15 items this
                                       // holds up to index 12.
                                       if (ItemIndex <= mItems.Count - 3)
                                       {
                                               int index = ItemIndex + 2;
                                               cGameEngine.SpriteBatch.Draw(mItems[index].Icon, ItemPos5, HeavyGreyOut);
                                               if (mItems[index].Purchased)
                                               {
                                                       cGameEngine.SpriteBatch.Draw(mCheck, ItemPos5 + CheckOffset, HeavyGreyOut);
                                               }
                                               
                                                       //Lock
                                               if (mItems[index].DependantItem != null && mItems[index].DependantItem.Purchased == false)
                                               {
                                                       cGameEngine.SpriteBatch.Draw(mLock, ItemPos5, HeavyGreyOut);
                                               }
                                       }
                              
                              //Draw Money State
                              mSMMoney.Draw2D();
                       }
    }
}
