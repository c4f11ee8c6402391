/*
 * Moves one X or O token toward a ship. Initialize places it and stores the target. Each Update
 * then steps the top-left corner one pixel per axis toward the centre of target.bounderys, so the
 * token moves diagonally until one axis lines up, then straight, and stops exactly on the centre.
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
	class Transportie
	{
		Vector2 adultSize = new Vector2(12, 12);
		int maxSpeed = 200;
		Game1 game;
		Texture2D image;
		Gender gender;
		Rectangle imageRectangle;
		Random random1;
		float Xspeed;
		float Yspeed;
		Ship target;

		public void Initialize(Game1 g, Gender gend, Vector2 vect, Ship ship)
		{
			game = g;
			gender = gend;
			target = ship;
			random1 = new Random();
			// Next(200) yields 0–199, so each speed falls between -1.00 and 0.99.
			Xspeed = (random1.Next(maxSpeed) - maxSpeed / 2) / 100f;
			Yspeed = (random1.Next(maxSpeed) - maxSpeed / 2) / 100f;
			imageRectangle = new Rectangle((int)vect.X, (int)vect.Y, (int)adultSize.X, (int)adultSize.Y);

		}
		public void LoadContent()
		{
			// Only O and X load a texture; egg and neather genders leave image unset.
			if (gender == Gender.O)
			{
				image = game.Content.Load<Texture2D>(@"images/o");
			}
			if (gender == Gender.X)
			{
				image = game.Content.Load<Texture2D>(@"images/x");
			}

		}
		public void UnloadContent()
		{

		}
		public void Update()
		{
			if (imageRectangle.X < target.bounderys.Center.X)
				imageRectangle.X+=1;
			if (imageRectangle.X > target.bounderys.Center.X)
				imageRectangle.X -= 1;
			if (imageRectangle.Y < target.bounderys.Center.Y)
				imageRectangle.Y+=1;
			if (imageRectangle.Y > target.bounderys.Center.Y)
				imageRectangle.Y -= 1;

		}
		public void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(image, imageRectangle, Color.White);
		}

	}
}
