/*
 * Plays the real game once per test in a child process through Driver.Play, each with a fresh data
 * home that Seed may fill with save files beforehand. Each test hands over a static local
 * iterator, which captures nothing and so can be found by name in the child. The iterator yields
 * null to let one frame pass, or yields a sub-script such as UntilState, Press, Steer, ToArena or
 * SoundMenuToArena to run it in place. An assert inside a script fails the child, which Play
 * reports. Some tests also check the save files after the child has exited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using X2DPE;
using Xunit;
using static extreamTTT.Tests.Driver.Button;

namespace extreamTTT.Tests
{
    /// <summary>
    /// One test a job, each playing the game with virtual pads.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Writes a save file where the child's save device looks under dataHome, one value per
        /// line; the folder is made first because WriteAllText does not create it.
        /// </summary>
        static void Seed(string dataHome, string file, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Driver.SaveFile(file, dataHome)));
            File.WriteAllText(Driver.SaveFile(file, dataHome), text);
        }

        [Fact]
        public void StartGoesThroughTheIntroAndReadsTheSaves()
        {
            string home = Driver.NewDataHome();
            // Per the check below, the three lines are screen size, sound volume and music volume,
            // in that order.
            Seed(home, "Options", "5\n0.4\n0.3\n");
            // The nine values fill openLevel row by row: 3,1,1 then 1,2,1 then 1,1,4.
            Seed(home, "Completed_Levels", "3\n1\n1\n1\n2\n1\n1\n1\n4\n");
            Driver.Play(1, Run, home);

            static IEnumerable Run(Driver game)
            {
                // This runs inside the first Update, before Game1's own update, so it sees the
                // state the game starts in; one frame later the splash screen is up.
                Assert.Equal(GameState.loadSaves, game.gameState);
                yield return null;
                Assert.Equal(GameState.splashScreen, game.gameState);
                yield return game.UntilState(GameState.mainMenu);
                // The values are compared only once the save device is ready and two more frames
                // have passed.
                yield return game.Until(() => SaveGlobal.SaveDevice != null && SaveGlobal.SaveDevice.IsReady);
                yield return game.Wait(2);
                Assert.Equal((5f, 0.4f, 0.3f), (game.screenSize, game.soundVolume, game.musicVolume));
                Assert.Equal(new[,] { { 3, 1, 1 }, { 1, 2, 1 }, { 1, 1, 4 } }, game.campaignMapMenu.openLevel);
            }
        }

        [Fact]
        public void MainMenuInTrialKeepsTheCampaignLockedAndExits()
        {
            // Picking Exit ends the game with the script unfinished, which Play accepts only with
            // endsGame; if Exit does nothing, the Assert.Fail below runs after 200 frames and the
            // child fails instead.
            Driver.Play(1, Run, Driver.NewDataHome(), endsGame: true);

            static IEnumerable Run(Driver game)
            {
                yield return game.UntilState(GameState.mainMenu);
                yield return null;
                // Guide.IsTrialMode starts true in the GamerServices stub, so the campaign shows
                // as locked and the buy item is offered.
                Assert.Equal(new[] { "Multi Player", "*Campain* LOCKED!", "Options", "BUY NOW!", "Exit" },
                    Driver.Get<List<string>>(game.mainMenu, "mainMenuList"));
                // highlightedItem counts from 1: Up from the first item wraps to 5, and Down from
                // 5 wraps back to 1.
                yield return game.Press(1, Up);
                Assert.Equal(5, Driver.Get<int>(game.mainMenu, "highlightedItem"));
                yield return game.Press(1, Down);
                Assert.Equal(1, Driver.Get<int>(game.mainMenu, "highlightedItem"));

                // Items 2 and 4 are the locked campaign and BUY NOW; neither leaves the main menu
                // within 60 frames.
                foreach (int item in new[] { 2, 4 })
                {
                    while (Driver.Get<int>(game.mainMenu, "highlightedItem") != item)
                        yield return game.Press(1, Down);
                    yield return game.Press(1, A);
                    yield return game.Wait(60);
                    Assert.Equal(GameState.mainMenu, game.gameState);
                }

                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                yield return game.Wait(200);
                Assert.Fail("Exit did not end the game");
            }
        }

        [Fact]
        public void OptionsStepWithinBoundsAndOnlyTheBackItemSaves()
        {
            string home = Driver.NewDataHome();
            // Seeds each option one step from its bound, so the presses below test the clamping.
            Seed(home, "Options", "99\n0.99\n0.02\n");
            Driver.Play(1, Run, home);
            // After the child ends, the file holds the values from the last visit, which left
            // through the Back item: screen 100, sound 0.99, music 0.01.
            Assert.Equal("100\n0.99\n0.01\n", File.ReadAllText(Driver.SaveFile("Options", home)));

            static IEnumerable Run(Driver game)
            {
                yield return game.UntilState(GameState.mainMenu);
                // Waits for the seeded sound volume to be loaded, so the presses start from the
                // seeded values.
                yield return game.Until(() => game.soundVolume == 0.99f);
                yield return game.Press(1, Down);
                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.options);

                // A raises sound by 0.01 up to 1, so 0.99 goes to 1 and stays at 1; the B press
                // then gives 0.99.
                yield return game.Press(1, A);
                yield return game.Press(1, A);
                Assert.Equal(1f, game.soundVolume);
                yield return game.Press(1, B);
                Assert.Equal(0.99f, game.soundVolume);

                yield return game.Press(1, Down);
                // B lowers music to a floor of 0.01: 0.02 goes to 0.01 and stays there.
                yield return game.Press(1, B);
                yield return game.Press(1, B);
                Assert.Equal(0.01f, game.musicVolume);

                yield return game.Press(1, Down);
                yield return game.Press(1, Right);
                yield return game.Press(1, A);
                Assert.Equal(100f, game.screenSize);
                yield return game.Press(1, B);
                Assert.Equal(99f, game.screenSize);
                yield return game.Press(1, A);

                // The pad's Back button leaves Options without writing, so the file still holds
                // the seeded text.
                yield return game.Press(1, Back);
                yield return game.UntilState(GameState.mainMenu);
                // With no dataHome given, SaveFile takes XDG_DATA_HOME from the child's own
                // environment.
                Assert.Equal("99\n0.99\n0.02\n", File.ReadAllText(Driver.SaveFile("Options")));

                // The main menu's highlight is still on Options, so A reopens it; Down then A
                // picks the item that leaves and saves.
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.options);
                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.mainMenu);
            }
        }

        /// <summary>
        /// Main menu to the arena with the default map and sounds, each pad joining and ready.
        /// </summary>
        static IEnumerable ToArena(Driver game, int pads)
        {
            yield return game.UntilState(GameState.mainMenu);
            yield return game.Press(1, A);
            yield return game.UntilState(GameState.mapMenu);
            yield return game.Press(1, A);
            yield return SoundMenuToArena(game, pads);
        }

        static IEnumerable SoundMenuToArena(Driver game, int pads)
        {
            yield return game.UntilState(GameState.soundMenu);
            yield return game.Press(1, A);
            yield return game.UntilState(GameState.versisMenu);
            yield return game.Wait(35);
            for (int pad = 1; pad <= pads; pad++)
            {
                // The first A puts the pad's column in the game and the second marks it ready, as
                // the versus setup test checks for pad 2.
                yield return game.Press(pad, A);
                yield return game.Press(pad, A);
            }
            // A countdown at zero does not leave the menu by itself; the A press after it starts
            // the arena.
            yield return game.Until(() => game.versisMenu.countDown.timeLeft == 0, 400);
            yield return game.Press(1, A);
            yield return game.UntilState(GameState.playingMulti);
        }

        [Fact]
        public void VersusSetupBuildsTheChosenArena()
        {
            Driver.Play(2, Run, Driver.NewDataHome());

            static IEnumerable Run(Driver game)
            {
                yield return game.UntilState(GameState.mainMenu);
                yield return game.Wait(35);
                yield return game.Press(1, A);
                yield return game.Press(1, A);
                Assert.Equal((GameState.mapMenu, TransitionState.fadeingIn), (game.gameState, Driver.Get<TransitionState>(game.mainMenu, "transState")));
                yield return game.Wait(35);
                yield return game.Press(1, Left);
                Assert.Equal(new Vector2(0, 2), game.mapMenu.highLightedMap);
                yield return game.Press(1, A);
                yield return game.Press(1, A);
                Assert.Equal((GameState.soundMenu, TransitionState.fadeingIn), (game.gameState, Driver.Get<TransitionState>(game.mapMenu, "transState")));
                // Down then A on the sound menu picks piano, which is checked once the versus menu
                // opens.
                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.versisMenu);
                Assert.Equal(SoundType.piano, game.soundType);
                yield return game.Wait(35);
                // The help prompt's line, its top plus one line of the menu font, must end between
                // 0 and 720 in Y.
                Assert.InRange(Driver.Get<Vector2>(game.versisMenu, "pressStartForHelpLocation").Y + game.menuFont.LineSpacing, 0, 720);

                VersisMenuPlayer one = game.versisMenu.controler1;
                yield return game.Press(1, A);
                Assert.Equal(StatusColum.inGame, one.statusColum);
                // Right steps across the columns: Up on the next one sets the gender, Down on the
                // one after sets the colour, and Up on the last sets the turbo, which also changes
                // cash.
                yield return game.Press(1, Right);
                yield return game.Press(1, Up);
                Assert.Equal(Gender.X, one.gender);
                yield return game.Press(1, Right);
                yield return game.Press(1, Down);
                Assert.Equal(Color.Red, one.playerColor);
                yield return game.Press(1, Right);
                yield return game.Press(1, Up);
                Assert.Equal((1, 9), (one.getTurbo(), one.cash));
                yield return game.Press(1, A);
                Assert.True(one.ready);
                // One ready player does not start the countdown, even after 30 frames; it starts
                // once pad 2 is ready as well.
                yield return game.Wait(30);
                Assert.False(game.versisMenu.countDown.countingDown);

                yield return game.Press(2, A);
                yield return game.Press(2, A);
                Assert.True(game.versisMenu.countDown.countingDown);
                // B takes pad 2 out of ready but keeps it in the game, and one more A readies it
                // again.
                yield return game.Press(2, B);
                Assert.Equal((StatusColum.inGame, false), (game.versisMenu.controler2.statusColum, game.versisMenu.controler2.ready));
                yield return game.Press(2, A);
                Assert.True(game.versisMenu.countDown.countingDown);
                yield return game.Until(() => game.versisMenu.countDown.timeLeft == 0, 400);
                Assert.Equal(GameState.versisMenu, game.gameState);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.playingMulti);

                // The chosen map gives 13 boxes; only the two joined pads become real players, and
                // the other two ships do not.
                Assert.Equal(13, game.level_Multi.boxes.Length);
                Assert.Equal(new[] { true, true, false, false }, game.level_Multi.players.Select(p => p.realPlayer));
                Ship ship = game.level_Multi.players[0];
                Assert.Equal((Gender.X, Color.Red, 2), (ship.GetGender(), ship.GetColor(), ship.turbo));
            }
        }

        [Fact]
        public void VersusPlayFerriesFightersToAnEndingAndTheScore()
        {
            Driver.Play(2, Run, Driver.NewDataHome());

            static IEnumerable Run(Driver game)
            {
                yield return ToArena(game, 2);
                Level_Versis level = game.level_Multi;
                Ship o = level.players[0], x = level.players[1];
                Box big = level.boxes[0], small = level.boxes[1];
                Vector2 start = Driver.Get<Vector2>(x, "position");
                // Holding pad 2's stick fully right for 10 frames must carry its ship more than 20
                // units to the right.
                game.SetAxis(2, 0, 1);
                yield return game.Wait(10);
                game.SetAxis(2, 0, 0);
                Assert.True(Driver.Get<Vector2>(x, "position").X > start.X + 20);

                // Reaching a box's centre selects it for that pad, and steering away to the middle
                // clears the selection.
                yield return game.Steer(2, small.GetRect().Center.ToVector2());
                Assert.True(small.selected && small.selector == PlayerIndex.Two);
                yield return game.Press(2, Y);
                Assert.Equal((0, 2), (x.GetNumOfTransporties(), small.numberOfX));
                yield return game.Steer(2, new Vector2(640, 360));
                Assert.False(small.selected);

                yield return game.Steer(1, big.GetRect().Center.ToVector2());
                yield return game.Press(1, A);
                // A drops one fighter from ship to box and B takes one back: (1,1), then B gives
                // (2,0), then A gives (1,1).
                Assert.Equal((1, 1), (o.GetNumOfTransporties(), big.numberOfO));
                yield return game.Press(1, B);
                Assert.Equal((2, 0), (o.GetNumOfTransporties(), big.numberOfO));
                yield return game.Press(1, A);
                Assert.Equal((1, 1), (o.GetNumOfTransporties(), big.numberOfO));

                // One O among the Xs: whatever meets first, a side falls below two.
                yield return game.Steer(1, small.GetRect().Center.ToVector2());
                // Y unloads all the ship carries, here the one O left, into the small box that
                // holds the Xs.
                yield return game.Press(1, Y);
                Assert.Equal(0, o.GetNumOfTransporties());
                yield return game.Until(() => level.annihilationGame, 8000);
                yield return game.Wait(2);
                // The winner must be the side with more fighters in the stats, or neather on a
                // tie.
                Assert.Equal(level.stats.numOf_O > level.stats.numOf_X ? Gender.O : level.stats.numOf_O < level.stats.numOf_X ? Gender.X : Gender.neather, level.winner);

                yield return game.Press(1, A);
                yield return game.UntilState(GameState.scorePage);
                // The score screen counts up, and the test waits until all four counters reach the
                // level's stats.
                yield return game.Until(() => Driver.Get<int>(game.scoreScreen, "counterHigh_O") == level.stats.highest_O
                    && Driver.Get<int>(game.scoreScreen, "counterHigh_X") == level.stats.highest_X
                    && Driver.Get<int>(game.scoreScreen, "counterFinal_O") == level.stats.numOf_O
                    && Driver.Get<int>(game.scoreScreen, "counterFinal_X") == level.stats.numOf_X);
                yield return game.Wait(30);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.mainMenu);
            }
        }

        [Fact]
        public void PauseMenuContinuesOpensOptionsAndReturnsToTheLobby()
        {
            Driver.Play(2, Run, Driver.NewDataHome());

            static IEnumerable Run(Driver game)
            {
                yield return ToArena(game, 2);
                yield return game.Press(1, Back);
                // Back pauses the level, and A on the first pause item continues it.
                Assert.True(game.level_Multi.paused);
                yield return game.Press(1, A);
                Assert.False(game.level_Multi.paused);

                // Pad 2 can pause too, and pad 1 then works the pause menu: Down and A open
                // Options, and Back from there returns to the level, still paused.
                yield return game.Press(2, Back);
                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.options);
                yield return game.Wait(35);
                yield return game.Press(1, Back);
                yield return game.UntilState(GameState.playingMulti);
                Assert.True(game.level_Multi.paused);

                // Down and A on the pause menu return straight to the versus lobby, with both
                // ready flags cleared and no particle emitters left.
                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                Assert.Equal(GameState.versisMenu, game.gameState);
                Assert.False(game.versisMenu.controler1.ready || game.versisMenu.controler2.ready);
                Assert.Empty(game.particleComponent.particleEmitterList);
            }
        }

        [Fact]
        public void CampaignWinPaysGoldAndUnlocksAndSavesTheNextLevel()
        {
            string home = Driver.NewDataHome();
            Driver.Play(1, Run, home);
            // Only the won first level counts: openLevel[0,0] goes from 1 to 2, and the later loss
            // leaves it there.
            Assert.Equal("2\n1\n1\n1\n1\n1\n1\n1\n1\n", File.ReadAllText(Driver.SaveFile("Completed_Levels", home)));

            static IEnumerable Run(Driver game)
            {
                // Set on the first frame, before the main menu appears, so its campaign item is
                // open.
                Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode = false;
                yield return game.UntilState(GameState.mainMenu);
                yield return game.Press(1, Down);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.campaignMapMenu);
                // On a fresh save level 2 is not open: A on it keeps the map menu for 40 frames
                // while selectedLevel reads 2.
                yield return game.Press(1, A);
                yield return game.Press(1, Right);
                yield return game.Press(1, A);
                yield return game.Wait(40);
                Assert.Equal((GameState.campaignMapMenu, 2), (game.gameState, game.campaignMapMenu.selectedLevel));
                yield return game.Press(1, Left);
                yield return game.Press(1, A);
                yield return SoundMenuToArena(game, 1);
                yield return null;

                Level_Versis level = game.level_Multi;
                Assert.All(level.boxes, box => Assert.Equal((3, 0), (box.numberOfX, box.numberOfO)));
                Assert.Equal(12, level.players[0].GetNumOfTransporties());
                // A real level takes minutes: the computer's fighters are cleared here, and the
                // game's own annihilation rule ends it.
                foreach (Box box in level.boxes)
                    Driver.Set(box, "fighters", Array.CreateInstance(Driver.Get<Array>(box, "fighters").GetType().GetElementType(), 0));
                yield return game.Until(() => level.winner == Gender.O, 400);

                yield return game.Press(1, A);
                yield return game.UntilState(GameState.scorePage);
                // The win pays 1 gold, shows 1 cash in the versus menu's first column and opens
                // level 2.
                Assert.Equal((1, 1, 2), (game.campaignGold, game.versisMenu.controler1.cash, game.campaignMapMenu.openLevel[0, 0]));
                yield return game.Wait(35);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.campaignMapMenu);

                // Losing the newly opened level 2 pays nothing and opens nothing.
                yield return game.Wait(35);
                yield return game.Press(1, A);
                yield return game.Press(1, Right);
                yield return game.Press(1, A);
                yield return SoundMenuToArena(game, 1);
                // Emptying the player's carried fighters hands the win to X.
                Driver.Set(game.level_Multi.players[0], "numOfTransporties", 0);
                yield return game.Until(() => game.level_Multi.winner == Gender.X, 400);
                yield return game.Press(1, A);
                yield return game.UntilState(GameState.scorePage);
                Assert.Equal((1, 2), (game.campaignGold, game.campaignMapMenu.openLevel[0, 0]));
            }
        }

        [Fact]
        public void ShipSmokeParticlesDriftFadeShrinkAndDie()
        {
            Driver.Play(2, Run, Driver.NewDataHome());

            static IEnumerable Run(Driver game)
            {
                yield return ToArena(game, 2);
                // The smoke emitter sits in a private object held by the first ship's shipCenter
                // field, reached in two reflection steps.
                Emitter smoke = Driver.Get<Emitter>(Driver.Get<object>(game.level_Multi.players[0], "shipCenter"), "smokeEmitter");
                List<Particle> particles = Driver.Get<List<Particle>>(smoke, "particles");
                // Axis 5 is the right trigger; holding it fully down makes the ship emit smoke.
                game.SetAxis(1, 5, 1);
                yield return game.Wait(5);
                // Emit appends, so the last entry is the newest particle, and its current values
                // become the baseline.
                Particle particle = particles[^1];
                (Vector2 position, int fade, float scale) = (particle.Position, particle.Fade, particle.Scale);
                int most = 0;
                while (particles.Contains(particle))
                {
                    most = Math.Max(most, particles.Count);
                    // A particle still in the list has a TotalLifetime no greater than the
                    // emitter's ParticleLifeTime, so this holds only while that is 1000 ms or
                    // less.
                    Assert.True(particle.TotalLifetime <= 1000);
                    yield return null;
                    // After 500 ms the particle must have faded, shrunk and moved away from the
                    // baseline.
                    if (particle.TotalLifetime > 500)
                        Assert.True(particle.Fade < fade && particle.Scale < scale && particle.Position != position);
                }
                // 1000 / 9 + 2 is 113 in integer division; at least two particles must have been
                // alive at once in some frame.
                Assert.InRange(most, 2, 1000 / 9 + 2);
                game.SetAxis(1, 5, 0);
            }
        }
    }
}
