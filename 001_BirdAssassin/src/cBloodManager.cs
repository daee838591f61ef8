/*
 * Keeps a fixed pool of cBlood entries in two static lists shared by all managers. Initialize
 * fills the inactive list, and Allocate moves an entry to the active list and marks it in use.
 * Update and Deallocate move any entry whose InUse was cleared back to the inactive list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    class cBloodManager
    {
        static List<cBlood> mActive = new List<cBlood>();
        static List<cBlood> mInactive = new List<cBlood>();

        /// <summary>
        /// Each Initialize call adds MAX more entries to the static pool.
        /// </summary>
        const int MAX = 50;
        //----------------------------------
        public void Initialize()
        {
            for (int i = 0; i < MAX; i++)
            {
                cBlood B = new cBlood();
                B.Initialize();
                mInactive.Add(B);
            }
        }
        /// <summary>
        /// Returns null when no inactive entry is free, so a fully used pool yields nothing.
        /// </summary>
        public cBlood Allocate()
        {
            cBlood TempBlood = null;
            for (int i = 0; i < mInactive.Count(); i++)
            {
                if (mInactive[i].InUse == false)
                {
                    TempBlood = mInactive[i];
                    break;
                }
            }
            if (TempBlood != null)
            {
                mActive.Add(TempBlood);
                mInactive.Remove(TempBlood);
                TempBlood.InUse = true;
            }
            return TempBlood;
        }
        /// <summary>
        /// Entries are released by setting InUse to false; they stay in mActive until this runs,
        /// which Update does after each pass.
        /// </summary>
        public void Deallocate()
        {
            IEnumerable<cBlood> Query = mActive.Where(B => B.InUse == false);
            for (int i = 0; i < Query.Count(); i++)
            {
                cBlood B = Query.ElementAt(i);

                mInactive.Add(B);
            }
            // The same InUse test is used for the removal, so exactly the entries just copied
            // leave mActive.
            mActive.RemoveAll(B => B.InUse == false);
        }
        public void DeallocateAll()
        {
            mActive.ForEach(B => { B.InUse = false; } );
            Deallocate();
        }
        public void Update()
        {
            for (int i = 0; i < mActive.Count(); i++)
            {
                cBlood B = mActive[i];
                if(B.InUse)
                    B.Update();
            }
            Deallocate();
        }
        public void Draw()
        {
            for (int i = 0; i < mActive.Count(); i++)
            {
                cBlood B = mActive[i];
                if (B.InUse)
                    B.Draw();
            }
        }
    }
}
