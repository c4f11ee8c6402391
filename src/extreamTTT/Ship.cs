/*
 * Runs one gamepad-driven player ship that holds a count of transporties, moves with smoothed
 * stick input, and hands men to or takes them from the boxes the level reports as selected. The
 * nine-argument Initialize must run before LoadContent and Update, since both read the game, level
 * and shipCenter that it sets. Each Update edge-detects B, A and Y against prevPad to gather, send
 * one or send all, moves the ship, and toggles the shared pause flag on Back. MoveShip rebuilds
 * bounderys, which Draw, both colides overloads and the transporties homing on this ship all read.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using X2DPE;
using X2DPE.Helpers;

namespace extreamTTT
{
	public class Ship
	{
		Game1 game;
		Texture2D image1;
		Texture2D image2;
		Texture2D image3;
		Texture2D image4;
		Texture2D image5;
		Texture2D image6;
		Rectangle imageRectangle;
		Color color;
		Gender gender;
		public Rectangle bounderys;
		Random random;
		public PlayerIndex playerID;
		Vector2 position;
		float degresCenter;
		float degres1;
		float degres2;
		float degres3;
		float degres4;
		float degres5;
		float degres6;
		Vector2 volocity;
		int speed;
		public int turbo;
		bool turboActive;
		Team team;
		int boxSelecterRadias;
		int numOfTransporties;
		SpriteFont font;
		Level_Versis level;
		GamePadState prevPad;
		public bool realPlayer; // not a spirit player. A true human.
		float centerFade;
		int maxTransporties;

		shipCenterIndicator shipCenter;

		// eggs and aging variables
		public int eggHardness;
		public int ageingSpeed;
		#region initialize
		public void Initialize(bool RealPlayer)
		{
			realPlayer = RealPlayer;
			random = new Random();
			imageRectangle = new Rectangle (0,0,100,100);
			// Random.Next excludes the upper bound, so the ship starts within x 540–739 and y
			// 260–459.
			position = new Vector2 (random.Next (540, 740), random.Next (260, 460));
			degres1 = 0;
			volocity = new Vector2 (0, 0);
			speed = 5;
			boxSelecterRadias = 3;
			numOfTransporties = 4;
			centerFade = 0;
			degresCenter = 0;
			maxTransporties = 500;
			shipCenter = new shipCenterIndicator();
			shipCenter.Initialize(game, imageRectangle, color);
		}

		public void Initialize(Game1 g, Gender gend, PlayerIndex p, Color c, Level_Versis l, int Turbo, int numOfStartingFighters, int EggHardness, int AgeingSpeed)
		{
			realPlayer = true;
			game = g;
			gender = gend;
			random = new Random();
			playerID = p;
			imageRectangle = new Rectangle (0,0,100,100);
			color = c;
			position = new Vector2 (random.Next (540, 740), random.Next (260, 460));
			degres1 = 0;
			volocity = new Vector2 (0, 0);
			speed = 5;
			boxSelecterRadias = 3;
			numOfTransporties = numOfStartingFighters+2;
			if (game.campaignMode)
				numOfTransporties += 8/ game.versisMenu.numberPlayersInTheGame+2;
			level = l;
			// Stored one higher so that a turbo level of 0 still gives the trigger a multiplier of
			// 1 in MoveShip.
			turbo = Turbo+1;
			shipCenter = new shipCenterIndicator();
			shipCenter.Initialize(game, imageRectangle, color);
			eggHardness = EggHardness;
			ageingSpeed = AgeingSpeed;
		}

		public void LoadContent()
		{
			image1 = game.Content.Load<Texture2D>("images/ship/ship01");
			image2 = game.Content.Load<Texture2D>("images/ship/ship02");
			image3 = game.Content.Load<Texture2D>("images/ship/ship03");
			image4 = game.Content.Load<Texture2D>("images/ship/ship01");
			image5 = game.Content.Load<Texture2D>("images/ship/ship02");
			image6 = game.Content.Load<Texture2D>("images/ship/ship03");

			font = game.Content.Load<SpriteFont>("ShipFont");
			shipCenter.LoadContent();
		}
		public void UnloadContent()
		{
			shipCenter.UnloadContent();
		}
		#endregion
		public void Update()
		{
			if (realPlayer)
            {
                // While paused, movement and box commands are skipped, but the Back check below
                // still runs so the game can be unpaused.
                if (!game.level_Multi.paused)
                {
                    // Each command fires only on the frame its button goes from released to
                    // pressed, compared against the prevPad saved at the end of Update. Holding
                    // the button does not repeat the command.
                    if (prevPad.Buttons.B == ButtonState.Released && GamePad.GetState(playerID).Buttons.B == ButtonState.Pressed)
                    {
                        List<Box> selectedBoxes = level.creatSelectedBoxesList(playerID);
                        selectedBoxes.ForEach(this.gatherMen);
                    }
                    if (prevPad.Buttons.A == ButtonState.Released && GamePad.GetState(playerID).Buttons.A == ButtonState.Pressed)
                    {
                        List<Box> selectedBoxes = level.creatSelectedBoxesList(playerID);
                        selectedBoxes.ForEach(this.sendOneMan);
                    }
                    if (prevPad.Buttons.Y == ButtonState.Released && GamePad.GetState(playerID).Buttons.Y == ButtonState.Pressed)
                    {
                        List<Box> selectedBoxes = level.creatSelectedBoxesList(playerID);
                        selectedBoxes.ForEach(this.sendMen);
                    }
                    MoveShip();
                    // Turbo counts as active once the right trigger passes 0.1. MoveShip has
                    // already run above, so it sees this flag on the next frame, and BounceMe on
                    // other ships reads it too.
                    if (GamePad.GetState(playerID).Triggers.Right > 0.1) turboActive = true;
                    else turboActive = false;
                    shipCenter.Update(numOfTransporties, new Vector2(imageRectangle.X, imageRectangle.Y), turboActive);
                }
                if (prevPad.Buttons.Back == ButtonState.Released && GamePad.GetState(playerID).Buttons.Back == ButtonState.Pressed)
                {
                    if (game.level_Multi.paused) game.level_Multi.paused = false;
                    else game.level_Multi.paused = true;
                    // Music is muted while paused and restored to game.musicVolume when play
                    // resumes.
                    MediaPlayer.Volume = game.level_Multi.paused ? 0 : game.musicVolume;
                }
                prevPad = GamePad.GetState(playerID);
            }
		}
		void gatherMen(Box box)
		{
			if (box.outerPlanet)
			{
				// The 500 check happens before the add, so a gather that starts at 499 can leave
				// the count above 500.
				if (numOfTransporties < 500)
				{
					int total = box.RemomeAdultMen(.5f, gender);
					numOfTransporties += total;
				}
			}
		}
		void sendOneMan(Box box)
		{
			// Needs at least one transportie and an outer-planet box; otherwise nothing happens.
			if (numOfTransporties > 0)
			{
				if (box.outerPlanet)
				{
					box.MakeAdultFighter(gender, new Vector2(-1, -1), color, eggHardness,ageingSpeed);
					numOfTransporties = numOfTransporties - 1;
				}
			}
		}
		void sendMen(Box box)
		{
            // Allowed on any outer-planet box, or on an inner box only when the level's turn
            // matches this ship's gender.
            if (box.outerPlanet || (!box.outerPlanet && game.level_Multi.turn == gender))
            {
				// Makes one fighter per transportie held, then sets the count to zero. With none
				// held no fighter is made, yet an inner box still switches the turn.
				for (int i = numOfTransporties; i > 0; i--)
				{
					box.MakeAdultFighter(gender, new Vector2(-1, -1), color, eggHardness, ageingSpeed);
				}
				numOfTransporties = 0;
                if (!box.outerPlanet)
                {
                    game.level_Multi.swithTurn();
                }
			}
		}
		void MoveShip()
		{
			// The clamp to 10–1270 and 10–710 acts on imageRectangle before bounderys is derived
			// from it. imageRectangle is then rebuilt from position at the end of the method.
			if (imageRectangle.X < 10)
				imageRectangle.X = 10;
			if (imageRectangle.Y < 10)
				imageRectangle.Y = 10;
			if (imageRectangle.X > 1270)
				imageRectangle.X = 1270;
			if (imageRectangle.Y > 710)
				imageRectangle.Y = 710;

			if (turboActive)
			{
				float boostSpeed = speed + GamePad.GetState(playerID).Triggers.Right * turbo;
				// Turbo velocity blends 1/60 of the new stick input with 59/60 of the old. Y is
				// negated because stick-up is positive while screen Y grows downward. Example:
				// speed 5, full trigger and turbo 2 give boostSpeed 7, and from rest one frame of
				// full right stick sets X to about 0.117.
				volocity.X = ((GamePad.GetState(playerID).ThumbSticks.Left.X * boostSpeed) / 60 + volocity.X * 59 / 60);
				volocity.Y = -((GamePad.GetState(playerID).ThumbSticks.Left.Y * boostSpeed) / 60) + volocity.Y * 59 / 60;
				// Each axis is capped at ±12, but only in turbo mode.
				int maxspeed = 12;
				if (volocity.X > maxspeed)
					volocity.X = maxspeed;
				if (volocity.X < -maxspeed)
					volocity.X = -maxspeed;
				if (volocity.Y > maxspeed)
					volocity.Y = maxspeed;
				if (volocity.Y < -maxspeed)
					volocity.Y = -maxspeed;
			}
			else
			{
				float boostSpeed = speed + GamePad.GetState(playerID).Triggers.Right * turbo;
				// Without turbo, the new velocity is half input and half old value: full stick
				// with no trigger gives 2.5, 3.75, 4.375 and approaches 5.
				volocity.X = ((GamePad.GetState(playerID).ThumbSticks.Left.X * boostSpeed) / 2 + volocity.X / 2);
				volocity.Y = -((GamePad.GetState(playerID).ThumbSticks.Left.Y * boostSpeed) / 2) + volocity.Y / 2;
			}


			// bounderys is centred on the X and Y of last frame's rectangle: a 100×100 image at
			// (600, 300) gives bounds starting at (550, 250).
			bounderys = new Rectangle(imageRectangle.X - imageRectangle.Width / 2, imageRectangle.Y - imageRectangle.Height / 2, imageRectangle.Width, imageRectangle.Height);
			// Holding the left trigger at 0.1 or more freezes position while velocity keeps
			// updating.
			if (GamePad.GetState(playerID).Triggers.Left < 0.1)
			{
				
				position += volocity;

			}
			imageRectangle = new Rectangle((int)position.X, (int)position.Y, imageRectangle.Width, imageRectangle.Height);



		}
		public void Draw(SpriteBatch spriteBatch)
		{
			if (realPlayer)
			{
				shipCenter.Draw(spriteBatch);
				// Each layer's angle advances on every Draw call at its own rate. The first two
				// layers also spin faster or slower with velocity.
				degres1 += volocity.X * 0.01f + 0.01f;
				// The origin is the rectangle's width and height given in texture pixels, so each
				// layer rotates about that point.
				spriteBatch.Draw(image1, imageRectangle, null, color, degres1, new Vector2(imageRectangle.Width, imageRectangle.Height), SpriteEffects.None, 0);

				degres2 += (-volocity.Y) * 0.01f - 0.01f;
				spriteBatch.Draw(image2, imageRectangle, null, color, degres2, new Vector2(imageRectangle.Width, imageRectangle.Height), SpriteEffects.None, 0);

				degres3 += -0.01f;
				spriteBatch.Draw(image3, imageRectangle, null, color, degres3, new Vector2(imageRectangle.Width, imageRectangle.Height), SpriteEffects.None, 0);

				degres4 += .011f;
				spriteBatch.Draw(image1, imageRectangle, null, color, degres4, new Vector2(imageRectangle.Width, imageRectangle.Height), SpriteEffects.None, 0);

				degres5 += -0.003f;
				spriteBatch.Draw(image2, imageRectangle, null, color, degres5, new Vector2(imageRectangle.Width, imageRectangle.Height), SpriteEffects.None, 0);

				degres6 += .021f;
				spriteBatch.Draw(image3, imageRectangle, null, new Color(100, 100, 100), degres6, new Vector2(imageRectangle.Width, imageRectangle.Height), SpriteEffects.None, 0);
				string outString = game.createString(numOfTransporties);
                Color textColor = Color.White;
                // The text turns black once the count reaches 500 and is centred on bounderys
                // using the measured string size.
                if (numOfTransporties >= 500) textColor = Color.Black;
				spriteBatch.DrawString(font, game.createString(numOfTransporties), new Vector2(bounderys.X + (bounderys.Width / 2) - font.MeasureString(outString).X / 2, bounderys.Y + (bounderys.Height / 2) - font.MeasureString(outString).Y / 2), textColor);



			}


		}
		public Rectangle GetRectangle()
		{
			return new Rectangle(imageRectangle.X, imageRectangle.Y, imageRectangle.Width, imageRectangle.Height);
		}
		public bool colides(Rectangle box)
		{
			// Both rectangles are shrunk inward by a third of their width before the overlap test:
			// a 100-wide ship loses 33 per side and a 90-wide box loses 30. Because the
			// comparisons are strict, shrunk edges that just touch still count as a hit.
			int border = bounderys.Width / boxSelecterRadias;
			int buttonBorder = box.Width / boxSelecterRadias;
			if (bounderys.Left + border > box.Right - buttonBorder)			
			{
				return false;
			}
			else if (bounderys.Right - border < box.Left + buttonBorder)
			{
				return false;
			}
			else if (bounderys.Top + border > box.Bottom - buttonBorder)
			{
				return false;
			}
			else if (bounderys.Bottom - border < box.Top + buttonBorder)
			{
				return false;
			}
			else
				return true;
		}
		public bool colides(Ship otherShip)
		{
			// Zero borders make this a plain overlap test of the two ships' bounderys, again
			// counting touching edges as overlap.
			int border = 0;
			int buttonBorder = 0;
			if (bounderys.Left + border > otherShip.bounderys.Right - buttonBorder)
			{
				return false;
			}
			else if (bounderys.Right - border < otherShip.bounderys.Left + buttonBorder)
			{
				return false;
			}
			else if (bounderys.Top + border > otherShip.bounderys.Bottom - buttonBorder)
			{
				return false;
			}
			else if (bounderys.Bottom - border < otherShip.bounderys.Top + buttonBorder)
			{
				return false;
			}
			else
				return true;
		}
		public Color GetColor()
		{
			return color;
		}
		public Gender GetGender()
		{
			return gender;
		}
		public int GetNumOfTransporties()
		{
			return numOfTransporties;
		}
		public void BounceMe(Ship bullyShip)
		{
			int collisiionSpeed = 1;

			// Only a ship in turbo pushes. Its full velocity is added to this ship's, and
			// MoveShip's smoothing then decays the push over later frames.
			if (bullyShip.turboActive)
			{
				this.volocity += bullyShip.volocity* collisiionSpeed;
			}
		}

	}
}
