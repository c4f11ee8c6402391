/*
 * Keeps one board cell's population of X and O fighters and their eggs, evolves it each frame and
 * draws it. Initialize has to run before LoadContent, and both before the per-frame Update and
 * Draw. Update steps every fighter, turns ripe eggs into three babies, recounts the population,
 * can give an inner planet to a side, and then resolves every overlapping pair in colitions. All
 * members share the fighters array, and each birth or death replaces it with a new array one slot
 * longer or shorter. So after any KillFighter call, indices held by a loop point at different
 * fighters.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    /// <summary>
    /// One board cell: an outer planet, drawn as a spinning whirlpool where same-gender adults
    /// breed, or an inner planet that a side can own.
    /// </summary>
    public class Box
    {
        /// <summary>
        /// Cap on fighters for MakeBaby and, on outer planets, for MakeAdultFighter; births asked
        /// for at the cap are dropped without notice.
        /// </summary>
        private int maxNumberOfPopulation=300;
       
        Game1 game;
        Fighter[] fighters;
        Texture2D boxBackground1;
        Rectangle boxRectangle;

        // I dont wanna destry an Image , flouh and alpha the heck off it
        //insted of that i MOVE the imaage towards the corner in the other Direction 
        //till it reaches the edge of this frame :)
        Texture2D innerPlanetXImage;
        /// <summary>
        /// Shared by both the X and the O owner images, so whichever side wins uses the same
        /// shrinking frame.
        /// </summary>
        Rectangle innerPlanetXImageRectangle;
        Texture2D innerPlanetOImage;

        Random random;
        /// <summary>
        /// Tint for the fighters that Initialize spawns in campaign mode.
        /// </summary>
        Color computerColor=Color.Magenta;
        Color color;
        /// <summary>
        /// Resting tint of the background, restored by deSelect after select has swapped in a
        /// player's color.
        /// </summary>
        public Color originalColor;
        // doing Effects
        XO_Effects_Manager xo_Effects_Manager;// FIRE,SMOKE,LOVE,FIGHT,etc..

        /// <summary>
        /// Whirlpool angle in radians, changed in Draw in proportion to the population.
        /// </summary>
        float rotation;

        //UserControl
        public PlayerIndex selector;
        public bool selected;
        /// <summary>
        /// Owner of an inner planet; stays Gender.neather until Update's winning check sets it, and
        /// Draw sets it back when the box is empty.
        /// </summary>
        public Gender ownerOorX;

        //For a nicer population
        public bool outerPlanet;
        public bool innerPlanetSet;
        /// <summary>
        /// Adult-only counts kept for the winning check; eggs are left out.
        /// </summary>
        int numberOfadultX;
        int numberOfadultO;
        /// <summary>
        /// Recomputed from zero on each Update, so they show the population as of the last frame.
        /// </summary>
        public int numberOfX;
        public int numberOfO;

        /// <summary>
        /// Sets the box to an empty, unowned state and in campaign mode seeds it with opponents;
        /// the textures come later, in LoadContent.
        /// </summary>
        public void Initialize(Game1 g, Rectangle rec,bool OuterPlanet)
        {
            game = g;
            random = new Random();
            boxRectangle = rec;
            // The owner image starts 1000 px past each edge of the box (a 200 px box gives a 2200
            // px frame) so that Draw can shrink it onto the box.
            innerPlanetXImageRectangle = new Rectangle(rec.X-1000,rec.Y-1000,rec.Width+2000,rec.Height+2000);
            fighters = new Fighter[0];
            color = new Color(220,220,250);
            originalColor = color;
            xo_Effects_Manager = new XO_Effects_Manager();
            xo_Effects_Manager.Initialize(game);
            // Random starting angle from 0 to 0.99 rad, so boxes do not spin in step.
            rotation = random.Next(100) / 100f;
            selected = false;
            ownerOorX = Gender.neather;
            outerPlanet = OuterPlanet;
            innerPlanetSet = false;
            numberOfadultX = 0;
            numberOfadultO = 0;
            numberOfX = 0;
            numberOfO = 0;

            // Build Different levels
            if (game.campaignMode)
            {
                // The seeded fighters take the gender the campaign player does not have: O by
                // default, X when the player is O.
                Gender playerGender = Gender.O;
                if (game.versisMenu.campaignPlayersGender == Gender.O)
                    playerGender = Gender.X;

                // Level n spawns n+2 opponents; level 3 gives 5, each with hardness and ageing
                // equal to the level, starting 10 px in from the top-left corner.
                for (int i = 0; i < game.campaignMapMenu.selectedLevel+2; i++)
                {
                    MakeBaby(playerGender, new Vector2(boxRectangle.X + 10, boxRectangle.Y + 10), computerColor, game.campaignMapMenu.selectedLevel, game.campaignMapMenu.selectedLevel);
                }
            }
           
        }
        public void LoadContent()
        {
            xo_Effects_Manager.LoadContent();
            boxBackground1=game.Content.Load<Texture2D>("images/box/box4");
            innerPlanetXImage=game.Content.Load<Texture2D>("images/x");
            innerPlanetOImage = game.Content.Load<Texture2D>("images/o");
            
        }
        public void UnloadContent()
        {
        }
        public void Update()
        {
            
            // Effects advance before the fighters, so an effect started by this frame's hatch or
            // collision begins moving next frame.
            xo_Effects_Manager.Update();

            // Counters restart at zero each frame; the loop below rebuilds them from the current
            // fighters.
            numberOfadultO = 0;
            numberOfadultX = 0;
            numberOfO = 0;
            numberOfX = 0;
            for (int i = 0; i < fighters.Length; i++) 
            {
                fighters[i].Update();
                // A ripe egg gives three babies of its adult gender at offsets (+10,+10),
                // (+10,-10) and (-10,+10) from its position. Each baby inherits the egg's color,
                // hardness and ageing speed.
                if(fighters[i].readyToHatch)
                {
                    // make 3 baby from eggs
                    if(fighters[i].GetGender()==Gender.x_egg)
                    {
                        Vector2 p = fighters[i].GetPositon();
                        MakeBaby(Gender.X,new Vector2(p.X+10,p.Y+10),fighters[i].GetColor(),fighters[i].eggHardness,fighters[i].ageingSpeed);
                        MakeBaby(Gender.X, new Vector2(p.X + 10, p.Y - 10), fighters[i].GetColor(), fighters[i].eggHardness, fighters[i].ageingSpeed);
                        MakeBaby(Gender.X, new Vector2(p.X - 10, p.Y + 10), fighters[i].GetColor(), fighters[i].eggHardness, fighters[i].ageingSpeed);
                    }
                    if (fighters[i].GetGender() == Gender.o_egg)
                    {
                        Vector2 p = fighters[i].GetPositon();
                        MakeBaby(Gender.O, new Vector2(p.X + 10, p.Y + 10), fighters[i].GetColor(), fighters[i].eggHardness, fighters[i].ageingSpeed);
                        MakeBaby(Gender.O, new Vector2(p.X + 10, p.Y - 10), fighters[i].GetColor(), fighters[i].eggHardness, fighters[i].ageingSpeed);
                        MakeBaby(Gender.O, new Vector2(p.X - 10, p.Y + 10), fighters[i].GetColor(), fighters[i].eggHardness, fighters[i].ageingSpeed);
                    }
                    //hatch effect
                    bool compultersTeam = false;
                    // In campaign mode the hatch counts as the computer's when the hatched gender
                    // differs from the player's; the flag goes to the effects manager with the
                    // effect.
                    if (game.campaignMode && (fighters[i].GetGender() == Gender.x_egg ? Gender.X : Gender.O) != game.versisMenu.campaignPlayersGender)
                        compultersTeam = true;
                    xo_Effects_Manager.EggHatchEffect(fighters[i],compultersTeam);
                    KillFighter(i);
                    // The next fighter has moved into slot i, so that slot is taken again.
                    i--;
                    continue;
                }
                if (fighters[i].GetGender() == Gender.O)
                    numberOfadultO++;
                if (fighters[i].GetGender() == Gender.X)
                     numberOfadultX++;
                if (fighters[i].GetGender() == Gender.O || fighters[i].GetGender() == Gender.o_egg)
                    numberOfO++;
                if (fighters[i].GetGender() == Gender.X || fighters[i].GetGender() == Gender.x_egg)
                    numberOfX++;
                if (fighters[i].GetGender() == Gender.o_egg)
                    numberOfO++;
                if (fighters[i].GetGender() == Gender.x_egg)
                    numberOfX++;
            }
            //Wining condition
            if (!outerPlanet && ownerOorX==Gender.neather)
            {
                // Only an unowned inner planet can be won: at least numToMakeBigXO adults of one
                // side and no adults of the other. Once set, the owner stays until the box
                // empties.
                if (numberOfadultO >= game.level_Multi.numToMakeBigXO && ownerOorX == Gender.neather&&numberOfadultX==0)
                {
                    game.level_Multi.soundManager.Play(XO_EffectsType.scoreBigXO,game.soundVolume);
                    ownerOorX = Gender.O;
                }
                if (numberOfadultX >= game.level_Multi.numToMakeBigXO && ownerOorX == Gender.neather && numberOfadultO == 0)
                {
                    game.level_Multi.soundManager.Play(XO_EffectsType.scoreBigXO, game.soundVolume);
                    ownerOorX = Gender.X;
                }
            }

            // Collisions run after the counts, so births and deaths from them show up in the next
            // frame's numbers.
            colitions();
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Population size drives the whirlpool speed below.
            float L = fighters.Length;
            float rotDir = 0f;

            // diretion of rotation
            if (fighters.Length > 0)
            {
                // Spin direction follows the fighter in slot 0 only: counter-clockwise when it is
                // an adult O, clockwise for anything else, eggs included.
                if (fighters[0].GetGender() == Gender.O)
                   { rotDir = -1f; }
                else
                    rotDir = 1f;
            }
            else  // when no fighters  we dont have an owner
                ownerOorX = Gender.neather;
            
            //draw an inner X or O 
            if (!outerPlanet)
            {
                if (ownerOorX == Gender.X)
                {
                    // Each frame the owner image moves 10 px inward on every side until its left
                    // edge reaches the box, so a 1000 px margin closes in 100 frames.
                    if (innerPlanetXImageRectangle.X < boxRectangle.X)
                    {
                        innerPlanetXImageRectangle.X +=10;
                        innerPlanetXImageRectangle.Y +=10;
                        innerPlanetXImageRectangle.Height -=20;
                        innerPlanetXImageRectangle.Width -=20;
                    }
                    // Alpha is box height over frame height, so the image fades in as it shrinks:
                    // 200/2200 is about 0.09 at the start and 1 when it fits the box.
                    spriteBatch.Draw(innerPlanetXImage,
                         new Rectangle(innerPlanetXImageRectangle.X, innerPlanetXImageRectangle.Y, innerPlanetXImageRectangle.Width, innerPlanetXImageRectangle.Height),
                         null,
                         Color.White*((float)boxRectangle.Height/innerPlanetXImageRectangle.Height),
                         0f,
                         new Vector2(0, 0),
                         SpriteEffects.None,
                         0);
                }
                else if(ownerOorX == Gender.O)
                {
                    if (innerPlanetXImageRectangle.X < boxRectangle.X)
                    {
                        innerPlanetXImageRectangle.X += 10;
                        innerPlanetXImageRectangle.Y += 10;
                        innerPlanetXImageRectangle.Height -= 20;
                        innerPlanetXImageRectangle.Width -= 20;
                    }
                    spriteBatch.Draw(innerPlanetOImage,
                         new Rectangle(innerPlanetXImageRectangle.X, innerPlanetXImageRectangle.Y, innerPlanetXImageRectangle.Width, innerPlanetXImageRectangle.Height),
                         null,
                         Color.White *((float)boxRectangle.Height / innerPlanetXImageRectangle.Height),
                         0f,
                         new Vector2(0, 0),
                         SpriteEffects.None,
                         0);
                }
            }
            // the whirlpool effect (Outer planet is a rotatating cycle)
            if (outerPlanet)
            {
                // With 50 fighters the angle moves 0.05 rad per frame; an empty box does not spin,
                // because L is 0.
                rotation += 0.001f * L*rotDir;

                // The texture centre is the rotation origin, which is why the destination is
                // placed at the box centre and not its corner.
                Vector2 center = new Vector2(boxBackground1.Width / 2, boxBackground1.Height / 2);
                spriteBatch.Draw(boxBackground1,
                    new Rectangle(boxRectangle.X + boxRectangle.Width / 2,
                    boxRectangle.Y + boxRectangle.Height / 2,
                         boxRectangle.Width,
                         boxRectangle.Height),
                         null,
                         color * 0.7f,
                         rotation,
                         center,
                         SpriteEffects.None,
                         0);
                // A second, fainter layer turns at 70% of the angle, so the two layers drift
                // against each other.
                spriteBatch.Draw(boxBackground1,
                    new Rectangle(boxRectangle.X + boxRectangle.Width / 2,
                    boxRectangle.Y + boxRectangle.Height / 2,
                         boxRectangle.Width,
                         boxRectangle.Height),
                         null,
                         color * 0.5f,
                         rotation * 0.7f,
                         center,
                         SpriteEffects.None,
                         0);
            }
            for (int i = 0; i < fighters.Length; i++) 
            {
                fighters[i].Draw(spriteBatch);
            }
            xo_Effects_Manager.Draw(spriteBatch);
            
            
        }
        /// <summary>
        /// Draws the owner's mark over the full box at the level's fade alpha; unowned boxes draw
        /// nothing.
        /// </summary>
        public void WinnersDraw(SpriteBatch spriteBatch)
        {
            //Draw the Winner
             if (ownerOorX == Gender.X)
             {
                 spriteBatch.Draw(innerPlanetXImage,
                     new Rectangle(boxRectangle.X, boxRectangle.Y, boxRectangle.Width, boxRectangle.Height),
                     null,
                     Color.White * game.level_Multi.fadeLevel,
                     0f,
                     new Vector2(0, 0),
                     SpriteEffects.None,
                     0);
             }
             else if(ownerOorX == Gender.O)
             {
                 spriteBatch.Draw(innerPlanetOImage,
                     new Rectangle(boxRectangle.X, boxRectangle.Y, boxRectangle.Width, boxRectangle.Height),
                     null,
                     Color.White * game.level_Multi.fadeLevel,
                     0f,
                     new Vector2(0, 0),
                     SpriteEffects.None,
                     0);
             }
        }
        
        /// <summary>
        /// Checks every unordered pair (x, o) with o &gt; x and applies one reaction per overlap:
        /// same-gender adults on an outer planet breed, X meets O fights, and an egg is hit by
        /// whatever touches it. The break and return checks against the current Length end the
        /// loops as fighters are removed mid-scan.
        /// </summary>
        private void colitions()
        {
            for (int x = 0; x < fighters.Length; x++) 
            {
                // Starting at o = x visits each pair once; the o == x pass does nothing but the
                // end check.
                for (int o = x; o < fighters.Length; o++) 
                {
                    bool compultersTeam = false;
                    if (o == fighters.Length)
                        break;

                    //Don't check it for yourself!
                    if (x != o)
                    {
                        Fighter fighterX = fighters[x];
                        Fighter fighterO = fighters[o];

                        // The test works on indices, so it always reads the fighters at those
                        // slots now.
                        bool colid=colide(x,o);

                        //Reaction
                        if (colid)
                        {
                            //MAKE LOVE
                            if(outerPlanet && fighters[x].GetGender()==fighters[o].GetGender() && fighters[x].IsAdult()&&fighters[o].IsAdult())
                            {
                               
                                if (fighters[x].GetGender() == Gender.X)
                                {
                                    // The egg sits at x's position. Hardness is the rounded-down
                                    // mean and ageing the rounded-up mean: hardness 3 and 4 give
                                    // 3, ageing 3 and 4 give 4.
                                    MakeBaby(Gender.x_egg, fighters[x].GetPositon(), fighters[x].GetColor(),(fighters[x].eggHardness+fighters[o].eggHardness)/2, (fighters[x].ageingSpeed + fighters[o].ageingSpeed + 1)/2);
                                }
                                if (fighters[x].GetGender() == Gender.O)
                                {
                                    MakeBaby(Gender.o_egg, fighters[x].GetPositon(), fighters[x].GetColor(), (fighters[x].eggHardness + fighters[o].eggHardness) / 2, (fighters[x].ageingSpeed + fighters[o].ageingSpeed + 1) / 2);
                                }
                                 if (game.campaignMode && fighters[o].GetGender() != game.versisMenu.campaignPlayersGender)
                                    compultersTeam = true;
                                xo_Effects_Manager.MakeLove(fighters[x],compultersTeam);
                                //Kill Them love Makers
                                KillFighter(o);
                                // o is removed first: since o > x, removing o leaves slot x
                                // untouched, while removing x first would shift o down by one.
                                KillFighter(x);

                            }
                            //FIGHT TIME
                            else if(fighters[x].GetGender()==Gender.O && (fighters[o].GetGender()==Gender.X)||(fighters[x].GetGender() == Gender.X && fighters[o].GetGender() == Gender.O))
                            {
                                //fight effects and spilled blood
                                if (fighters[o].IsAdult() && fighters[x].IsAdult()) //Kill Them
                                {
                                    // Two adults, or two of equal age, both die; the blood effect
                                    // uses the fighter held from slot x before the removals.
                                    if (game.campaignMode && fighters[o].GetGender() != game.versisMenu.campaignPlayersGender && fighters[x].GetGender() != game.versisMenu.campaignPlayersGender)
                                        compultersTeam = true;
                                    xo_Effects_Manager.SpillBlood(fighterX,compultersTeam);
                                    KillFighter(o);
                                    KillFighter(x);
                                }
                                else if(fighters[o].GetAge()==fighters[x].GetAge())
                                {
                                    if (game.campaignMode && fighters[o].GetGender() != game.versisMenu.campaignPlayersGender && fighters[x].GetGender() != game.versisMenu.campaignPlayersGender)
                                        compultersTeam = true;
                                    xo_Effects_Manager.SpillBlood(fighterX,compultersTeam);
                                    KillFighter(o);
                                    KillFighter(x);
                                }
                                    //if Fighter o is older!
                                else if (fighters[o].GetAge()>fighters[x].GetAge())
                                {
                                    // If only one is adult or their ages differ, the younger one
                                    // dies and the older survives; the campaign flag follows the
                                    // loser's gender.
                                    if (game.campaignMode && fighters[x].GetGender() != game.versisMenu.campaignPlayersGender)
                                        compultersTeam = true;
                                    xo_Effects_Manager.bully(fighterX,compultersTeam);
                                    KillFighter(x);
                                }
                                 //if Fighter x is older!
                                else if (fighters[o].GetAge() < fighters[x].GetAge())
                                {
                                    if (game.campaignMode && fighters[o].GetGender() != game.versisMenu.campaignPlayersGender)
                                        compultersTeam = true;
                                    xo_Effects_Manager.bully(fighterX, compultersTeam);
                                    KillFighter(o);
                                }
                            }
                            //   SMASH!  smashing isngs
                            else if (fighters[x].GetGender() == Gender.x_egg || fighters[x].GetGender() == Gender.o_egg)
                            {
                                // Hit costs the egg a life and bump acts on the other fighter. The
                                // egg breaks below one life and otherwise gets a bounce effect
                                // with the flag still false.
                                fighters[x].Hit();
                                fighters[o].bump();
                                //out of lives
                                if (fighters[x].Lives() < 1)
                                {
                                    if (game.campaignMode && (fighters[x].GetGender() == Gender.x_egg ? Gender.X : Gender.O) != game.versisMenu.campaignPlayersGender)
                                        compultersTeam = true;
                                    xo_Effects_Manager.SmashEgg(fighters[x],compultersTeam);
                                    KillFighter(x);
                                }
                                //Bounce 
                                else
                                {
                                    xo_Effects_Manager.bounceEgg(fighters[x],compultersTeam);
                                }
                            }
                             //   SMASH!  smashing isngs
                            else if (fighters[o].GetGender() == Gender.x_egg || fighters[o].GetGender() == Gender.o_egg)
                            {
                                fighters[o].Hit();
                                fighters[x].bump();
                                //out of lives
                                if (fighters[o].Lives() < 1)
                                {
                                    if (game.campaignMode && (fighters[o].GetGender() == Gender.x_egg ? Gender.X : Gender.O) != game.versisMenu.campaignPlayersGender)
                                        compultersTeam = true;
                                   
                                    xo_Effects_Manager.SmashEgg(fighters[o], compultersTeam);
                                    KillFighter(o);
                                }
                                //Bounce 
                                else
                                {
                                    xo_Effects_Manager.bounceEgg(fighters[o],compultersTeam);
                                }
                            }
                        }
                    }
                    // Stops the inner loop at the last slot as the array shrinks, so indices past
                    // the new end are not read.
                    if (o == fighters.Length-1)
                        break;
                }
                // Ends the whole scan once x reaches the last fighter, since no pair is left.
                if (x == fighters.Length - 1)
                    return;
            }
        }
        /// <summary>
        /// Axis-aligned overlap test with inclusive edges: rectangles that only share a border
        /// still count as colliding.
        /// </summary>
        private bool colide(int x,int o)
        {
            if (fighters[x].GetRectangle().Left > fighters[o].GetRectangle().Right)
                return false;
            if (fighters[x].GetRectangle().Right < fighters[o].GetRectangle().Left)
                return false;
            if (fighters[x].GetRectangle().Top > fighters[o].GetRectangle().Bottom)
                return false;
            if (fighters[x].GetRectangle().Bottom < fighters[o].GetRectangle().Top)
                return false;
            return true;
        }
        public void MakeBaby(Gender gender,Vector2 location,Color parantsColor,int hardness,int ageing)
        {
            // Grows the array by one, copying the old references, then builds, loads and places
            // the new fighter in the last slot. No fighter is added once 300 are alive.
            if (fighters.Length < maxNumberOfPopulation)
            {
                int L = fighters.Length;
                Fighter[] fighterTemp = fighters;
                
                fighters=new Fighter[L+1];
                for (int i = 0; i < L; i++)
                {
                    fighters[i] = fighterTemp[i];
                }
                fighters[fighters.Length-1]=new Fighter();
                fighters[fighters.Length-1].Initialize(game,gender,boxRectangle,random.Next(),parantsColor, hardness, ageing);
                fighters[fighters.Length-1].LoadContent();
                // An X of -1 is the signal to skip SetLocation and keep whatever position
                // Fighter.Initialize chose.
                if (location.X != -1)
                {
                    fighters[fighters.Length-1].SetLocation(location);
                }
            }
        }
        /// <summary>
        /// Same as MakeBaby, but the fighter is made adult at once. The cap is 300 on an outer
        /// planet and 75 on an inner one; &amp;&amp; binds tighter than ||, so each cap pairs with
        /// its own planet type.
        /// </summary>
        public void MakeAdultFighter(Gender gender, Vector2 location, Color parantsColor, int hardness, int ageing)
        {
            // if we are in score mode we can have more fighters than the over weight-able planet
            if (outerPlanet && fighters.Length < maxNumberOfPopulation || !outerPlanet && fighters.Length < 75)
            {
                int L = fighters.Length;
                Fighter[] fighterTemp = fighters;

                fighters = new Fighter[L + 1];
                for (int i = 0; i < L; i++)
                {
                    fighters[i] = fighterTemp[i];
                }
                fighters[fighters.Length - 1] = new Fighter();
                fighters[fighters.Length - 1].Initialize(game, gender, boxRectangle, random.Next(), parantsColor, hardness, ageing);
                fighters[fighters.Length - 1].LoadContent();
                fighters[fighters.Length - 1].makeAdult(); // ADULT ONLY
                if (location.X != -1)
                {
                    fighters[fighters.Length - 1].SetLocation(location);
                }
            }
        }
        public int RemomeAdultMen(float persentageOfMen, Gender gender)
        {
            // Target is the adult count of that gender times the fraction. A result between 0 and
            // 1 becomes 1, and larger ones are cut down: 7 × 0.3 = 2.1 gives 2, and 2 × 0.3 = 0.6
            // gives 1.
            float L = CountAdults(gender)*persentageOfMen;
            // Fighters are removed front to back; i-- rechecks the slot the next fighter shifts
            // into. The method returns the target, not the counter.
            if (L > 0 && L < 1)
                L = 1;
            L=(int)L;
            int counter = 0;
            for (int i = 0; i < fighters.Length; i++)
            {
                if (fighters[i].IsAdult() && fighters[i].GetGender() == gender)
                {
                    KillFighter(i);
                    i--;
                    counter++;
                }
                if (counter >= L)
                    break;
            }
            return (int)L;
        }
        /// <summary>
        /// Removes the fighter at the given index while keeping the order of the rest. It needs a
        /// valid index into a non-empty array, which every caller here passes from inside a loop
        /// over fighters.
        /// </summary>
        private void KillFighter(int fighter)
        {
            //move
            int i = fighter;
            // Moves every later fighter one slot left, so the last slot holds a duplicate
            // reference that the copy below drops.
            for (; i < fighters.Length - 1; i++)
            {
                fighters[i] = fighters[i + 1];
            }
            //remove 1
            int L = fighters.Length ;
            Fighter[] fightersTemp = fighters;
            // Builds the array one shorter and copies the first Length-1 slots back, replacing the
            // old array.
            fighters = new Fighter[L - 1];
            
            //move back
            i = 0;
            for (; i < fighters.Length ; i++)
            {
                fighters[i] = fightersTemp[i];
            }
            
        }
        /// <summary>
        /// Records the selecting player and tints the whirlpool with their color until deSelect.
        /// </summary>
        public void select(Color selectColor,PlayerIndex player) 
        {
            selector=player;
            color = selectColor;
            selected = true;

        }
        public void deSelect()
        {
            color = originalColor;
            selected = false;
        }
        public Rectangle GetRect()
        {
            return boxRectangle;
        }
        /// <summary>
        /// Counts only adults of the given gender; eggs and young fighters are left out.
        /// </summary>
        public int CountAdults(Gender gender)
        {
            int count = 0;
            for (int i = 0; i < fighters.Length; i++)
            {
                if (fighters[i].IsAdult()&&fighters[i].GetGender()==gender)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Packs the counts as (X, O) in a Vector2; only fighters whose gender is exactly X or O
        /// count, so eggs never do.
        /// </summary>
        public Vector2 GetX_count()
        {
            int countX = 0;
            int countO = 0;
            for (int i = 0; i < fighters.Length; i++)
            {
                if (fighters[i].GetGender() == Gender.X)
                {
                    countX++;
                }
                if (fighters[i].GetGender() == Gender.O)
                {
                    countO++;
                }
            }
            return new Vector2(countX,countO);
        }

    }
}
