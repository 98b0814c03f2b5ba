/*
 * Drives both levels inside the real game, checking menu taps, scoring, pausing, skipping,
 * quitting, the end screen and saved scores. Each test starts from the base fixture's fresh save
 * folder, with high scores of 10 and 5. Private level fields are read by name through reflection.
 * Pick searches the ball columns for an expression that does or does not equal the current target.
 * Taps are screen positions, so moving a button in a level means updating the coordinates here.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace Math_Leet.Tests
{
    public class LevelTests : GameTest
    {
        [Fact]
        public void MenuTapStartsBasicLevelWithReachableTarget()
        {
            // No level exists until the menu is tapped.
            Assert.Empty(game.Components);
            // 250,280 is the centre of the basic button.
            GameLevelBasic level = Start<GameLevelBasic>(250, 280);

            Assert.Equal(GameState.Basic, Global.gameState);
            // After the two start frames, the target ball has risen to y 62.
            Assert.Equal(62, Get<List<NumberBall>>(level, "ans")[0].Position.Y);
            Assert.NotNull(Pick(level, true));
            // A full Update and Draw with the level in place must run without throwing.
            game.RunOneFrame();
        }

        [Fact]
        public void BasicPicksScoreOrCountAnAttemptAndSideBallsPop()
        {
            GameLevelBasic level = Start<GameLevelBasic>(250, 280);
            List<NumberBall> a2 = Get<List<NumberBall>>(level, "a2");
            List<NumberBall> ans = Get<List<NumberBall>>(level, "ans");
            Color colour = level.selectColour;

            // A wrong pick counts one attempt, scores nothing, clears the a2 selection to -1 and
            // keeps the selection colour.
            foreach (Ball ball in Pick(level, false))
                Tap(level, ball);
            Assert.Equal(1, Get<int>(level, "attemps"));
            Assert.Equal(0, Global.basic_currentScore);
            Assert.Equal(-1, Get<int>(level, "select_a2"));
            Assert.Equal(colour, level.selectColour);

            NumberBall target = ans[0];
            // A right pick scores, changes the selection colour, replaces the used number while a2
            // stays at three balls, and brings a new target that some pick can still reach.
            Ball[] right = Pick(level, true);
            foreach (Ball ball in right)
                Tap(level, ball);
            Assert.Equal(2, Get<int>(level, "attemps"));
            Assert.Equal(1, Global.basic_currentScore);
            Assert.NotEqual(colour, level.selectColour);
            Assert.DoesNotContain(right[0], a2);
            Assert.Equal(3, a2.Count);
            Assert.NotSame(target, ans[0]);
            Assert.NotNull(Pick(level, true));

            // A tapped side ball is removed after one more frame, and a new third ball enters from
            // below, at y beyond 418.
            List<Ball> a1 = Get<List<Ball>>(level, "a1");
            Ball side = a1[0];
            Tap(level, side);
            Frame(level, 16);
            Assert.DoesNotContain(side, a1);
            Assert.Equal(3, a1.Count);
            Assert.True(a1[2].Position.Y > 418);
        }

        [Fact]
        public void AdvancedRightPickScores()
        {
            // 550,280 is the centre of the advanced button.
            GameLevel level = Start<GameLevel>(550, 280);
            Assert.Equal(GameState.Advanced, Global.gameState);

            foreach (Ball ball in Pick(level, true))
                Tap(level, ball);
            Assert.Equal(1, Global.adv_currentScore);
            Assert.Equal(1, Get<int>(level, "attemps"));
            Assert.Equal(3, Get<List<NumberBall>>(level, "a5").Count);
            Assert.NotNull(Pick(level, true));
        }

        [Fact]
        public void AdvancedExpressionsKeepOperatorPrecedence()
        {
            GameLevel level = Start<GameLevel>(550, 280);
            // Each result holds only if multiplication and division bind before addition and
            // subtraction; 7.5 also shows that division is not truncated to an integer.
            Assert.Equal(4, level.EqutionAnswer(2, 0, 6, 2, 3));
            Assert.Equal(-4, level.EqutionAnswer(2, 1, 2, 3, 3));
            Assert.Equal(7.5, level.EqutionAnswer(6, 2, 4, 0, 6));
        }

        [Fact]
        public void AdvancedPauseHoldsTheClockAndSkipIsCountedWithAReachableTarget()
        {
            GameLevel level = Start<GameLevel>(550, 280);
            // Twenty rounds of pause then skip; each round must count exactly one skip and leave a
            // reachable target.
            for (int skip = 1; skip <= 20; skip++)
            {
                Tap(level, 77, 63);
                Tap(level, 295, 245);
                Assert.Equal(skip, Get<int>(level, "skips"));
                Assert.NotNull(Pick(level, true));
            }

            // While paused, 80 frames of 999 ms (about 80 s) pass without the clock ending; after
            // resume at 639,132 it runs out.
            Tap(level, 77, 63);
            for (int i = 0; i < 80; i++)
                Frame(level);
            Assert.False(Get<bool>(level, "end"));
            Tap(level, 639, 132);
            RunOutClock(level);
        }

        [Fact]
        public void AdvancedEndScreenTapsPickNoBalls()
        {
            GameLevel level = Start<GameLevel>(550, 280);
            Ball[] pick = Pick(level, true);
            // Once the end screen shows, tapping the balls of a right pick neither counts an
            // attempt nor scores.
            RunOutClock(level);

            foreach (Ball ball in pick)
                Tap(level, ball);
            Assert.Equal(0, Get<int>(level, "attemps"));
            Assert.Equal(0, Global.adv_currentScore);
            Assert.True(Get<bool>(level, "end"));
        }

        [Fact]
        public void MenuBallPausesThenResumeSkipAndQuitWork()
        {
            GameLevelBasic level = Start<GameLevelBasic>(250, 280);
            List<NumberBall> ans = Get<List<NumberBall>>(level, "ans");

            // While paused, a tap where a ball would be selects nothing; 639,132 then resumes.
            Tap(level, 77, 63);
            Assert.True(Get<bool>(level, "pause"));
            Tap(level, 520, 418);
            Assert.Equal(-1, Get<int>(level, "select_a4"));
            Tap(level, 639, 132);
            Assert.False(Get<bool>(level, "pause"));

            NumberBall target = ans[0];
            // Skipping from the pause menu closes it and replaces the target.
            Tap(level, 77, 63);
            Tap(level, 295, 245);
            Assert.False(Get<bool>(level, "pause"));
            Assert.Equal(1, Get<int>(level, "skips"));
            Assert.NotSame(target, ans[0]);
            Assert.NotNull(Pick(level, true));

            // The quit prompt also holds the clock; 562,325 goes back to the pause menu, and
            // 250,325 confirms, returning to the menu with no components left.
            Tap(level, 77, 63);
            Tap(level, 639, 335);
            Assert.True(Get<bool>(level, "quit"));
            for (int i = 0; i < 80; i++)
                Frame(level);
            Assert.False(Get<bool>(level, "end"));
            Tap(level, 562, 325);
            Assert.False(Get<bool>(level, "quit"));
            Assert.True(Get<bool>(level, "pause"));
            Tap(level, 639, 335);
            Tap(level, 250, 325);
            Assert.Equal(GameState.MainMenu, Global.gameState);
            Assert.Empty(game.Components);
        }

        [Fact]
        public void EndScreenReplaysAndReturnSavesHighScoresForTheNextStart()
        {
            GameLevelBasic level = Start<GameLevelBasic>(250, 280);
            // Lowering the high score to 0 makes one right answer a new high score of 1.
            Global.basic_highScore = 0;
            foreach (Ball ball in Pick(level, true))
                Tap(level, ball);
            RunOutClock(level);
            // Draws a frame with the end screen showing.
            game.RunOneFrame();

            // Replay at 725,236 clears the end screen, the score and the attempts.
            Tap(level, 725, 236);
            Assert.False(Get<bool>(level, "end"));
            Assert.Equal(0, Global.basic_currentScore);
            Assert.Equal(0, Get<int>(level, "attemps"));

            RunOutClock(level);
            // Returning at 743,426 saves the scores; advanced stays at 5 from the fixture.
            Tap(level, 743, 426);
            Assert.Equal(GameState.MainMenu, Global.gameState);
            Assert.Empty(game.Components);
            Assert.Equal(new[] { "1", "5" }, File.ReadAllLines(Path.Combine(dataHome, Global.containerName, Global.fileName_game)));

            // A new game must reload 1 from the file, even though Global was set back to 10.
            game.Dispose();
            Global.basic_highScore = 10;
            game = new Game1();
            game.RunOneFrame();
            Assert.Equal(1, Global.basic_highScore);
        }
    }
}
