/*
 * Pairs a Texture2D with a Rectangle in a mutable value type that has no behavior.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
namespace extreamTTT
{
	struct Map
	{
		public Texture2D image;
		public Rectangle rectangle;
	}
}
