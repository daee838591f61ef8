/*
 * Shows a purchase confirmation over a tiled dark background, with Buy and Cancel buttons. The
 * caller must set ItemToPurchase before Buy can run, because Button_Buy reads it directly.
 * Activate resets Result to None and picks controller or mouse artwork for the buttons. A click,
 * or the A or B controller button, then leads to Button_Buy or Button_Cancel, which set Result to
 * Yes or No and remove the pop-up from its parent form.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameEngine;
using System;

namespace Bird_Assassin
{
    class cPopUp_PurchaseConfirmation : cPopUp
    {
        public cGunMart_Item ItemToPurchase = null;

        private Texture2D mTileBackground;
        private Texture2D mText;
        public cPopUp_PurchaseConfirmation(String Background)
            : base(Background)
        {
            // Update maps A and B straight to Buy and Cancel rather than relying on button
            // navigation.
            NavigateButtons = false;
        }

        public override void Initialize()
        {
            base.Initialize();

            mTileBackground = cGameEngine.Content.Load<Texture2D>("Menu/New/Tile_Dark");

            mText = cGameEngine.Content.Load<Texture2D>("Marketplace/Gunmart_PurchaseConfirmation");




            // Buy is added first and Cancel second, and Activate relies on that order through
            // mButtons[0] and mButtons[1]. Each clickable region sits 4 pixels inside the button's
            // drawn position.
            cButton Button = new cButton(425, 342,cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy"),
                                                cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Active"));
            Button.ButtonProc = Button_Buy;
            Button.ClickableRegion = new Rectangle(429, 346, 255, 55);
            Button.Visible = true;
            ButtonAdd(Button);

            Button = new cButton(685, 342,cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Cancel"),
                                            cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Cancel_Active"));
            Button.ButtonProc = Button_Cancel;
            Button.ClickableRegion = new Rectangle(689, 346, 255, 55);
            Button.Visible = true;
            ButtonAdd(Button);

            ButtonsUnSelectAll();
        }

        private void Button_Buy(cButton Button)
        {
            // Buying records the item on the player, flags the list entry as bought and subtracts
            // its Price from the player's Money, so the shop shows the item as owned once the
            // pop-up closes.
            Global.ActivePlayer.ItemPurchased(ItemToPurchase.ItemType);
            ItemToPurchase.Purchased = true;
            Global.ActivePlayer.Money -= ItemToPurchase.Price;

            this.Result = POPUP_RESULT.Yes;
            ParentForm.PopUpRemove();

            cGameEngine.AudioManager.PlayQuick("fx_Purchase_Register");

            // Clearing the A press stops other code that reads ButtonJustPressedA in this same
            // frame from acting again on the press that confirmed the purchase.
            cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
        }

        private void Button_Cancel(cButton Button)
        {
            this.Result = POPUP_RESULT.No;
            ParentForm.PopUpRemove();

            cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController] = false;
            
        }

        public override void Activate()
        {
            base.Activate();
            this.Result = POPUP_RESULT.None;

            // While the mouse is asleep the buttons show controller artwork, and otherwise they
            // show the mouse versions. Reloading on every Activate keeps the artwork matched to
            // the input device in use when the pop-up opens.
            if (cMouse.Sleeping == true)
            {
                mButtons[0].ButtonGraphic = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Xbox");
                mButtons[0].ButtonGraphicHighlight = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Active_Xbox");

                mButtons[1].ButtonGraphic = cGameEngine.Content.Load<Texture2D>("Marketplace/Button_Cancel_PCxbox");
                mButtons[1].ButtonGraphicHighlight = cGameEngine.Content.Load<Texture2D>("Marketplace/Button_Cancel_Active_PCxbox");
            }
            else
            {
                mButtons[0].ButtonGraphic = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy");
                mButtons[0].ButtonGraphicHighlight = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Buy_Active");

                mButtons[1].ButtonGraphic = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Cancel");
                mButtons[1].ButtonGraphicHighlight = cGameEngine.Content.Load<Texture2D>("Marketplace/GunMart_Cancel_Active");
            }
        }

        public override void Deactivate()
        {
            base.Deactivate();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);


            // A and B act as Buy and Cancel whichever button is highlighted. Both handlers ignore
            // their Button argument, so null is passed.
            if (cGameEngine.InputManager.ButtonJustPressedA[(int)Global.ActivePlayer.ActiveController])
            {
                Button_Buy(null);

            }
            if (cGameEngine.InputManager.ButtonJustPressedB[(int)Global.ActivePlayer.ActiveController])
            {
                Button_Cancel(null);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // Covers the whole screen with 64 pixel tiles. The last row and column may run past
            // the edge when the screen size is not a multiple of 64.
            for (int x = 0; x < cGameEngine.SCREEN_W; x += 64)
            {
                for (int y = 0; y < cGameEngine.SCREEN_H; y += 64)
                {
                    cGameEngine.SpriteBatch.Draw(mTileBackground, new Vector2(x, y), Color.White);
                }
            }

            cGameEngine.SpriteBatch.Draw(mText, new Vector2(432, 280), Color.White);
        }
    }
}
