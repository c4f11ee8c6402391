/*
 * Tests that start a game, wait for the main menu, open a versus level and then check that level's
 * board, boxes, ships, particle helpers and text helpers against fixed expected values. WithLevel
 * is the iterator each test hands to Driver.Play, and every test body is a local static Check that
 * receives the game and its level. Private members are read, set or invoked through Driver by
 * passing their name as a string. The checks change the level they are given in place, and later
 * steps in a Check build on what earlier steps left behind.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using X2DPE;
using X2DPE.Helpers;
using Xunit;

namespace extreamTTT.Tests
{
    /// <summary>
    /// The rules the jobs rest on, checked on a running game's own objects.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The check runs only after the enumeration resumes past the yield, so game.level_Multi is
        /// read after CreatVersisGame has run, not when WithLevel is first called.
        /// </summary>
        static IEnumerable WithLevel(Driver game, Action<Game1, Level_Versis> check)
        {
            yield return game.UntilState(GameState.mainMenu);
            game.CreatVersisGame();
            check(game, game.level_Multi);
        }

        [Fact]
        public void BoardLinesCatGameAndAnnihilation()
        {
            Driver.Play(0, game => WithLevel(game, Check), Driver.NewDataHome());

            static void Check(Game1 game, Level_Versis level)
            {
                Box[] board = Driver.Get<Box[]>(level, "TTT_Boxes");
                // The eight index triples of a 3x3 board stored row by row: three rows, three
                // columns and two diagonals.
                int[][] lines = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 },
                                  new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };
                foreach (Gender side in new[] { Gender.X, Gender.O })
                    foreach (int[] line in lines)
                    {
                        // The board and the winner are cleared on every pass so that one line's
                        // result cannot leak into the next.
                        foreach (Box box in board)
                            box.ownerOorX = Gender.neather;
                        level.winner = Gender.neather;
                        // For each line, two cells go to the side and the third to the opponent,
                        // which must give no winner. Completing the line must then make that side
                        // win. For example, with X on {0,4,8}, boxes 0 and 4 are X and box 8 is O,
                        // giving neather; once box 8 is X the winner is X.
                        board[line[0]].ownerOorX = board[line[1]].ownerOorX = side;
                        board[line[2]].ownerOorX = side == Gender.X ? Gender.O : Gender.X;
                        Driver.Call(level, "checkFor3inARow");
                        Assert.Equal(Gender.neather, level.winner);
                        board[line[2]].ownerOorX = side;
                        Driver.Call(level, "checkFor3inARow");
                        Assert.Equal(side, level.winner);
                    }

                level.winner = Gender.neather;
                foreach (Box box in board)
                    box.ownerOorX = Gender.neather;
                // X O X / X O O / O X X has no three in a row. catGame must stay false until the
                // ninth box (i == 8) is filled, and the final checkFor3inARow must still find no
                // winner.
                Gender[] full = { Gender.X, Gender.O, Gender.X, Gender.X, Gender.O, Gender.O, Gender.O, Gender.X, Gender.X };
                for (int i = 0; i < 9; i++)
                {
                    board[i].ownerOorX = full[i];
                    Driver.Call(level, "checkForCat");
                    Assert.Equal(i == 8, level.catGame);
                }
                Driver.Call(level, "checkFor3inARow");
                Assert.Equal(Gender.neather, level.winner);

                // With five O in boxes[0] and one X in boxes[1], annihilationGame is false before
                // each of the first six getCount calls and true after the sixth.
                level.boxes[0].numberOfO = 5;
                level.boxes[1].numberOfX = 1;
                for (int i = 0; i < 6; i++)
                {
                    Assert.False(level.annihilationGame);
                    level.getCount();
                }
                Assert.True(level.annihilationGame);
                // Adding an X player and counting again clears annihilationGame. The stats must
                // then read 5 O and 3 X, with highest values of 5 and 3, even though boxes[1] was
                // given only one X.
                level.creatPlayer(1, Gender.X, PlayerIndex.Two, Color.Red, 0, 0, 0, 0);
                level.getCount();
                Assert.False(level.annihilationGame);
                Assert.Equal((5, 3, 5, 3), (level.stats.numOf_O, level.stats.numOf_X, level.stats.highest_O, level.stats.highest_X));
            }
        }

        [Fact]
        public void TurnsDecideWhoMayDropOnTheBoard()
        {
            Driver.Play(0, game => WithLevel(game, Check), Driver.NewDataHome());

            static void Check(Game1 game, Level_Versis level)
            {
                // The centre is board index 4 and the outer box is the level's boxes[0]. The
                // ship's bounds are set to the centre box's rectangle.
                Box centre = Driver.Get<Box[]>(level, "TTT_Boxes")[4], outer = level.boxes[0];
                level.creatPlayer(0, Gender.O, PlayerIndex.One, Color.Pink, 0, 0, 0, 0);
                Ship ship = level.players[0];
                ship.bounderys = centre.GetRect();

                // While no side has the turn, selecting the centre fails and sending men to the
                // centre moves nobody, but one man can still go to an outer box.
                Assert.Equal(Gender.neather, level.turn);
                Driver.Call(level, "boxSelection", ship);
                Assert.False(centre.selected);
                Driver.Call(ship, "sendMen", centre);
                Driver.Call(ship, "sendOneMan", outer);
                Assert.Equal(1, ship.GetNumOfTransporties());

                // The turn timer has not switched after 960 calls and switches to O on the 961st.
                for (int i = 0; i < 960; i++)
                    Driver.Call(level, "TurnTimerSwitch");
                Assert.Equal(Gender.neather, level.turn);
                Driver.Call(level, "TurnTimerSwitch");
                Assert.Equal(Gender.O, level.turn);

                // On O's turn the centre can be selected. After sendOneMan the transport count
                // stays at 1. After sendMen and one centre update, no transports remain, the
                // centre holds one O and the turn has passed to X.
                Driver.Call(level, "boxSelection", ship);
                Assert.True(centre.selected);
                Driver.Call(ship, "sendOneMan", centre);
                Assert.Equal(1, ship.GetNumOfTransporties());
                Driver.Call(ship, "sendMen", centre);
                centre.Update();
                Assert.Equal((0, 1, Gender.X), (ship.GetNumOfTransporties(), centre.numberOfO, level.turn));
                level.swithTurn();
                Assert.Equal(Gender.O, level.turn);
            }
        }

        /// <summary>
        /// Builds a box outside the level at (100,100) with the given side length. The outer flag
        /// picks an outer box or a centre box, and Initialize runs before LoadContent.
        /// </summary>
        static Box NewBox(Game1 game, bool outer, int size = 100)
        {
            Box box = new Box();
            box.Initialize(game, new Rectangle(100, 100, size, size), outer);
            box.LoadContent();
            return box;
        }

        /// <summary>
        /// The box's fighters array is read as plain objects so that its element type never has to
        /// be named here.
        /// </summary>
        static object[] Fighters(Box box) => Driver.Get<Array>(box, "fighters").Cast<object>().ToArray();

        /// <summary>
        /// Keeps the fighters' order, which the ordered assertions below depend on.
        /// </summary>
        static Gender[] Genders(Box box) => Fighters(box).Select(f => Driver.Get<Gender>(f, "gender")).ToArray();

        [Fact]
        public void BoxesBreedFightHatchAndTakeTheCentre()
        {
            Driver.Play(0, game => WithLevel(game, Check), Driver.NewDataHome());

            static void Check(Game1 game, Level_Versis level)
            {
                Vector2 spot = new Vector2(150, 150);
                // In an outer box, two adults of one side with (4,2) and (2,5) are replaced after
                // one update by a single egg with lives 3, eggHardness 3 and ageingSpeed 4.
                foreach ((Gender side, Gender egg) in new[] { (Gender.O, Gender.o_egg), (Gender.X, Gender.x_egg) })
                {
                    Box breeding = NewBox(game, true);
                    breeding.MakeAdultFighter(side, spot, Color.Red, 4, 2);
                    breeding.MakeAdultFighter(side, spot, Color.Red, 2, 5);
                    breeding.Update();
                    object laid = Assert.Single(Fighters(breeding));
                    Assert.Equal((egg, 3, 3, 4), (Driver.Get<Gender>(laid, "gender"), Driver.Get<int>(laid, "lives"),
                        Driver.Get<int>(laid, "eggHardness"), Driver.Get<int>(laid, "ageingSpeed")));
                }
                // In a centre box two adults of the same side do not breed, and both remain.
                Box centre = NewBox(game, false);
                centre.MakeAdultFighter(Gender.O, spot, Color.Red, 0, 0);
                centre.MakeAdultFighter(Gender.O, spot, Color.Red, 0, 0);
                centre.Update();
                Assert.Equal(new[] { Gender.O, Gender.O }, Genders(centre));

                // Opposite adults remove each other. An adult X against an O baby survives alone,
                // and two opposite babies remove each other.
                Box fight = NewBox(game, true);
                fight.MakeAdultFighter(Gender.O, spot, Color.Red, 0, 0);
                fight.MakeAdultFighter(Gender.X, spot, Color.Blue, 0, 0);
                fight.Update();
                Assert.Empty(Fighters(fight));
                fight.MakeAdultFighter(Gender.X, spot, Color.Blue, 0, 0);
                fight.MakeBaby(Gender.O, spot, Color.Red, 0, 0);
                fight.Update();
                Assert.Equal(new[] { Gender.X }, Genders(fight));
                Box young = NewBox(game, true);
                young.MakeBaby(Gender.O, spot, Color.Red, 0, 0);
                young.MakeBaby(Gender.X, spot, Color.Blue, 0, 0);
                young.Update();
                Assert.Empty(Fighters(young));

                // An O adult destroys an x_egg of hardness 1, but one of hardness 2 survives, with
                // the egg still listed first.
                foreach (int hardness in new[] { 1, 2 })
                {
                    Box eggs = NewBox(game, true);
                    eggs.MakeBaby(Gender.x_egg, spot, Color.Blue, hardness, 0);
                    eggs.MakeAdultFighter(Gender.O, spot, Color.Red, 0, 0);
                    eggs.Update();
                    Assert.Equal(hardness == 1 ? new[] { Gender.O } : new[] { Gender.x_egg, Gender.O }, Genders(eggs));
                }
                // An o_egg stays an egg for 179 updates and on the 180th hatches into three O,
                // which numberOfO then reports.
                Box hatching = NewBox(game, true);
                hatching.MakeBaby(Gender.o_egg, spot, Color.Red, 1, 0);
                for (int i = 0; i < 179; i++)
                    hatching.Update();
                Assert.Equal(new[] { Gender.o_egg }, Genders(hatching));
                hatching.Update();
                Assert.Equal(new[] { Gender.O, Gender.O, Gender.O }, Genders(hatching));
                Assert.Equal(3, hatching.numberOfO);
                // A ready egg sitting among 300 fighters disappears without adding any, leaving
                // only the 299 babies.
                Box full = NewBox(game, true, 600);
                for (int i = 0; i < 299; i++)
                    full.MakeBaby(Gender.O, spot, Color.Red, 0, 0);
                full.MakeBaby(Gender.o_egg, spot, Color.Red, 1, 0);
                Driver.Set(Fighters(full)[299], "readyToHatch", true);
                full.Update();
                Assert.Equal(Enumerable.Repeat(Gender.O, 299), Genders(full));
                // A ready egg at index 0 ahead of one baby leaves four fighters all aged 1. The
                // three hatched fighters and the shifted baby are each aged exactly once in that
                // update.
                Box shifted = NewBox(game, true);
                shifted.MakeBaby(Gender.o_egg, spot, Color.Red, 1, 0);
                shifted.MakeBaby(Gender.O, spot, Color.Red, 0, 0);
                Driver.Set(Fighters(shifted)[0], "readyToHatch", true);
                shifted.Update();
                Assert.Equal(new[] { 1, 1, 1, 1 }, Fighters(shifted).Select(f => Driver.Get<int>(f, "age")));

                // level.Update also updates the board's centre box, so a newly added baby there
                // reaches age 1.
                Box middle = Driver.Get<Box[]>(level, "TTT_Boxes")[4];
                middle.MakeBaby(Gender.O, spot, Color.Red, 0, 0);
                level.Update();
                Assert.Equal(1, Driver.Get<int>(Fighters(middle).Last(), "age"));

                // With numToMakeBigXO at 20, a centre box holding 19 adults of one side stays
                // unowned, and the 20th adult gives that side ownership.
                Assert.Equal(20, level.numToMakeBigXO);
                foreach (Gender side in new[] { Gender.O, Gender.X })
                {
                    Box taken = NewBox(game, false, 600);
                    for (int i = 0; i < 19; i++)
                        taken.MakeAdultFighter(side, new Vector2(110, 110), Color.Red, 0, 0);
                    taken.Update();
                    Assert.Equal(Gender.neather, taken.ownerOorX);
                    taken.MakeAdultFighter(side, new Vector2(110, 110), Color.Red, 0, 0);
                    taken.Update();
                    Assert.Equal(side, taken.ownerOorX);
                }
                // Twenty O adults at (110,110) plus one X at (680,680), inside a box spanning 100
                // to 700, leave the box unowned.
                Box contested = NewBox(game, false, 600);
                for (int i = 0; i < 20; i++)
                    contested.MakeAdultFighter(Gender.O, new Vector2(110, 110), Color.Red, 0, 0);
                contested.MakeAdultFighter(Gender.X, new Vector2(680, 680), Color.Blue, 0, 0);
                contested.Update();
                Assert.Equal(Gender.neather, contested.ownerOorX);
            }
        }

        [Fact]
        public void ParticleFadesScalesAndCachedText()
        {
            Driver.Play(0, game => WithLevel(game, Check), Driver.NewDataHome());

            static void Check(Game1 game, Level_Versis level)
            {
                // Fade values for a lifetime of 100. Fading in only gives 63 at 25, fading out
                // only gives 192 at 25, and doing both gives 127 at 25 and 128 at 75. With 40
                // passed in, 255 holds at 30, and 70, halfway from 40 to 100, gives 128.
                Texture2D texture = game.Content.Load<Texture2D>("images/egg");
                Particle At(float lifetime) => new Particle(texture, Vector2.Zero, 0, 0, 0, 0, 255) { TotalLifetime = lifetime };
                Assert.Equal(127, new ParticleFader(true, true).Fade(At(25), 100));
                Assert.Equal(128, new ParticleFader(true, true).Fade(At(75), 100));
                Assert.Equal(63, new ParticleFader(true, false).Fade(At(25), 100));
                Assert.Equal(192, new ParticleFader(false, true).Fade(At(25), 100));
                Assert.Equal(255, new ParticleFader(false, true, 40).Fade(At(30), 100));
                Assert.Equal(128, new ParticleFader(false, true, 40).Fade(At(70), 100));

                // Scaling from 1 to 3 between lifetimes 100 and 200 gives 1 at 50, 2 at 150 and 3
                // at 200.
                ParticleScaler scaler = new ParticleScaler(1f, 3f, 100, 200);
                Particle particle = At(50);
                foreach ((float lifetime, float scale) in new[] { (50f, 1f), (150f, 2f), (200f, 3f) })
                {
                    particle.TotalLifetime = lifetime;
                    scaler.Scale(particle, 300);
                    Assert.Equal(scale, particle.Scale);
                }
                particle.TotalLifetime = 500;
                // This constructor gives a scale of 2 at lifetime 500, well past the 300 passed to
                // Scale.
                new ParticleScaler(true, 2f).Scale(particle, 300);
                Assert.Equal(2f, particle.Scale);

                // createString gives decimal text for negative, small and larger numbers, and
                // repeated calls for 7 return the same string instance.
                Assert.Equal(new[] { "-2", "-1", "7", "4999", "5000" }, new[] { -2, -1, 7, 4999, 5000 }.Select(game.createString));
                Assert.Same(game.createString(7), game.createString(7));

                SpriteFont font = game.menuFont;
                // The width fits "aaa bbb" plus one pixel, so "ccc" goes to a new line. Every word
                // keeps a trailing space, and a width of 1 puts a newline even before the first
                // word.
                float width = font.MeasureString("aaa").X + font.MeasureString(" ").X + font.MeasureString("bbb").X + 1;
                Assert.Equal("aaa bbb \nccc ", game.WrapText(font, "aaa bbb ccc", width));
                Assert.Equal("\naaa ", game.WrapText(font, "aaa", 1));
            }
        }
    }
}
