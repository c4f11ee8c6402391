/*
 * Wraps one game sound effect. Initialize stores the game and the effect type. LoadContent picks
 * the asset for that type from the set chosen by game.soundType (voices, drums or piano) and sets
 * how far the random pitch is shifted. Play then plays it at the given volume with a random pitch,
 * so LoadContent must run first. UnloadContent disposes the loaded effect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;


namespace extreamTTT
{
    class SoundEfects
    {
        Game1 game;
        XO_EffectsType type;
        SoundEffect sound;

        System.Random random;
        /// <summary>
        /// Subtracted from a random 0..99 before dividing by 100, which sets the pitch range for
        /// Play.
        /// </summary>
        float pitchScale;

        public void Initialize(Game1 g, XO_EffectsType t)
        {
            game = g;
            type = t;
            random = new Random();
        }

        public void LoadContent()
        {
            switch (game.soundType)
            { 
            case SoundType.voices:
                
                 // With 0 the pitch runs from 0 to 0.99, so voices are only ever raised.
                 pitchScale = 0;

                switch (type)
                {

                    case XO_EffectsType.bully:
                        sound = game.Content.Load<SoundEffect>("sounds/bully2");
                        break;
                    case XO_EffectsType.eggSmash:
                        sound = game.Content.Load<SoundEffect>("sounds/smash1");
                        break;
                    case XO_EffectsType.fight:
                        sound = game.Content.Load<SoundEffect>("sounds/fight2");
                        break;
                    case XO_EffectsType.hatchEgg:
                        sound = game.Content.Load<SoundEffect>("sounds/hatch1");
                        break;
                    case XO_EffectsType.love:
                        sound = game.Content.Load<SoundEffect>("sounds/love1");
                        break;
                    case XO_EffectsType.bounce:
                        sound = game.Content.Load<SoundEffect>("sounds/bounce1");
                        break;
                }


                break;
            case SoundType.drums:

                // With 50 the pitch runs from -0.5 to 0.49, around the recorded pitch.
                pitchScale = 50f;
                switch (type)
                {
                    case XO_EffectsType.bully:
                        sound = game.Content.Load<SoundEffect>("sounds/drums/drum3");
                        break;
                    case XO_EffectsType.eggSmash:
                        sound = game.Content.Load<SoundEffect>("sounds/drums/drum1");
                        break;
                    case XO_EffectsType.fight:
                        sound = game.Content.Load<SoundEffect>("sounds/drums/simble3");
                        break;
                    case XO_EffectsType.hatchEgg:
                        sound = game.Content.Load<SoundEffect>("sounds/drums/simble1");
                        break;
                    case XO_EffectsType.love:
                        sound = game.Content.Load<SoundEffect>("sounds/drums/snar1");
                        break;
                    case XO_EffectsType.bounce:
                        sound = game.Content.Load<SoundEffect>("sounds/drums/snar3");
                        break;
                }

                break;
            case SoundType.piano:

                pitchScale = 50;
                switch (type)
                {
                    case XO_EffectsType.bully:
                        sound = game.Content.Load<SoundEffect>("sounds/piano/piano1");
                        break;
                    case XO_EffectsType.eggSmash:
                        sound = game.Content.Load<SoundEffect>("sounds/piano/piano2");
                        break;
                    case XO_EffectsType.fight:
                        sound = game.Content.Load<SoundEffect>("sounds/piano/piano3");
                        break;
                    case XO_EffectsType.hatchEgg:
                        sound = game.Content.Load<SoundEffect>("sounds/piano/piano4");
                        break;
                    case XO_EffectsType.love:
                        sound = game.Content.Load<SoundEffect>("sounds/piano/piano5");
                        break;
                    case XO_EffectsType.bounce:
                        sound = game.Content.Load<SoundEffect>("sounds/piano/piano6");
                        break;
                }

                break;
            }
        }
        /// <summary>
        /// Disposes the effect loaded for the current soundType. LoadContent must run again before
        /// Play is used.
        /// </summary>
        public void UnloadContent()
        {
            sound.Dispose();
        }
        public void Update()
        {

        }
        public void Draw(SpriteBatch spriteBatch)
        {
        }

        public void Play(float volume)
        {
            // Example: Next(100) returns 80 and pitchScale is 50, so the pitch is 0.3. The pan of
            // 0 plays it centred.
            sound.Play(volume,(random.Next(100)-pitchScale)/100,0f);
        }
    }
}
