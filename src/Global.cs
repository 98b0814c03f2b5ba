using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Math_Leet
{
    class Global
    {
        public static Color fontColor = Color.DarkGray;
        public static GameState gameState = GameState.MainMenu;

        // Player Score to update in game.
        public static int basic_currentScore = 0;
        /// <summary>
        /// The high score is only ever raised, by addBasicScore, so a run must pass this starting
        /// value before it is replaced; the save path in Game1 is what persists it between
        /// sessions.
        /// </summary>
        public static int basic_highScore = 10;         // For testing purposes, default value will be 10.

        public static int adv_currentScore = 0;
        public static int adv_highScore = 5;

        /// <summary>
        /// Resets the current score
        /// </summary>
        public static void ResetBasicScore() { basic_currentScore = 0; }
        public static void ResetAdvScore() { adv_currentScore = 0; }
        /// <summary>
        /// Updates the current score and highscore if the current value is higher then the current highscore
        /// </summary>
        /// <param name="value"> Add value to current score</param>
        public static void addBasicScore(int value)
        {
            basic_currentScore += value;
            // Uses <= so that tying the record also counts as reaching it; the end screen tests
            // the same <= and shows the new-record badge on a tie.
            if (basic_highScore <= basic_currentScore)
                basic_highScore = basic_currentScore;
        }
        public static void addAdvScore(int value)
        {
            adv_currentScore += value;
            if (adv_highScore <= adv_currentScore)
                adv_highScore = adv_currentScore;
        }


        /// <summary>
        /// These fonts stay null until loaded elsewhere, and any DrawString that uses one before
        /// then will fail.
        /// </summary>
        public static SpriteFont futuraS, futuraM, futuraL;


        /// <summary>
        /// Information for saving and loading
        /// </summary>
        public static string fileName_game = "MathLeet Highscores";

        public static string containerName = "Math Leet";
        /// <summary>
        /// Null until a storage device has been chosen; code that saves must either check for null
        /// or run only after that point.
        /// </summary>
        public static EasyStorage.IAsyncSaveDevice SaveDevice = null;
    }
}
