/*
 * Keeps pools of preloaded sound instances for the game's effects and plays them round-robin, so
 * successive plays of one effect go to different instances. Initialize must run first to size the
 * pools, LoadContent then fills them from the game's content, and Play advances a per-type
 * counter, shared by both overloads, to pick the instance. The score effect is a pool of raw sound
 * instances whose volume is fixed at load time, while the other six effects are pools of
 * SoundEfects objects that take a volume on each play.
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
    public class SoundManager
    {

        Game1 game;

        /// <summary>
        /// Play wraps this pool's counter on the array's own length rather than on arrayLangth.
        /// </summary>
        SoundEffectInstance[] score;

        public void Initialize(Game1 g)
        {
            game = g;
            // There are four score slots.
            score = new SoundEffectInstance[4];
            // These six pools are sized from arrayLangth, whose field initializer has already run,
            // so each gets ten slots; the slots stay null until LoadContent fills them.
            bully = new SoundEfects[arrayLangth];
            eggSmash = new SoundEfects[arrayLangth];
            fight = new SoundEfects[arrayLangth];
            hatchEgg = new SoundEfects[arrayLangth];
            love = new SoundEfects[arrayLangth];
            bounce = new SoundEfects[arrayLangth];
        }

        public void LoadContent()
        {

            // Loads the same asset for each slot and copies the game's current soundVolume into
            // the instance at this moment, so the score pool keeps that volume when it plays.
            for (int i = 0; i < score.Length; i++)
            {
                score[i] = game.Content.Load<SoundEffect>("sounds/score").CreateInstance();
                score[i].Volume = game.soundVolume;
            }

            // Each slot gets its own SoundEfects object, which is set to its effect type and then
            // loaded; the same three-step order repeats for every pool below.
            for (int i = 0; i < bully.Length; i++)
            {
                bully[i] = new SoundEfects();
                bully[i].Initialize(game, XO_EffectsType.bully);
                bully[i].LoadContent();
            }

            for (int i = 0; i < eggSmash.Length; i++)
            {
                eggSmash[i] = new SoundEfects();
                eggSmash[i].Initialize(game, XO_EffectsType.eggSmash);
                eggSmash[i].LoadContent();
            }

            for (int i = 0; i < fight.Length; i++)
            {
                fight[i] = new SoundEfects();
                fight[i].Initialize(game, XO_EffectsType.fight);
                fight[i].LoadContent();
            }

            for (int i = 0; i < hatchEgg.Length; i++)
            {
                hatchEgg[i] = new SoundEfects();
                hatchEgg[i].Initialize(game, XO_EffectsType.hatchEgg);
                hatchEgg[i].LoadContent();
            }

            for (int i = 0; i < love.Length; i++)
            {
                love[i] = new SoundEfects();
                love[i].Initialize(game, XO_EffectsType.love);
                love[i].LoadContent();
            }

            for (int i = 0; i < bounce.Length; i++)
            {
                bounce[i] = new SoundEfects();
                bounce[i].Initialize(game, XO_EffectsType.bounce);
                bounce[i].LoadContent();
            }
        }

        public void UnloadContent()
        {
            // Calls UnloadContent on each SoundEfects slot, so it expects LoadContent to have
            // filled every slot first; a slot left null would throw here.
            for (int i = 0; i < bully.Length; i++)
            {
                bully[i].UnloadContent();
            }

            for (int i = 0; i < eggSmash.Length; i++)
            {
                eggSmash[i].UnloadContent();
            }

            for (int i = 0; i < fight.Length; i++)
            {
                fight[i].UnloadContent();
            }

            for (int i = 0; i < hatchEgg.Length; i++)
            {
                hatchEgg[i].UnloadContent();
            }

            for (int i = 0; i < love.Length; i++)
            {
                love[i].UnloadContent();
            }
            for (int i = 0; i < bounce.Length; i++)
            {
                bounce[i].UnloadContent();
            }
        }

        public void Update()
        {

        }

        public void Draw(SpriteBatch spriteBatch)
        {

        }
        #region sound arrays
        SoundEfects[] bully;
        SoundEfects[] eggSmash;
        SoundEfects[] fight;
        SoundEfects[] hatchEgg;
        SoundEfects[] love;
        SoundEfects[] bounce;

        /// <summary>
        /// Pool size for the six SoundEfects arrays and the wrap point for their counters, so it
        /// must match those arrays' lengths.
        /// </summary>
        int arrayLangth = 10;

        /// <summary>
        /// Index of the slot used by the last play of each type; every counter starts at 0, so slot
        /// 0 is first used only after a wrap.
        /// </summary>
        int scoreCount = 0;
        int bullyCount = 0;
        int eggSmashCount = 0;
        int fightCount = 0;
        int hatchEggCount = 0;
        int loveCount = 0;
        int bounceCount = 0;
        #endregion

        /// <summary>
        /// Picks the pool for the type, advances its counter with wrap-around and plays that slot;
        /// the volume argument reaches the SoundEfects pools, while the score case plays at the
        /// volume set in LoadContent. A type with no case plays nothing.
        /// </summary>
        public void Play(XO_EffectsType type, float volume)
        {
            switch (type)
            {
                case XO_EffectsType.scoreBigXO:
                    // The counter advances before use, so the first play takes slot 1 and slot 0
                    // is reached only after wrapping. With 4 slots, plays run 1 through 3, then
                    // 0, then 1 again.
                    scoreCount++;
                    if (scoreCount == score.Length)
                        scoreCount = 0;

                    score[scoreCount].Play();
                    break;
                case XO_EffectsType.bully:
                    // Same pre-increment scheme as the score case but wrapping at ten: plays use
                    // slots 1 to 9, then 0, then 1 again.
                    bullyCount++;
                    if (bullyCount == arrayLangth)
                        bullyCount = 0;

                    bully[bullyCount].Play(volume);
                    break;

                case XO_EffectsType.bounce:
                    bounceCount++;
                    if (bounceCount == arrayLangth)
                        bounceCount = 0;

                    bounce[bounceCount].Play(volume);
                    break;
                case XO_EffectsType.eggSmash:
                    eggSmashCount++;
                    if (eggSmashCount == arrayLangth)
                        eggSmashCount = 0;

                    eggSmash[eggSmashCount].Play(volume);
                    break;


                case XO_EffectsType.fight:
                    fightCount++;
                    if (fightCount == arrayLangth)
                        fightCount = 0;

                    fight[fightCount].Play(volume);
                    break;

                case XO_EffectsType.hatchEgg:
                    hatchEggCount++;
                    if (hatchEggCount == arrayLangth)
                        hatchEggCount = 0;

                    hatchEgg[hatchEggCount].Play(volume);
                    break;

                case XO_EffectsType.love:
                    loveCount++;
                    if (loveCount == arrayLangth)
                        loveCount = 0;

                    love[loveCount].Play(volume);
                    break;
            }
        }

        //sound with hits two
        public void Play(XO_EffectsType type, int hitsLeft, float volume)
        {
            // Handles the six SoundEfects types and advances the same counters as the other Play
            // overload, so mixing calls to both keeps a single rotation per pool; a score type
            // matches no case here and plays nothing.
            switch (type)
            {
                case XO_EffectsType.bully:
                    bullyCount++;
                    if (bullyCount == arrayLangth)
                        bullyCount = 0;

                    bully[bullyCount].Play(volume);
                    break;

                case XO_EffectsType.bounce:
                    bounceCount++;
                    if (bounceCount == arrayLangth)
                        bounceCount = 0;

                    bounce[bounceCount].Play(volume);
                    break;
                case XO_EffectsType.eggSmash:
                    eggSmashCount++;
                    if (eggSmashCount == arrayLangth)
                        eggSmashCount = 0;

                    eggSmash[eggSmashCount].Play(volume);
                    break;

                case XO_EffectsType.fight:
                    fightCount++;
                    if (fightCount == arrayLangth)
                        fightCount = 0;

                    fight[fightCount].Play(volume);
                    break;

                case XO_EffectsType.hatchEgg:
                    hatchEggCount++;
                    if (hatchEggCount == arrayLangth)
                        hatchEggCount = 0;

                    hatchEgg[hatchEggCount].Play(volume);
                    break;

                case XO_EffectsType.love:
                    loveCount++;
                    if (loveCount == arrayLangth)
                        loveCount = 0;

                    love[loveCount].Play(volume);
                    break;
            }
        }





    }
}
