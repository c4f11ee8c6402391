/*
 * Keeps six fixed pools of pre-built XO_Effects, each holding 50 instances, so no effect objects
 * are created during play. Initialize must run before LoadContent, which fills the arrays. After
 * that, Update and Draw visit the love, fight, egg-smash and hatch pools and touch only active
 * entries. Each trigger method moves its pool's index round-robin and activates the effect in that
 * slot for the given fighter and team.
 */
namespace extreamTTT
{
    class XO_Effects_Manager
    {
        /// <summary>
        /// This game reference is handed to every pooled effect when LoadContent builds it.
        /// </summary>
        private Game1 game;
        /// <summary>
        /// Each pool is paired with an index that holds the slot handed out most recently, starting
        /// at 0.
        /// </summary>
        private XO_Effects[] love;
        private int loveEffectsIndex;

        private XO_Effects[] bloodFight;
        private int bloodFightEffectsIndex;

        private XO_Effects[] eggSmash;
        private int eggSmashEffectsIndex;

        private XO_Effects[] hatchEgg;
        private int hatchEggEffectsIndex;

        private XO_Effects[] bounceOffEgg;
        private int bounceOffEggEffectsIndex;

        private XO_Effects[] bullyEffects;
        private int bullyEffectsIndex;

        /// <summary>
        /// This only allocates the arrays and leaves every slot null. Update, Draw and the trigger
        /// methods call into the slots, so LoadContent must have run first.
        /// </summary>
        public void Initialize(Game1 g)
        {
            game = g;

            love = new XO_Effects[50];
            loveEffectsIndex = 0;
            
            bloodFight = new XO_Effects[50];
            bloodFightEffectsIndex = 0;
            
            eggSmash = new XO_Effects[50];
            eggSmashEffectsIndex = 0;

            hatchEgg = new XO_Effects[50];
            hatchEggEffectsIndex = 0;

            bounceOffEgg = new XO_Effects[50];
            bounceOffEggEffectsIndex = 0;

            bullyEffects = new XO_Effects[50];
            bullyEffectsIndex = 0;
        }

        public void LoadContent()
        {
            // Each slot is created, initialised with its type, and has its content loaded up
            // front. The pool is then ready before any trigger fires.
            for(int i=0;i<love.Length;i++)
            {
                love[i] = new XO_Effects();
                // Every effect starts at the same position, (-20, -20). The fighter is supplied
                // later through SetActive.
                love[i].Initialize(game, XO_EffectsType.love, new Microsoft.Xna.Framework.Vector2(-20, -20));
                love[i].LoadContent();
            }

            for (int i = 0; i < bloodFight.Length; i++)
            {
                bloodFight[i] = new XO_Effects();
                bloodFight[i].Initialize(game, XO_EffectsType.fight, new Microsoft.Xna.Framework.Vector2(-20, -20));
                bloodFight[i].LoadContent();
            }

            for (int i = 0; i < eggSmash.Length; i++)
            {
                eggSmash[i] = new XO_Effects();
                eggSmash[i].Initialize(game, XO_EffectsType.eggSmash, new Microsoft.Xna.Framework.Vector2(-20, -20));
                eggSmash[i].LoadContent();
            }

            for (int i = 0; i < hatchEgg.Length; i++)
            {
                hatchEgg[i] = new XO_Effects();
                hatchEgg[i].Initialize(game, XO_EffectsType.hatchEgg, new Microsoft.Xna.Framework.Vector2(-20, -20));
                hatchEgg[i].LoadContent();
            }

            for (int i = 0; i < bounceOffEgg.Length; i++)
            {
                bounceOffEgg[i] = new XO_Effects();
                bounceOffEgg[i].Initialize(game, XO_EffectsType.bounce, new Microsoft.Xna.Framework.Vector2(-20, -20));
                bounceOffEgg[i].LoadContent();
            }

            for (int i = 0; i < bullyEffects.Length; i++)
            {
                bullyEffects[i] = new XO_Effects();
                bullyEffects[i].Initialize(game, XO_EffectsType.bully, new Microsoft.Xna.Framework.Vector2(-20, -20));
                bullyEffects[i].LoadContent();
            }
        }

        public void Update()
        {
            // Only active effects are advanced. An idle slot costs one IsActive check per frame
            // until a trigger activates it.
            for (int i = 0; i < love.Length; i++)
            {
                if (love[i].IsActive())
                {
                    love[i].Update();
                }
            }

            for (int i = 0; i < bloodFight.Length; i++)
            {
                if (bloodFight[i].IsActive())
                {
                    bloodFight[i].Update();
                }
            }

            for (int i = 0; i < eggSmash.Length; i++)
            {
                if (eggSmash[i].IsActive())
                {
                    eggSmash[i].Update();
                }
            }

            for (int i = 0; i < hatchEgg.Length; i++)
            {
                if (hatchEgg[i].IsActive())
                {
                    hatchEgg[i].Update();
                }
            }
        }

        /// <summary>
        /// This skips inactive slots in the same pools that Update visits. It never calls Begin or
        /// End, so the caller must have the sprite batch open.
        /// </summary>
        public void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            for (int i = 0; i < love.Length; i++)
            {
                if (love[i].IsActive())
                {
                    love[i].Draw(spriteBatch);
                }
            }

            for (int i = 0; i < bloodFight.Length; i++)
            {
                if (bloodFight[i].IsActive())
                {
                    bloodFight[i].Draw(spriteBatch);
                }
            }

            for (int i = 0; i < eggSmash.Length; i++)
            {
                if (eggSmash[i].IsActive())
                {
                    eggSmash[i].Draw(spriteBatch);
                }
            }

            for (int i = 0; i < hatchEgg.Length; i++)
            {
                if (hatchEgg[i].IsActive())
                {
                    hatchEgg[i].Draw(spriteBatch);
                }
            }
        }

        /// <summary>
        /// The index is advanced before use, so the first call activates slot 1, not 0. Calls then
        /// use slots 2 to 49, and the 50th call wraps to slot 0. The 51st call reuses slot 1 and
        /// calls SetActive on it again, whether or not it is still active.
        /// </summary>
        public void MakeLove(Fighter fighter, bool compTeam)
        {
            if (loveEffectsIndex < love.Length - 1)
            {
                loveEffectsIndex++;
            }
            else
            {
                loveEffectsIndex = 0;
            }

            love[loveEffectsIndex].SetActive(fighter, compTeam);
        }

        /// <summary>
        /// Cycles through the fight pool in the same round-robin way as MakeLove.
        /// </summary>
        public void SpillBlood(Fighter fighter, bool compTeam)
        {
            if (bloodFightEffectsIndex < bloodFight.Length - 1)
            {
                bloodFightEffectsIndex++;
            }
            else
            {
                bloodFightEffectsIndex = 0;
            }

            bloodFight[bloodFightEffectsIndex].SetActive(fighter, compTeam);
        }

        /// <summary>
        /// Round-robin over the egg-smash pool, wrapping back to slot 0 after slot 49.
        /// </summary>
        public void SmashEgg(Fighter fighter, bool compTeam)
        {
            if (eggSmashEffectsIndex < love.Length - 1)
            {
                eggSmashEffectsIndex++;
            }
            else
            {
                eggSmashEffectsIndex = 0;
            }

            eggSmash[eggSmashEffectsIndex].SetActive(fighter, compTeam);
        }

        /// <summary>
        /// Cycles through the bounce pool in the same way as the other triggers.
        /// </summary>
        public void bounceEgg(Fighter fighter, bool compTeam)
        {
            if (bounceOffEggEffectsIndex < bounceOffEgg.Length - 1)
            {
                bounceOffEggEffectsIndex++;
            }
            else
            {
                bounceOffEggEffectsIndex = 0;
            }

            bounceOffEgg[bounceOffEggEffectsIndex].SetActive(fighter, compTeam);
        }

        /// <summary>
        /// Activates the next slot in the bully pool, wrapping round after slot 49.
        /// </summary>
        public void bully(Fighter fighter, bool compTeam)
        {
            if (bullyEffectsIndex < bullyEffects.Length - 1)
            {
                bullyEffectsIndex++;
            }
            else
            {
                bullyEffectsIndex = 0;
            }

            bullyEffects[bullyEffectsIndex].SetActive(fighter, compTeam);
        }

        /// <summary>
        /// Round-robin over the hatch pool, activating the next slot for this fighter and team.
        /// </summary>
        public void EggHatchEffect(Fighter fighter, bool compTeam)
        {
            if (hatchEggEffectsIndex < love.Length - 1)
            {
                hatchEggEffectsIndex++;
            }
            else
            {
                hatchEggEffectsIndex = 0;
            }

            hatchEgg[hatchEggEffectsIndex].SetActive(fighter, compTeam);
        }
    }
}
