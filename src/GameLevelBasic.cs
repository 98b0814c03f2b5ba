/*
 * Runs one timed round of the basic arithmetic level. Three columns of numbers and operator
 * symbols sit between two columns of plain balls, and the player taps one left number, one symbol
 * and one right number to reach the target in the answer ball. Update first routes taps through
 * the end, quit and pause overlays, in that order of priority. It then slides balls toward their
 * slots, refills the plain columns, toggles selections and grades a full selection with
 * CheckAnswer. Initialize leaves every column empty, so Reset is what builds the first board,
 * picks a reachable target and restarts the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Math_Leet
{
    class GameLevelBasic : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        /// <summary>
        /// Holds only the milliseconds part of the last frame's elapsed time. It sets both ball
        /// speed and how far the clock advances.
        /// </summary>
        private float deltaTime;

        // Ball Objects
        private List<Ball> a1, a5;
        /// <summary>
        /// a2 and a4 are the left and right operand columns. ans holds the single target ball, read
        /// as ans[0].
        /// </summary>
        private List<NumberBall> a2, a4, ans;
        /// <summary>
        /// Index into a2 of the selected left operand, or -1. It follows the same reset rule as the
        /// two indexes below.
        /// </summary>
        private int select_a2;
        /// <summary>
        /// The operator column, whose symbolValue codes are read by EqutionAnswer.
        /// </summary>
        private List<SymbolBall> a3;
        /// <summary>
        /// Selection indexes into a2, a3 and a4, as named; -1 means nothing selected. They are
        /// indexes and not references, so every removal or clear of those lists must reset them.
        /// </summary>
        private int select_a3, select_a4;
        /// <summary>
        /// One generator serves the board values, the target search and the starting colour.
        /// </summary>
        private Random random;

        // Sprites
        private Texture2D background;
        private Texture2D pauseImage, quitImage;
        private Texture2D endImage, newHighScore;

        /// <summary>
        /// The menu ball is drawn at menuBall_pos, which is the same point as the centre of
        /// bs_menu. The drawn button and its touch zone therefore coincide.
        /// </summary>
        private Sprite spr_menuBall;
        private Vector2 menuBall_pos = new Vector2(77, 63);

        /// <summary>
        /// Tints selected balls, the answer ball, the menu ball during play and the pause and quit
        /// overlays. nextColor replaces it.
        /// </summary>
        public Color selectColour;
        private static Color plainColour = Color.Gainsboro;
        /// <summary>
        /// Index into nextColor's palette, kept within 0 to 10.
        /// </summary>
        private int colourNum;
        private Clock clock;
        /// <summary>
        /// end takes precedence over quit, and quit over pause, in both Update and Draw. quit is
        /// only set while pause is already true.
        /// </summary>
        private bool pause, quit, end;


        // Buttons
        private BoundingSphere bs_menu = new BoundingSphere(new Vector3(77, 63, 0), 46);    // Menu button

        // --- Paused Variables ---
        private BoundingSphere bs_skip = new BoundingSphere(new Vector3(295, 245, 0), 183);
        /// <summary>
        /// Touch zones are spheres at z = 0 with pixel radii, tested against Input.fingerSphere.
        /// bs_skip, bs_resume and bs_quit are only tested while the pause overlay is up.
        /// </summary>
        private BoundingSphere bs_resume = new BoundingSphere(new Vector3(639, 132, 0), 80);
        private BoundingSphere bs_quit = new BoundingSphere(new Vector3(639, 335, 0), 80);

        // --- Quit Variables ---
        private BoundingSphere bs_yes = new BoundingSphere(new Vector3(250, 325, 0), 120);
        /// <summary>
        /// Tested only while the quit dialog is showing.
        /// </summary>
        private BoundingSphere bs_no = new BoundingSphere(new Vector3(562, 325, 0), 120);

        // --- End Variables ---
        private BoundingSphere bs_replay = new BoundingSphere(new Vector3(725, 236, 0), 67);
        /// <summary>
        /// Tested only on the end screen.
        /// </summary>
        private BoundingSphere bs_returntoMain = new BoundingSphere(new Vector3(743, 426, 0), 24);

        /// <summary>
        /// Both counters are shown on the end screen. attemps rises for every graded triple, right
        /// or wrong.
        /// </summary>
        private int skips, attemps;
        /// <summary>
        /// Centres for the end screen text. Each string is drawn with its origin at half its
        /// measured size, so it is centred on these points.
        /// </summary>
        private Vector2 v_score = new Vector2(400, 200), v_attempsWords = new Vector2(400, 340), v_skipsWords = new Vector2(400, 400);
        private String str_attempsWords = "Attemps: ", str_skipsWords = "Skips: ";


        /// <summary>
        /// The SpriteBatch is made here rather than in LoadContent, so the game's GraphicsDevice
        /// must already exist.
        /// </summary>
        public GameLevelBasic(Game game)
            : base(game)
        {
            spriteBatch = new SpriteBatch(this.Game.GraphicsDevice);
        }

        public override void Initialize()
        {
            a1 = new List<Ball>();
            a2 = new List<NumberBall>();
            a3 = new List<SymbolBall>();
            a4 = new List<NumberBall>();
            a5 = new List<Ball>();
            ans = new List<NumberBall>();
            select_a2 = -1;
            select_a3 = -1;
            select_a4 = -1;
            selectColour = new Color();


            random = new Random();
            clock = new Clock(new Vector2(723, 60));

            base.Initialize();
        }

        protected override void LoadContent()
        {
            background = Game.Content.Load<Texture2D>("playBackground");
            pauseImage = Game.Content.Load<Texture2D>("pause");
            quitImage = Game.Content.Load<Texture2D>("quit");
            endImage = Game.Content.Load<Texture2D>("score");
            newHighScore = Game.Content.Load<Texture2D>("newHighScore");


            // Ball class setup runs here, before any ball exists. All balls are created later, by
            // Update's refills and by Reset.
            Ball.InitBallClass();
            Ball.SetSprites(new Sprite(Game.Content.Load<Texture2D>("ballTexture")));
            spr_menuBall = new Sprite(Game.Content.Load<Texture2D>("menuBall"));


            clock.LoadContent(Game.Content);
            
            base.LoadContent();
        }

        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            deltaTime = gameTime.ElapsedGameTime.Milliseconds;
            // -------------------------- Checks --------------------------
            if ((Input.gesture.GestureType == GestureType.Tap) || Input.backPressed)
            {
                // End
                if (end)
                {
                    // On the score screen a tap on replay restarts the round in place. Back, or a
                    // tap on the small return zone, saves and leaves instead, and any other tap is
                    // ignored.
                    if (bs_replay.Intersects(Input.fingerSphere))
                    {
                        // Replay
                        this.Reset();
                    }
                    else if (bs_returntoMain.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        // Return to main menu
                        Game1.saveValues();
                        // Scores are saved only on this path. Leaving through the quit dialog
                        // skips saveValues.
                        Global.gameState = GameState.MainMenu;

                        // Clearing Game.Components drops this level, and every other component,
                        // from the game's update and draw loop.
                        Game.Components.Clear();
                    }
                }

                // Quit
                else if (quit)
                {
                    // No or back returns to the pause overlay rather than to play, because quit is
                    // only reached from pause.
                    if (bs_no.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        quit = false;
                        pause = true;
                    }
                    else if (bs_yes.Intersects(Input.fingerSphere))
                    {
                        // Leaves without calling saveValues.
                        Global.gameState = GameState.MainMenu;

                        Game.Components.Clear();
                    }
                }

                // Pause
                else if (pause)
                {
                    // Skip builds a new board before choosing a target, because NewCheckMath reads
                    // the balls NewBoard just made. It also changes the colour, counts the skip
                    // and resumes play.
                    if (bs_skip.Intersects(Input.fingerSphere))
                    {
                        NewBoard();
                        NewCheckMath();
                        nextColor();
                        skips++;
                        pause = false;
                    }
                    else if (bs_resume.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        pause = false;
                    }
                    else if (bs_quit.Intersects(Input.fingerSphere))
                    {
                        quit = true;
                    }
                    else if (bs_menu.Intersects(Input.fingerSphere))
                    {
                        // Tapping the menu ball a second time closes the pause overlay, just as
                        // resume does.
                        pause = false;
                    }
                }


                else
                {
                    // During play either the menu ball or the back button opens the pause overlay.
                    if (bs_menu.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        pause = true;
                    }
                }
            }


            // Moving current row of colcomponents up a row in the column.
            // If the ball is not in the correct pos, ball will move.
            // If in correct place, make the correct pos.
            for (int i = 0; i < a1.Count; i++)
                if (a1[i].Position.Y > 200 + (i * 109))
                    a1[i].Position.Y -= deltaTime/2;
                else
                    a1[i].Position.Y = 200 + (i * 109);

            // Slot i rests at Y = 200 + 109i, giving 200, 309 and 418. A ball below its slot rises
            // by deltaTime/2 pixels each frame, for example 8 px on a 16 ms frame, and snaps to
            // the slot once it reaches it. After a RemoveAt, the later balls take lower indexes
            // and rise into the freed slot.
            for (int i = 0; i < a2.Count; i++)
                if (a2[i].Position.Y > 200 + (i * 109))
                    a2[i].Position.Y -= deltaTime/2;
                else
                    a2[i].Position.Y = 200 + (i * 109);

            for (int i = 0; i < a3.Count; i++)
                if (a3[i].Position.Y > 200 + (i * 109))
                    a3[i].Position.Y -= deltaTime/2;
                else
                    a3[i].Position.Y = 200 + (i * 109);

            for (int i = 0; i < a4.Count; i++)
                if (a4[i].Position.Y > 200 + (i * 109))
                    a4[i].Position.Y -= deltaTime/2;
                else
                    a4[i].Position.Y = 200 + (i * 109);

            for (int i = 0; i < a5.Count; i++)
                if (a5[i].Position.Y > 200 + (i * 109))
                    a5[i].Position.Y -= deltaTime/2;
                else
                    a5[i].Position.Y = 200 + (i * 109);

            // The answer ball starts above the screen and falls at the same speed until it rests
            // at Y = 62.
            for (int i = 0; i < ans.Count; i++)
                if (ans[i].Position.Y < 62)
                    ans[i].Position.Y += deltaTime/2; 
                else
                    ans[i].Position.Y = 62;


            //adding missing rows of colcomponents
            while (a1.Count < 3)
                a1.Add(new Ball(new Vector2(160, 600)));

            // The plain columns at x 160 and x 640 are topped up to three every frame. A removed
            // plain ball is therefore replaced at once by one rising from y 600.
            while (a5.Count < 3)
                a5.Add(new Ball(new Vector2(640, 600)));



            // Taps only act on balls when neither pause nor end is set. Quit counts as well, since
            // quit keeps pause set.
            if (Input.gesture.GestureType == GestureType.Tap && !(pause || end))
            {
                //Checking for all ball collisions
                for (int i = 0; i < a1.Count; i++)
                {
                    // Plain balls carry no value. Tapping one only removes it, and the refill
                    // above replaces it on the next frame.
                    if (a1[i].CheckCollision(ref Input.fingerSphere))
                    {
                        a1.RemoveAt(i);
                    }
                }

                for (int i = 0; i < a2.Count; i++)
                {
                    if (a2[i].CheckCollision(ref Input.fingerSphere))
                    {
                        // Tapping the ball that is already selected clears the selection. Tapping
                        // another ball in the same column moves the selection to it.
                        if (select_a2 == i)
                            select_a2 = -1;
                        else
                            select_a2 = i;
                    }
                }

                for (int i = 0; i < a3.Count; i++)
                {
                    if (a3[i].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a3 == i)
                            select_a3 = -1;
                        else
                            select_a3 = i;
                    }
                }

                for (int i = 0; i < a4.Count; i++)
                {
                    if (a4[i].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a4 == i)
                            select_a4 = -1;
                        else
                            select_a4 = i;
                    }
                }

                for (int i = 0; i < a5.Count; i++)
                {
                    if (a5[i].CheckCollision(ref Input.fingerSphere))
                    {
                        a5.RemoveAt(i);
                    }
                }
            }

            // Grading runs in the same frame as the third selection, so a complete triple never
            // stays highlighted.
            if (select_a2 >= 0 && select_a3 >= 0 && select_a4 >= 0)
            {
                CheckAnswer();
            }


            // The clock stands still while the pause or quit screen shows (quit keeps pause set).
            if (!pause)
                clock.Update(ref deltaTime);
            // Once set, end is cleared only by Reset.
            if (clock.isDone())
            {
                end = true;
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();

            // The background goes first, then the columns from left to right, so later draws cover
            // earlier ones.
            spriteBatch.Draw(background, Vector2.Zero, Color.White);

            for (int i = 0; i < a1.Count; i++)
            {
                a1[i].Draw(ref spriteBatch, ref plainColour);
            }
            for (int i = 0; i < a2.Count; i++)
            {
                // Only the selected index in each operand or symbol column gets selectColour.
                if (select_a2 == i)
                    a2[i].Draw(ref spriteBatch, ref selectColour);
                else
                    a2[i].Draw(ref spriteBatch, ref plainColour);
            }
            for (int j = 0; j < a3.Count; j++)
            {
                if (select_a3 == j)
                    a3[j].Draw(ref spriteBatch, ref selectColour);
                else
                    a3[j].Draw(ref spriteBatch, ref plainColour);
            }
            for (int k = 0; k < a4.Count; k++)
            {
                if (select_a4 == k)
                    a4[k].Draw(ref spriteBatch, ref selectColour);
                else
                    a4[k].Draw(ref spriteBatch, ref plainColour);
            }
            for (int l = 0; l < a5.Count; l++)
            {
                a5[l].Draw(ref spriteBatch, ref plainColour);
            }

            // Answer goes over the menu so its last
            for (int m = 0; m < ans.Count; m++)
            {
                ans[m].Draw(ref spriteBatch, ref selectColour);
            }

            clock.Draw(ref spriteBatch);


            // The overlays cover the board, which is still drawn beneath them.
            if (end)
            {
                spriteBatch.Draw(endImage, Vector2.Zero, Color.White);

                // addBasicScore raises the high score to the current score whenever the current
                // score reaches it. This test therefore passes once this run has reached the
                // stored high score.
                if (Global.basic_highScore <= Global.basic_currentScore)
                    spriteBatch.Draw(newHighScore, Vector2.Zero, Color.White);

                spriteBatch.DrawString(Global.futuraL, Global.basic_currentScore+"", v_score, Color.WhiteSmoke, 0, Global.futuraL.MeasureString(""+Global.basic_currentScore) / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Global.futuraS, str_attempsWords+attemps, v_attempsWords, Color.WhiteSmoke, 0, Global.futuraS.MeasureString(str_attempsWords + attemps) / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Global.futuraS, str_skipsWords + skips, v_skipsWords, Color.WhiteSmoke, 0, Global.futuraS.MeasureString(str_skipsWords + skips) / 2, 1, SpriteEffects.None, 0);
            }
            else if (quit)
            {
                // In the quit state the untinted menu ball is drawn under the quit image. In the
                // pause state it is drawn over the pause image.
                spriteBatch.Draw(spr_menuBall.Image, menuBall_pos, spr_menuBall.Area, Color.White, 0, spr_menuBall.Center, 1, SpriteEffects.None, 0);
                spriteBatch.Draw(quitImage, Vector2.Zero, selectColour);
            }
            else if (pause)
            {
                spriteBatch.Draw(pauseImage, Vector2.Zero, selectColour);
                spriteBatch.Draw(spr_menuBall.Image, menuBall_pos, spr_menuBall.Area, Color.White, 0, spr_menuBall.Center, 1, SpriteEffects.None, 0);
            }
            else
            {
                // During play the menu ball is tinted with the current selectColour.
                spriteBatch.Draw(spr_menuBall.Image, menuBall_pos, spr_menuBall.Area, selectColour, 0, spr_menuBall.Center, 1, SpriteEffects.None, 0);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }


        /*
         *  All the Funtions for the game
         */
        public void Reset()
        {
            // random.Next(10) gives 0 to 9, and nextColor then adds one, so a round opens with
            // palette entry 1 to 10. Board and target come before the clock reset and the clearing
            // of flags, counters and score.
            colourNum = random.Next(10);
            nextColor();
            NewBoard();
            NewCheckMath();
            clock.Reset();

            pause = false;
            quit = false;
            end = false;

            skips = 0;
            attemps = 0;

            Global.ResetBasicScore();
        }

        public void nextColor()
        {
            // Wraps around after the last entry: colourNum 10 becomes 11 and then resets to 0,
            // which is DarkOrchid.
            colourNum++;
            if (colourNum > 10)
                colourNum = 0;


            switch (colourNum)
            {
                case 0:
                    selectColour = Color.DarkOrchid;
                    break;
                case 1:
                    selectColour = Color.Turquoise;
                    break;
                case 2:
                    selectColour = Color.CornflowerBlue;
                    break;
                case 3:
                    selectColour = Color.Gold;
                    break;
                case 4:
                    selectColour = Color.Fuchsia;
                    break;
                case 5:
                    selectColour = Color.Aqua;
                    break;
                case 6:
                    selectColour = Color.Salmon;
                    break;
                case 7:
                    selectColour = Color.SpringGreen;
                    break;
                case 8:
                    selectColour = Color.Yellow;
                    break;
                case 9:
                    selectColour = Color.DeepSkyBlue;
                    break;
                case 10:
                    selectColour = Color.Tomato;
                    break;
            }
        
        }


        public void NewBoard()
        {
            // The selections are indexes into the lists cleared below, so they are reset first.
            select_a2 = -1;
            select_a3 = -1;
            select_a4 = -1;
            a2.Clear();
            a3.Clear();
            a4.Clear();
            ans.Clear();

            // Upper bounds of Random.Next are exclusive: numbers run from 1 to 8 and symbols from
            // 0 to 2. The answer ball starts at y -100, and NewCheckMath later overwrites its
            // random value.
            while (a2.Count < 3)
                a2.Add(new NumberBall(new Vector2(280, 600), random.Next(1, 9)));

            while (a3.Count < 3)
                a3.Add(new SymbolBall(new Vector2(399, 600), random.Next(0, 3)));

            while (a4.Count < 3)
                a4.Add(new NumberBall(new Vector2(520, 600), random.Next(1, 9)));

            while (ans.Count < 1)
                ans.Add(new NumberBall(new Vector2(392, -100), random.Next(1, 9)));
        }

        /// <summary>
        /// Runs after a correct answer has removed one ball from each column. The refills append
        /// new balls at the end of each list, so they rise into the bottom slot.
        /// </summary>
        public void NextValues() // Used after CheckAnswer
        {
            while (a2.Count < 3)
                a2.Add(new NumberBall(new Vector2(280, 600), random.Next(1, 9)));

            while (a3.Count < 3)
                a3.Add(new SymbolBall(new Vector2(399, 600), random.Next(0, 3)));

            while (a4.Count < 3)
                a4.Add(new NumberBall(new Vector2(520, 600), random.Next(1, 9)));

            while (ans.Count < 1)
                ans.Add(new NumberBall(new Vector2(392, -100), random.Next(1, 9)));

            // ===== Checking if answer is a whole number ======
            bool check = false;
            int m = 0;
            int random1, random2, random3;
            double value = 0;
            while (!check)
            {
                // After 51 failed draws the whole board and its target are rebuilt instead.
                if (m > 50)
                {
                    NewBoard();
                    NewCheckMath();
                    return;
                }
                random1 = random.Next(3);
                random2 = random.Next(3);
                random3 = random.Next(3);
                m++;
                // Each draw picks any ball in each column, independently, so the target may use
                // balls that were already on the board.
                value = EqutionAnswer(a2[random1].value, a3[random2].symbolValue, a4[random3].value);

                // The target must be a whole number and not negative. For example, 7 / 2 = 3.5 and
                // 3 - 5 = -2 are rejected, while 8 / 4 = 2 is accepted.
                if (value % 1 == 0 && value >= 0)
                {
                    // Replaces the random value the answer ball was created with above.
                    ans[0].value = (int)value;
                    check = true;
                }
            }
        }

        /// <summary>
        /// Counts the attempt and compares the chosen triple with the target. On a match it removes
        /// the three chosen balls and the answer ball, refills the columns, changes the colour and
        /// adds one to the score. The selections are cleared either way, so a wrong guess must be
        /// selected again.
        /// </summary>
        public bool CheckAnswer()
        {
            attemps++;
            // Operands are passed as double, so a division such as 6 / 4 gives 1.5, which cannot
            // match a whole target.
            double value = EqutionAnswer(a2[select_a2].value, a3[select_a3].symbolValue, a4[select_a4].value);
            if (value == ans[0].value)
            {
                a2.RemoveAt(select_a2);
                a3.RemoveAt(select_a3);
                a4.RemoveAt(select_a4);
                ans.RemoveAt(0);
                NextValues();
                nextColor();
                Global.addBasicScore(1);
            }
            select_a2 = -1;
            select_a3 = -1;
            select_a4 = -1;
            return false;
        }

        /// <summary>
        /// Needs a full board, with indexes 0 to 2 in every column and ans[0]. After 21 failed
        /// draws it rebuilds the board and calls itself, repeating until a target is found.
        /// </summary>
        public void NewCheckMath()
        {
            bool check = false;
            int m = 0;
            int random1, random2, random3;

            double value = 0;

            while (!check)
            {
                if (m > 20)
                {
                    NewBoard();
                    NewCheckMath();
                    return;
                }

                random1 = random.Next(3);
                random2 = random.Next(3);
                random3 = random.Next(3);

                value = EqutionAnswer(a2[random1].value, a3[random2].symbolValue, a4[random3].value);

                if (value % 1 == 0 && value >= 0)
                {
                    ans[0].value = (int)value;
                    check = true;
                }
                m++;
            }
            return;
        }




        /// <summary>
        /// Symbol codes are 0 for add, 1 for subtract, 2 for divide and 3 for multiply. Any other
        /// code returns -1111, which the target search rejects because it is negative.
        /// </summary>
        public double EqutionAnswer(double value1, int symbol1, double value2)
        {
            if (symbol1 == 0)
            {
                return value1 + value2;
            }
            else if (symbol1 == 1)
            {
                return value1 - value2;
            }
            else if (symbol1 == 2)
            {
                return value1 / value2;
            }
            else if (symbol1 == 3)
            {
                return value1 * value2;
            }
            return -1111;
        }
    }
}
