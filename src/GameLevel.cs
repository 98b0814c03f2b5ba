/*
 * Runs one round of an arithmetic game. Five columns of three balls (number, operator, number,
 * operator, number) rise into rows, the player taps one ball per column, and the resulting
 * equation is compared with a target ball that drops in at the top. Update handles the pause, quit
 * and end overlays first, then animates balls, toggles selections, scores complete selections and
 * advances the clock, and Draw renders that state. NewBoard fills the columns, and NewCheckMath or
 * NextValues picks a target the columns can reach with a whole, non-negative result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using EasyStorage;

namespace Math_Leet
{
    /// <summary>
    /// As a drawable game component, the framework calls Initialize, LoadContent, Update and Draw
    /// on it while it is in the game's component list.
    /// </summary>
    public class GameLevel:DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        float deltaTime;
        /// <summary>
        /// Tint for unselected balls; the selected ball in each column and the target use
        /// selectColour.
        /// </summary>
        static Color plainColour = Color.Gainsboro;

        //LISTS
        List<NumberBall>    a1;
        /// <summary>
        /// Index of the selected ball in a1, or -1 for none; the other select_ fields work the same
        /// way for their columns.
        /// </summary>
        int                 select_a1;

        List<SymbolBall>    a2;
        int                 select_a2;

        List<NumberBall>    a3;
        int                 select_a3;

        List<SymbolBall>    a4;
        int                 select_a4;

        List<NumberBall>    a5;
        int                 select_a5;

        /// <summary>
        /// Holds the single target ball whose value the chosen equation must equal.
        /// </summary>
        List<NumberBall>    ans;
        Random              random;

        //BUTTONS
        public Color            selectColour;

        //IMAGES
        Texture2D               background;
        Texture2D               pauseImage;
        Texture2D               quitImage;
        Texture2D               endImage;
        Texture2D               newHighScore;
        Sprite                  spr_menuBall;
        Vector2                 menuBall_pos        = new Vector2(77,63);
        /// <summary>
        /// Position in the 11-colour cycle that nextColor steps through.
        /// </summary>
        int                     colourNum;

        //TIMER
        Clock                   clock;

        //CLICKED
        bool                    pause;
        bool                    quit;
        bool                    end;
        BoundingSphere          bs_menu;
        BoundingSphere          bs_skip;
        BoundingSphere          bs_resume;
        BoundingSphere          bs_quit;
        BoundingSphere          bs_yes;
        BoundingSphere          bs_no;
        /// <summary>
        /// End-screen button areas in screen pixels, with z left at zero to match the finger
        /// sphere.
        /// </summary>
        BoundingSphere          bs_replay           = new BoundingSphere(new Vector3(725,236,0),67);
        BoundingSphere          bs_returntoMain     = new BoundingSphere(new Vector3(743,426,0),24);


        //STATS
        int                     skips;
        /// <summary>
        /// Counts every complete five-ball selection that was checked, right or wrong; skips counts
        /// boards dropped from the pause screen.
        /// </summary>
        int                     attemps;
        Vector2                 v_score             = new Vector2(400,200);
        Vector2                 v_attempsWords      = new Vector2(400,340);
        string                  str_attempsWords    = "Attemps: ";
        Vector2                 v_skipsWords        = new Vector2(400,400);
        string                  str_skipsWords      = "Skips: ";

        public GameLevel(Game game)
            : base(game)
        {
            // One sprite batch is created for the level and reused on every Draw.
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            // Buttons are spheres in screen pixels tested against the finger sphere; bs_menu sits
            // on the menu ball drawn at (77,63).
            bs_menu = new BoundingSphere(new Vector3(77, 63, 0), 46);
            // The skip area is a large circle of radius 183 around (295,245).
            bs_skip = new BoundingSphere(new Vector3(295, 245, 0), 183);
            bs_resume = new BoundingSphere(new Vector3(639, 132, 0), 80);
            bs_quit = new BoundingSphere(new Vector3(639, 335, 0), 80);
            bs_yes  = new BoundingSphere(new Vector3(250, 325, 0), 120);
            bs_no  = new BoundingSphere(new Vector3(562, 325, 0), 120);
        }

        public override void Initialize()
        {
            // Lists start empty and selections at -1, so nothing is drawn or checked until Reset
            // or NewBoard fills the board.
            a1 = new List<NumberBall>();
            a2 = new List<SymbolBall>();
            a3 = new List<NumberBall>();
            a4 = new List<SymbolBall>();
            a5 = new List<NumberBall>();
            ans = new List<NumberBall>();
            select_a1 = -1;
            select_a2 = -1;
            select_a3 = -1;
            select_a4 = -1;
            select_a5 = -1;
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
            // InitBallClass runs before any ball can test a collision, because it builds the
            // shared sphere that CheckCollision moves.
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
            // The milliseconds part of the frame's elapsed time, used by the slide animation and
            // by the clock.
            deltaTime = gameTime.ElapsedGameTime.Milliseconds;

            // Overlay states are tested in the order end, quit, pause, playing, so one tap or Back
            // press acts only on the topmost screen.
            if (Input.gesture.GestureType == GestureType.Tap || Input.backPressed)
            {
                if (end)
                {
                    if (bs_replay.Intersects(Input.fingerSphere))
                    {
                        Reset();
                    }
                    else if (bs_returntoMain.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        // Leaving from the end screen calls Game1.saveValues and then clears all
                        // game components, which removes this level from the game.
                        Game1.saveValues();
                        Global.gameState = GameState.MainMenu;
                        Game.Components.Clear();
                    }
                }
                else if (quit)
                {
                    // No or Back returns to the pause screen rather than to play.
                    if (bs_no.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        quit = false;
                        pause = true;
                    }
                    else if (bs_yes.Intersects(Input.fingerSphere))
                    {
                        Global.gameState = GameState.MainMenu;
                        // Yes clears all components and switches to the main menu state.
                        Game.Components.Clear();
                    }
                }
                else if (pause)
                {
                    if (bs_skip.Intersects(Input.fingerSphere))
                    {
                        // Skipping builds a fresh board and target and moves to the next colour
                        // without scoring.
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
                        // The menu ball also resumes play, so it works as a toggle with the pause
                        // tap below.
                        pause = false;
                    }
                }
                else
                {
                    // Because pause is set here, before the selection pass, a tap on the menu ball
                    // never also selects a ball in the same frame.
                    if (bs_menu.Intersects(Input.fingerSphere) || Input.backPressed)
                    {
                        pause = true;
                    }
                }
            }

            #region CHECK_COORDS

            // Each column slides up half a pixel per millisecond toward y = 200 + index*109 (rows
            // 200, 309, 418) and then snaps there; a ball starting at y 600 reaches row 200 in 800
            // ms. When a ball is removed, the balls below it get a smaller index and slide up to
            // close the gap.
            for (int x = 0; x < a1.Count; x++)
            {
                if (a1[x].Position.Y > 200 + (x * 109))
                {
                    a1[x].Position.Y -= (deltaTime / 2);
                }
                else
                {
                    a1[x].Position.Y = (200 + (x * 109));
                }
            }
            for (int x = 0; x < a2.Count; x++)
            {
                if (a2[x].Position.Y > 200 + (x * 109))
                {
                    a2[x].Position.Y -= (deltaTime / 2);
                }
                else
                {
                    a2[x].Position.Y = (200 + (x * 109));
                }
            }
            for (int x = 0; x < a3.Count; x++)
            {
                if (a3[x].Position.Y > 200 + (x * 109))
                {
                    a3[x].Position.Y -= (deltaTime / 2);
                }
                else
                {
                    a3[x].Position.Y = (200 + (x * 109));
                }
            }
            for (int x = 0; x < a4.Count; x++)
            {
                if (a4[x].Position.Y > 200 + (x * 109))
                {
                    a4[x].Position.Y -= (deltaTime / 2);
                }
                else
                {
                    a4[x].Position.Y = (200 + (x * 109));
                }
            }
            for (int x = 0; x < a5.Count; x++)
            {
                if (a5[x].Position.Y > 200 + (x * 109))
                {
                    a5[x].Position.Y -= (deltaTime / 2);
                }
                else
                {
                    a5[x].Position.Y = (200 + (x * 109));
                }
            }
            for (int x = 0; x < ans.Count; x++)
            {
                // The target ball moves down from its spawn point above the screen to y 62; from
                // -100 that is 162 pixels, about 324 ms.
                if (ans[x].Position.Y < 62)
                {
                    ans[x].Position.Y += (deltaTime / 2);
                }
                else
                {
                    // An overshoot from the last step is pulled back to 62 on the next frame.
                    ans[x].Position.Y = 62;
                }
                
            }

            #endregion

            #region CHECK_COLL

            // Selection is skipped under the pause, quit or end overlays. Tapping the selected
            // ball in a column clears it, and tapping another ball in that column moves the
            // selection.
            if (Input.gesture.GestureType == GestureType.Tap && !(pause || end))
            {
                for (int x = 0; x < a1.Count; x++)
                {
                    if (a1[x].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a1 == x)
                        {
                            select_a1 = -1;
                        }
                        else
                        {
                            select_a1 = x;
                        }
                    }
                }
                for (int x = 0; x < a2.Count; x++)
                {
                    if (a2[x].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a2 == x)
                        {
                            select_a2 = -1;
                        }
                        else
                        {
                            select_a2 = x;
                        }
                    }
                }
                for (int x = 0; x < a3.Count; x++)
                {
                    if (a3[x].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a3 == x)
                        {
                            select_a3 = -1;
                        }
                        else
                        {
                            select_a3 = x;
                        }
                    }
                }
                for (int x = 0; x < a4.Count; x++)
                {
                    if (a4[x].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a4 == x)
                        {
                            select_a4 = -1;
                        }
                        else
                        {
                            select_a4 = x;
                        }
                    }
                }
                for (int x = 0; x < a5.Count; x++)
                {
                    if (a5[x].CheckCollision(ref Input.fingerSphere))
                    {
                        if (select_a5 == x)
                        {
                            select_a5 = -1;
                        }
                        else
                        {
                            select_a5 = x;
                        }
                    }
                }
            }
            #endregion

            #region ANSWERS

            // A check runs only once every column has a selection; CheckAnswer clears all five, so
            // it runs once per complete selection.
            if (select_a1 >= 0 && select_a2 >= 0 && select_a3 >= 0 && select_a4 >= 0 && select_a5 >= 0)
            {
                CheckAnswer();
            }

            //TIMER
            // The clock stands still while the pause or quit screen shows (quit keeps pause set).
            if (!pause)
            {
                clock.Update(ref deltaTime);
            }

            // Once the clock finishes, end stays set until Reset, which puts the end screen above
            // every other state.
            if (clock.isDone())
            {
                end = true;
            }

            #endregion

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {

            // Layers are drawn back to front: background, ball columns, target, clock, then at
            // most one overlay.
            spriteBatch.Begin();

            //BACKGROUND
            spriteBatch.Draw(background, Vector2.Zero, Color.White);

            //BALLS
            for (int i = 0; i < a1.Count; i++)
            {
                if (select_a1 == i)
                {
                    a1[i].Draw(ref spriteBatch, ref selectColour);
                }
                else
                {
                    a1[i].Draw(ref spriteBatch, ref plainColour);
                }
            }
            for (int i = 0; i < a2.Count; i++)
            {
                if (select_a2 == i)
                {
                    a2[i].Draw(ref spriteBatch, ref selectColour);
                }
                else
                {
                    a2[i].Draw(ref spriteBatch, ref plainColour);
                }
            }
            for (int i = 0; i < a3.Count; i++)
            {
                if (select_a3 == i)
                {
                    a3[i].Draw(ref spriteBatch, ref selectColour);
                }
                else
                {
                    a3[i].Draw(ref spriteBatch, ref plainColour);
                }
            }
            for (int i = 0; i < a4.Count; i++)
            {
                if (select_a4 == i)
                {
                    a4[i].Draw(ref spriteBatch, ref selectColour);
                }
                else
                {
                    a4[i].Draw(ref spriteBatch, ref plainColour);
                }
            }
            for (int i = 0; i < a5.Count; i++)
            {
                if (select_a5 == i)
                {
                    a5[i].Draw(ref spriteBatch, ref selectColour);
                }
                else
                {
                    a5[i].Draw(ref spriteBatch, ref plainColour);
                }
            }
            for (int i = 0; i < ans.Count; i++)
            {
                // The target ball is always drawn in the current selection colour.
                ans[i].Draw(ref spriteBatch, ref selectColour);
            }

            //TIMER
            clock.Draw(ref spriteBatch);

            //BUTTONS

            if (end)
            {
                spriteBatch.Draw(endImage, Vector2.Zero, Color.White);
                // The high-score banner shows when the current score has reached or passed the
                // stored high score.
                if (Global.adv_highScore <= Global.adv_currentScore)
                {
                    spriteBatch.Draw(newHighScore, Vector2.Zero, Color.White);
                }
                // Each string is centred on its position by using half its measured size as the
                // origin.
                spriteBatch.DrawString(Global.futuraL, "" + Global.adv_currentScore, v_score, Color.WhiteSmoke, 0, Global.futuraL.MeasureString("" + Global.adv_currentScore) / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Global.futuraS,str_attempsWords+attemps,v_attempsWords,Color.WhiteSmoke,0, Global.futuraS.MeasureString(str_attempsWords + attemps) / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Global.futuraS, str_skipsWords + skips, v_skipsWords, Color.WhiteSmoke, 0, Global.futuraS.MeasureString(str_skipsWords + skips) / 2, 1, SpriteEffects.None, 0);
            }
            else if(quit){
                // During play the menu ball takes the selection colour; under the pause and quit
                // overlays it is drawn white.
                spriteBatch.Draw(spr_menuBall.Image, menuBall_pos, spr_menuBall.Area, Color.White, 0, spr_menuBall.Center, 1, SpriteEffects.None, 0);
                spriteBatch.Draw(quitImage, Vector2.Zero, selectColour);
            }
            else if (pause)
            {
                // The pause and quit screens are tinted with the selection colour.
                spriteBatch.Draw(pauseImage, Vector2.Zero, selectColour);
                spriteBatch.Draw(spr_menuBall.Image, menuBall_pos, spr_menuBall.Area, Color.White, 0, spr_menuBall.Center, 1, SpriteEffects.None,0);
            }
            else
            {
                spriteBatch.Draw(spr_menuBall.Image, menuBall_pos, spr_menuBall.Area, selectColour, 0, spr_menuBall.Center, 1, SpriteEffects.None, 0);
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        public void Reset()
        {
            // random.Next(10) gives 0 to 9, and nextColor increments before it picks, so a round
            // starts on colour 1 to 10.
            colourNum = random.Next(10);
            nextColor();
            NewBoard();
            NewCheckMath();
            // Every overlay flag and counter is cleared so the next Update starts a fresh round.
            clock.Reset();
            pause = false;
            quit = false;
            end = false;
            skips = 0;
            attemps = 0;
            Global.ResetAdvScore();
        }

        public void nextColor()
        {
            // Values past 10 wrap to 0, which gives an 11-colour cycle; after 10 the next call
            // gives 0, DarkOrchid.
            colourNum++;
            if (colourNum > 10)
            {
                colourNum = 0;
            }
            switch (colourNum)
            {
                case 0: selectColour = Color.DarkOrchid; break;
                case 1: selectColour = Color.Turquoise; break;
                case 2: selectColour = Color.CornflowerBlue; break;
                case 3: selectColour = Color.Gold; break;
                case 4: selectColour = Color.Fuchsia; break;
                case 5: selectColour = Color.Aqua; break;
                case 6: selectColour = Color.Salmon; break;
                case 7: selectColour = Color.SpringGreen; break;
                case 8: selectColour = Color.Yellow; break;
                case 9: selectColour = Color.DeepSkyBlue; break;
                case 10: selectColour = Color.Tomato; break;
                default: break;
            }
        }

        public void NewBoard()
        {
            // Selections are cleared along with the lists, since the old indices would otherwise
            // point at the new balls.
            select_a1 = -1;
            select_a2 = -1;
            select_a3 = -1;
            select_a4 = -1;
            select_a5 = -1;

            a1.Clear();
            a2.Clear();
            a3.Clear();
            a4.Clear();
            a5.Clear();
            ans.Clear();

            // Numbers come from random.Next(1, 9), so 1 to 8, which keeps every divisor non-zero;
            // operator codes come from random.Next(0, 3), so 0 to 2. Columns spawn below the
            // screen at y 600 and the target above it at y -100, and Update animates them into
            // place.
            while (a1.Count < 3)
            {
                a1.Add(new NumberBall(new Vector2(160, 600), random.Next(1, 9)));
            }
            while (a2.Count < 3)
            {
                a2.Add(new SymbolBall(new Vector2(280, 600), random.Next(0, 3)));
            }
            while (a3.Count < 3)
            {
                a3.Add(new NumberBall(new Vector2(399, 600), random.Next(1, 9)));
            }
            while (a4.Count < 3)
            {
                a4.Add(new SymbolBall(new Vector2(520, 600), random.Next(0, 3)));
            }
            while (a5.Count < 3)
            {
                a5.Add(new NumberBall(new Vector2(640, 600), random.Next(1, 9)));
            }
            // This random target value is replaced once NewCheckMath finds a reachable equation;
            // in this class NewBoard is always followed by NewCheckMath.
            while (ans.Count < 1)
            {
                ans.Add(new NumberBall(new Vector2(392, -100), random.Next(1, 9)));
            }
        }

        /// <summary>
        /// Refills the columns after a correct answer and picks a new reachable target. Each list
        /// must hold three balls again before the search, because the search draws indices 0 to 2.
        /// </summary>
        public void NextValues()
        {
            while (a1.Count < 3)
            {
                a1.Add(new NumberBall(new Vector2(160, 600), random.Next(1, 9)));
            }
            while (a2.Count < 3)
            {
                a2.Add(new SymbolBall(new Vector2(280, 600), random.Next(0, 3)));
            }
            while (a3.Count < 3)
            {
                a3.Add(new NumberBall(new Vector2(399, 600), random.Next(1, 9)));
            }
            while (a4.Count < 3)
            {
                a4.Add(new SymbolBall(new Vector2(520, 600), random.Next(0, 3)));
            }
            while (a5.Count < 3)
            {
                a5.Add(new NumberBall(new Vector2(640, 600), random.Next(1, 9)));
            }
            while (this.ans.Count < 1)
            {
                this.ans.Add(new NumberBall(new Vector2(392, -100), random.Next(1, 9)));
            }

            // Searches random one-per-column combinations for a whole, non-negative result; after
            // 51 failed tries it gives up and rebuilds the whole board.
            bool found = false;
            int tries = 0;

            int i1;
            int i2;
            int i3;
            int i4;
            int i5;
            double value;
            
            while (!found)
            {
                //PROTECTION
                if (tries > 50)
                {
                    NewBoard();
                    NewCheckMath();
                    return;
                }

                i1 = random.Next(0, 3);
                // Indices 0 to 2 pick one ball from each three-ball column.
                i2 = random.Next(0, 3);
                i3 = random.Next(0, 3);
                i4 = random.Next(0, 3);
                i5 = random.Next(0, 3);
                tries++;

                value = EqutionAnswer(a1[i1].value, a2[i2].symbolValue, a3[i3].value, a4[i4].symbolValue, a5[i5].value);
                // value % 1 == 0 keeps whole results only. For example, 8 ÷ 2 + 3 = 7 is accepted,
                // 7 - 2 ÷ 4 = 6.5 is rejected, and 2 - 5 - 1 = -4 is rejected as negative.
                if (value % 1 == 0 && value >= 0)
                {
                    // The cast loses nothing, because only whole results reach this line.
                    this.ans[0].value = (int)value;
                    found = true;
                }
            }
        }

        public bool CheckAnswer()
        {
            attemps++;
            // The selected ball in each column supplies the equation, and the double result is
            // compared directly with the integer target.
            double answer = EqutionAnswer(this.a1[select_a1].value, this.a2[select_a2].symbolValue, this.a3[select_a3].value, this.a4[select_a4].symbolValue, this.a5[select_a5].value);
            if ( answer == this.ans[0].value)
            {
                // Removing the chosen balls lets the rest slide up, and NextValues adds one new
                // ball at the bottom of each column.
                this.a1.RemoveAt(select_a1);
                this.a2.RemoveAt(select_a2);
                this.a3.RemoveAt(select_a3);
                this.a4.RemoveAt(select_a4);
                this.a5.RemoveAt(select_a5);
                // The target ball is removed too, so NextValues spawns a new one above the screen.
                this.ans.RemoveAt(0);
                NextValues();
                nextColor();

                // One point is added per correct equation; the attempt was already counted above.
                Global.addAdvScore(1);
            }
            // Selections are cleared after every check, so after a wrong answer the player starts
            // a new selection on the same board.
            select_a1 = -1;
            select_a2 = -1;
            select_a3 = -1;
            select_a4 = -1;
            select_a5 = -1;
            return false;
        }
        
        /// <summary>
        /// Runs the same search as NextValues on a freshly built board: up to 21 tries, then a new
        /// board and a recursive retry, repeated until a target is found.
        /// </summary>
        public void NewCheckMath()
        {
            //IF CONTROL EXIT
            bool found = false;
            int tries = 0;

            int i1;
            int i2;
            int i3;
            int i4;
            int i5;
            double value;

            while (!found)
            {
                //PROTECTION
                if (tries > 20)
                {
                    NewBoard();
                    NewCheckMath();
                    return;
                }

                i1 = random.Next(0, 3);
                i2 = random.Next(0, 3);
                i3 = random.Next(0, 3);
                i4 = random.Next(0, 3);
                i5 = random.Next(0, 3);

                value = EqutionAnswer(a1[i1].value, a2[i2].symbolValue, a3[i3].value, a4[i4].symbolValue, a5[i5].value);
                if (value % 1 == 0 && value >= 0)
                {
                    this.ans[0].value = (int)value;
                    found = true;
                }
                tries++;
            }
        }
        
        /// <summary>
        /// Evaluates value1 symbol1 value2 symbol2 value3 with normal precedence, so division and
        /// multiplication bind tighter than addition and subtraction: 2 + 6 ÷ 3 gives 4, not 2.67.
        /// The values are doubles, so division keeps fractions, which the callers then reject.
        /// </summary>
        public double EqutionAnswer(double value1, int symbol1, double value2, int symbol2, double value3)
        {
            if (symbol1 == 0 && symbol2 == 0)
            {
                return value1 + value2 + value3;
            }
            else if (symbol1 == 0 && symbol2 == 1)
            {
                return value1 + value2 - value3;
            }
            else if (symbol1 == 0 && symbol2 == 2)
            {
                return value1 + value2 / value3;
            }
            else if (symbol1 == 0 && symbol2 == 3)
            {
                return value1 + value2 * value3;
            }

            else if (symbol1 == 1 && symbol2 == 0)
            {
                return value1 - value2 + value3;
            }
            else if (symbol1 == 1 && symbol2 == 1)
            {
                return value1 - value2 - value3;
            }
            else if (symbol1 == 1 && symbol2 == 2)
            {
                return value1 - value2 / value3;
            }
            else if (symbol1 == 1 && symbol2 == 3)
            {
                return value1 - value2 * value3;
            }

            else if (symbol1 == 2 && symbol2 == 0)
            {
                return value1 / value2 + value3;
            }
            else if (symbol1 == 2 && symbol2 == 1)
            {
                return value1 / value2 - value3;
            }
            else if (symbol1 == 2 && symbol2 == 2)
            {
                return value1 / value2 / value3;
            }
            else if (symbol1 == 2 && symbol2 == 3)
            {
                return value1 / value2 * value3;
            }

            else if (symbol1 == 3 && symbol2 == 0)
            {
                return value1 * value2 + value3;
            }
            else if (symbol1 == 3 && symbol2 == 1)
            {
                return value1 * value2 - value3;
            }
            else if (symbol1 == 3 && symbol2 == 2)
            {
                return value1 * value2 / value3;
            }
            else if (symbol1 == 3 && symbol2 == 3)
            {
                return value1 * value2 * value3;
            }

            // Any symbol outside 0 to 3 gives -1111, which the target searches reject as negative.
            return -1111;
        }
    }
}
