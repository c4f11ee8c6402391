/*
 * Provides a screen with the same fade-in, idle and fade-out cycle as the menus, where controller
 * input is read only while idle. Each Update handles exactly one transition state. A Back or A
 * press starts a fade-out toward the main menu or soundMenu. When the counter reaches zero, the
 * game switches to that state and this screen rearms its fade-in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    public class templateFade
    {
        Game1 game;
        TransitionState transState;
        int trasitionCounter;
        float fadeLevel;
        float fadeSpeed;
        GameState selectedGameState;

        public void Initialize(Game1 g)
        {
            game = g;
            transState = TransitionState.fadeingIn;
            trasitionCounter = 0;
            fadeLevel = 0;
            fadeSpeed = 30;
            selectedGameState = GameState.NA;
        }

        public void LoadContent()
        {

        }

        public void UnloadContent()
        {

        }

        public void Update()
        {
            // Unlike SoundMenu, this switch runs only one state per call, so finishing a fade-in
            // does not also read input on that same call.
            switch (transState)
            {
                case TransitionState.fadeingIn:

                    if (trasitionCounter < fadeSpeed)
                    {
                        trasitionCounter++;
                        fadeLevel = (float)trasitionCounter / fadeSpeed;
                    }
                    else
                    {
                        transState = TransitionState.notTransistioning;
                        fadeLevel = 1;

                    }
                    break;
                case TransitionState.fadeingOut:

                    if (trasitionCounter > 0)
                    {
                        trasitionCounter--;
                        fadeLevel = (float)trasitionCounter / fadeSpeed;
                    }
                    else
                    {
                        game.gameState = selectedGameState;
                        transState = TransitionState.fadeingIn;
                    }
                    break;
                case TransitionState.notTransistioning:

                    // A press registers only when the button is released in game.prevPad and
                    // pressed in a fresh read of the main controller's state.
                    if (game.prevPad.Buttons.Back == ButtonState.Released && GamePad.GetState(game.GetMainContolerID()).Buttons.Back == ButtonState.Pressed)
                    {
                        game.click1.Play(game.soundVolume, 0.0f, 0.0f);

                        transState = TransitionState.fadeingOut;
                        selectedGameState = GameState.mainMenu;
                        game.screenTransistion.Play(game.soundVolume * 0.3f, 0.0f, 0.0f);
                    }

                    // Checked after Back, so when both change on one call, the soundMenu target
                    // set here wins.
                    if (game.prevPad.Buttons.A == ButtonState.Released && GamePad.GetState(game.GetMainContolerID()).Buttons.A == ButtonState.Pressed)
                    {
                        game.click1.Play(game.soundVolume, 0.0f, 0.0f);

                        transState = TransitionState.fadeingOut;
                        selectedGameState = GameState.soundMenu;
                        game.screenTransistion.Play(game.soundVolume * 0.3f, 0.0f, 0.0f);
                    }

                    // Left or X, and likewise Right or B, only play the click and leave the
                    // transition state and target unchanged.
                    if (game.prevPad.DPad.Left == ButtonState.Released && GamePad.GetState(game.GetMainContolerID()).DPad.Left == ButtonState.Pressed || game.prevPad.Buttons.X == ButtonState.Released && GamePad.GetState(game.GetMainContolerID()).Buttons.X == ButtonState.Pressed)
                    {
                        game.click1.Play(game.soundVolume, 0.0f, 0.0f);
                    }

                    if (game.prevPad.DPad.Right == ButtonState.Released && GamePad.GetState(game.GetMainContolerID()).DPad.Right == ButtonState.Pressed || game.prevPad.Buttons.B == ButtonState.Released && GamePad.GetState(game.GetMainContolerID()).Buttons.B == ButtonState.Pressed)
                    {
                        game.click1.Play(game.soundVolume, 0.0f, 0.0f);
                    }

                    break;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {

        }


    }
}
