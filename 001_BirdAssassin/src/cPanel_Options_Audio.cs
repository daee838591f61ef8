/*
 * Shows the audio options page, where left and right arrow buttons change the effects, voice and
 * music volumes in steps of 0.1 between 0 and 1. Each press updates the shared value in
 * Global.Options and passes it to the engine's audio manager under a category name. It also
 * resizes a source rectangle that crops the bright volume bar drawn over a dark one. The six
 * buttons are created hidden and registered with the parent form once, in the constructor.
 * Activate sizes the bars from the stored options and shows the buttons, and Deactivate hides them
 * again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using GameEngine;
using System.Windows.Forms;

namespace Bird_Assassin
{
    class cPanel_Options_Audio : cPanel
    {
        /// <summary>
        /// Each label and its bar share one y value, so they sit level on the same row; the effects
        /// row (y 262) is drawn above voice (346) and music (426).
        /// </summary>
        Vector2 mVoiceTextPos = new Vector2(351, 346);
        Vector2 mVoiceBarPos = new Vector2(705, 346);

        Vector2 mMusicTextPos = new Vector2(351, 426);
        Vector2 mMusicBarPos = new Vector2(705, 426);

        Vector2 mEffectsTextPos = new Vector2(351, 262);
        Vector2 mEffectsBarPos = new Vector2(705, 262);

        /// <summary>
        /// Source rectangles into the bright bar texture; only Width changes, from 0 to 256, so the
        /// bright part grows from the left. They start at the full 256 until Activate recomputes
        /// them from the options.
        /// </summary>
        Rectangle EffectsRect = new Rectangle(0, 0, 256, 64);
        Rectangle VoiceRect = new Rectangle(0, 0, 256, 64);
        Rectangle MusicRect = new Rectangle(0, 0, 256, 64);

        cButton mButtonEffectsUp;
        cButton mButtonEffectsDown;

        cButton mButtonVoiceUp;
        cButton mButtonVoiceDown;

        cButton mButtonMusicUp;
        cButton mButtonMusicDown;

        Texture2D mVoiceTextTexture;
        Texture2D mMusicTextTexture;
        Texture2D mEffectsTextTexture;

        /// <summary>
        /// The dark bar is the empty track and the light bar is the filled part drawn on top of it.
        /// </summary>
        Texture2D mVolumnBarDark;
        Texture2D mVolumnBarLight;

        public cPanel_Options_Audio(cPanelManager PanelManager)
            : base(PanelManager)
        {
            mEffectsTextTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/AudioVolume_Sfx");
            mVoiceTextTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/AudioVolume_Voice");
            mMusicTextTexture = cGameEngine.Content.Load<Texture2D>("Menu/New/AudioVolume_Music");

            mVolumnBarDark = cGameEngine.Content.Load<Texture2D>("Menu/New/VolumeBar_Dark");
            mVolumnBarLight = cGameEngine.Content.Load<Texture2D>("Menu/New/VolumeBar");

            
            //EFFECTS
            mButtonEffectsDown = new cButton(666, 260,
                cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left"));

            mButtonEffectsDown.ButtonProc = Button_Effects_Down;
            // The clickable box is 50 by 50 and starts 10 pixels right of the drawn x of 666, so
            // clicks are tested on a box offset from the sprite origin; every left arrow uses this
            // offset, and the right arrows use the same one (944 to 954).
            mButtonEffectsDown.ClickableRegion = new Rectangle(676, 260, 50, 50);
            // The button stays registered with the form for the panel's whole lifetime, so it is
            // kept hidden until Activate shows it.
            mButtonEffectsDown.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonEffectsDown);


            mButtonEffectsUp = new cButton(944, 260,
                cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right"));

            mButtonEffectsUp.ButtonProc = Button_Effects_Up;
            mButtonEffectsUp.ClickableRegion = new Rectangle(954, 260, 50, 50);
            mButtonEffectsUp.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonEffectsUp);

            // VOICE
            mButtonVoiceDown = new cButton(666, 340,
                cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left"));

            mButtonVoiceDown.ButtonProc = Button_Voice_Down;
            mButtonVoiceDown.ClickableRegion = new Rectangle(676, 340, 50, 50);
            mButtonVoiceDown.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonVoiceDown);


            mButtonVoiceUp = new cButton(944, 340,
                cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right"));

            mButtonVoiceUp.ButtonProc = Button_Voice_Up;
            mButtonVoiceUp.ClickableRegion = new Rectangle(954, 340, 50, 50);
            mButtonVoiceUp.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonVoiceUp);


            //MUSIC
            mButtonMusicDown = new cButton(666, 430,
                cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Left"));

            mButtonMusicDown.ButtonProc = Button_Music_Down;
            mButtonMusicDown.ClickableRegion = new Rectangle(676, 430, 50, 50);
            mButtonMusicDown.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonMusicDown);


            mButtonMusicUp = new cButton(944, 430,
                cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right_Dark"), cGameEngine.Content.Load<Texture2D>("Menu/New/Arrow_Right"));

            mButtonMusicUp.ButtonProc = Button_Music_Up;
            mButtonMusicUp.ClickableRegion = new Rectangle(954, 430, 50, 50);
            mButtonMusicUp.Visible = false;
            mPanelManager.ParentForm.ButtonAdd(mButtonMusicUp);

        }

        //EFFECTS
        void Button_Effects_Up(cButton Button)
        {
            // The value is raised by 0.1 and then clamped, so presses at the top hold it at 1; for
            // example 0.95 + 0.1 = 1.05 is clamped to 1.
            Global.Options.EffectsVolume += 0.1f;
            Global.Options.EffectsVolume = MathHelper.Clamp(Global.Options.EffectsVolume, 0f, 1f);

            // The effects row sets the "Default" category; the voice row uses "Speech" and the
            // music row uses "Music".
            cGameEngine.AudioManager.Volume("Default", Global.Options.EffectsVolume);
            // The cast truncates, so a volume of 0.5 gives 128 pixels, 0.3 gives 76 (76.8 cut
            // down) and 1 gives the full 256.
            EffectsRect.Width = (int)(256.0f * Global.Options.EffectsVolume);
            
        }
        void Button_Effects_Down(cButton Button)
        {
            // Clamping at 0 keeps the bar width from going negative; for example 0.05 - 0.1 =
            // -0.05 becomes 0 and the bar is drawn empty.
            Global.Options.EffectsVolume -= 0.1f;
            Global.Options.EffectsVolume = MathHelper.Clamp(Global.Options.EffectsVolume, 0f, 1f);

            cGameEngine.AudioManager.Volume("Default", Global.Options.EffectsVolume);
            EffectsRect.Width = (int)(256.0f * Global.Options.EffectsVolume);
            
        }


        //VOICE
        void Button_Voice_Up(cButton Button)
        {
            Global.Options.VoiceVolume += 0.1f;
            Global.Options.VoiceVolume = MathHelper.Clamp(Global.Options.VoiceVolume, 0f, 1f);

            // Voice presses change the "Speech" category only.
            cGameEngine.AudioManager.Volume("Speech", Global.Options.VoiceVolume);            
            VoiceRect.Width = (int)(256.0f * Global.Options.VoiceVolume);
        }
        void Button_Voice_Down(cButton Button)
        {
            Global.Options.VoiceVolume -= 0.1f;
            Global.Options.VoiceVolume = MathHelper.Clamp(Global.Options.VoiceVolume, 0f, 1f);

            cGameEngine.AudioManager.Volume("Speech", Global.Options.VoiceVolume);            
            VoiceRect.Width = (int)(256.0f * Global.Options.VoiceVolume);
        }


        //MUSIC
        void Button_Music_Up(cButton Button)
        {
            Global.Options.MusicVolume += 0.1f;
            Global.Options.MusicVolume = MathHelper.Clamp(Global.Options.MusicVolume, 0f, 1f);

            // Music presses change the "Music" category only.
            cGameEngine.AudioManager.Volume("Music", Global.Options.MusicVolume);


            MusicRect.Width = (int)(256.0f * Global.Options.MusicVolume);
        }
        void Button_Music_Down(cButton Button)
        {
            Global.Options.MusicVolume -= 0.1f;
            Global.Options.MusicVolume = MathHelper.Clamp(Global.Options.MusicVolume, 0f, 1f);

            cGameEngine.AudioManager.Volume("Music", Global.Options.MusicVolume);


            MusicRect.Width = (int)(256.0f * Global.Options.MusicVolume);
        }



        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Activate()
        {
            base.Activate();

            // These are recomputed on every activation because the rectangles start at full width
            // and the options may have changed since they were last set.
            EffectsRect.Width = (int)(256.0f * Global.Options.EffectsVolume);
            VoiceRect.Width = (int)(256.0f * Global.Options.VoiceVolume);
            MusicRect.Width = (int)(256.0f * Global.Options.MusicVolume);


            // The arrows are shown only while the panel is active; Deactivate reverses each of
            // these lines.
            mButtonEffectsDown.Visible = true;
            mButtonEffectsUp.Visible = true;

            mButtonMusicDown.Visible = true;
            mButtonMusicUp.Visible = true;

            mButtonVoiceDown.Visible = true;
            mButtonVoiceUp.Visible = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();

            // Hiding the buttons, rather than removing them, keeps them registered with the form
            // for the next Activate.
            mButtonEffectsDown.Visible = false;
            mButtonEffectsUp.Visible = false;

            mButtonMusicDown.Visible = false;
            mButtonMusicUp.Visible = false;

            mButtonVoiceDown.Visible = false;
            mButtonVoiceUp.Visible = false;
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Draw()
        {
            // The base panel is drawn first, so the labels and bars appear over it.
            base.Draw();
           
            cGameEngine.SpriteBatch.Draw(mEffectsTextTexture, mEffectsTextPos, Color.White); //DONT NEED THE OFFSET
            cGameEngine.SpriteBatch.Draw(mVoiceTextTexture, mVoiceTextPos, Color.White); //DONT NEED THE OFFSET
            cGameEngine.SpriteBatch.Draw(mMusicTextTexture, mMusicTextPos, Color.White); //DONT NEED THE OFFSET

            // The dark tracks are drawn first at full width, so the bright overlays below cover
            // only the filled portion.
            cGameEngine.SpriteBatch.Draw(mVolumnBarDark, mEffectsBarPos, Color.White);
            cGameEngine.SpriteBatch.Draw(mVolumnBarDark, mVoiceBarPos, Color.White);
            cGameEngine.SpriteBatch.Draw(mVolumnBarDark, mMusicBarPos, Color.White);

            // Each source rectangle crops the bright texture to the current volume width, and it
            // is drawn at the same position as its dark track.
            cGameEngine.SpriteBatch.Draw(mVolumnBarLight, mEffectsBarPos, EffectsRect, Color.White);
            cGameEngine.SpriteBatch.Draw(mVolumnBarLight, mVoiceBarPos, VoiceRect, Color.White);
            cGameEngine.SpriteBatch.Draw(mVolumnBarLight, mMusicBarPos, MusicRect, Color.White);

        }
    }
}
