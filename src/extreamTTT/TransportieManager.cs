/*
 * Owns the transporties in an array and forwards Update and Draw to each one. Initialize must run
 * first, since it creates the empty array and the Random used for spawn points.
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
	class TransportieManager
	{
		Game1 game;
		Transportie[] men;
		Gender gender;
		Random random;
		public void Initialize(Game1 g)
		{
			game = g;
			men = new Transportie[0];
			random = new Random();
		}
		public void LoadContent()
		{

		}
		public void Update()
		{
			for (int i = 0; i < men.Length; i++)
			{
				men[i].Update();
			}
		}
		public void Draw(SpriteBatch spriteBatch)
		{
			for (int i = 0; i < men.Length; i++)
			{
				men[i].Draw(spriteBatch);
			}
		}
		public void MakeMan(Gender gender, Ship ship)
		{
			// Each MakeMan copies the whole array into a new one a slot larger, so adding n men
			// costs about n²/2 copies. The new man spawns at x 100–199, y 100–299 and loads its
			// texture at once.
			int n = men.Length;
			Transportie[] menTemp = men;
			men = new Transportie[n + 1];
			for (int i = 0; i < n; i++)
			{
				men[i] = menTemp[i];
			}
			men[men.Length - 1] = new Transportie();
			men[men.Length - 1].Initialize(game, gender, new Vector2(random.Next(100) + 100, random.Next(200) + 100), ship);
			men[men.Length - 1].LoadContent();

		}
	}
}
