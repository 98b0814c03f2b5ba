using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

// One game window at a time, and Global is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Math_Leet.Tests
{
    /// <summary>
    /// Starts the real Game1 in a window (run under xvfb-run) on its menu, with its save folder in
    /// a new temporary XDG_DATA_HOME. Taps are put into Input as the mouse or touch panel would.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string dataHome = Directory.CreateTempSubdirectory().FullName;
        protected Game1 game;
        TimeSpan total;

        protected GameTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            Global.gameState = GameState.MainMenu;
            Global.basic_highScore = 10;
            Global.adv_highScore = 5;
            game = new Game1();
            game.RunOneFrame();
        }

        public void Dispose()
        {
            game.Dispose();
            Directory.Delete(dataHome, true);
        }

        /// <summary>Taps the menu and lets the new level's balls rise into place.</summary>
        protected T Start<T>(float x, float y) where T : GameComponent
        {
            SetTap(new Vector2(x, y));
            game.UpdateMainMenu();
            T level = Assert.IsType<T>(Assert.Single(game.Components));
            Frame(level);
            Frame(level);
            return level;
        }

        static void SetTap(Vector2 at)
        {
            Input.gesture = new GestureSample(GestureType.Tap, TimeSpan.Zero, at, Vector2.Zero, Vector2.Zero, Vector2.Zero);
            Input.fingerSphere.Center = new Vector3(at, 0);
        }

        /// <summary>One frame of the level, then the next frame's input, which holds no tap.</summary>
        protected void Frame(GameComponent level, int milliseconds = 999)
        {
            total += TimeSpan.FromMilliseconds(milliseconds);
            level.Update(new GameTime(total, TimeSpan.FromMilliseconds(milliseconds)));
            Input.UpdateInput();
            Input.RemoveGesture();
        }

        protected void Tap(GameComponent level, float x, float y)
        {
            SetTap(new Vector2(x, y));
            Frame(level, 16);
        }

        private protected void Tap(GameComponent level, Ball ball)
        {
            Tap(level, ball.Position.X, ball.Position.Y);
        }

        /// <summary>Runs frames until the clock has made its turn and the end screen shows.</summary>
        protected void RunOutClock(GameComponent level)
        {
            for (int i = 0; i < 80 && !Get<bool>(level, "end"); i++)
                Frame(level);
            Assert.True(Get<bool>(level, "end"));
        }

        protected static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The first pick, one ball a column, whose expression is (or is not) the target.</summary>
        private protected static Ball[] Pick(GameLevelBasic level, bool right)
        {
            var a2 = Get<List<NumberBall>>(level, "a2");
            var a3 = Get<List<SymbolBall>>(level, "a3");
            var a4 = Get<List<NumberBall>>(level, "a4");
            int target = Get<List<NumberBall>>(level, "ans")[0].value;
            return (from x in a2 from s in a3 from y in a4
                    where (level.EqutionAnswer(x.value, s.symbolValue, y.value) == target) == right
                    select new Ball[] { x, s, y }).FirstOrDefault();
        }

        private protected static Ball[] Pick(GameLevel level, bool right)
        {
            var a1 = Get<List<NumberBall>>(level, "a1");
            var a2 = Get<List<SymbolBall>>(level, "a2");
            var a3 = Get<List<NumberBall>>(level, "a3");
            var a4 = Get<List<SymbolBall>>(level, "a4");
            var a5 = Get<List<NumberBall>>(level, "a5");
            int target = Get<List<NumberBall>>(level, "ans")[0].value;
            return (from x in a1 from s in a2 from y in a3 from t in a4 from z in a5
                    where (level.EqutionAnswer(x.value, s.symbolValue, y.value, t.symbolValue, z.value) == target) == right
                    select new Ball[] { x, s, y, t, z }).FirstOrDefault();
        }
    }
}
