/*
 * Holds one X or O marker picture for a player and draws it at a fixed 20 by 130 size, but only
 * while it is flagged visible. Initialize stores the position and gender, LoadContent picks the
 * texture by gender, and KillMe and Alive clear and report the visibility flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    class GameMarker
    {
        private Game1 game;
        private Texture2D image;
        private Gender gender;
        private Rectangle bounderys;

        private Rectangle imageRectangle;

        private Random random1;

        private bool visable;
        
        
        public void Initialize(Game1 g, Gender gend, Rectangle rec)
        {
            
            game = g;
            gender = gend;
            // Only the position of rec is used; width and height are fixed at 20 by 130 whatever
            // rec holds.
            imageRectangle = new Rectangle(rec.X, rec.Y, 20, 130);

            random1 = new Random();
            visable = false;


        }

        public void LoadContent()
        {
            // Only the O and X genders load a texture; for any other value image stays unset.
            if (gender == Gender.O)
            {
                image = game.Content.Load<Texture2D>("images/o");
            }

            if (gender == Gender.X)
            {
                image = game.Content.Load<Texture2D>("images/x");
            }
            
        }

        public void UnloadContent()
        {
        }

        public void Update()
        {
            
        }

        public void Draw(SpriteBatch spriteBatch)
        {

            if (visable)
            {
                spriteBatch.Draw(image, imageRectangle, Color.White);
            }
        }


        public Rectangle GetRectangle()
        {
            // Returns a separate Rectangle value, so callers who change it do not move the marker.
            return new Rectangle(imageRectangle.X, imageRectangle.Y, imageRectangle.Width, imageRectangle.Height);
        }

        public void KillMe()
        {
            visable = false;
        }
        public bool Alive()
        {
            return visable;
        }
        
    }
}
