/*
 * Sets up an 800x480 window, reads the saved high scores at startup and runs the main menu until a
 * tap on one of its two circular buttons creates a level component. Each Update first refreshes
 * Input, then turns a new left-button press into a tap gesture and finger position, so the menu
 * and the levels read clicks and touches the same way. While Global.gameState is MainMenu, the
 * game updates and draws the menu itself; otherwise the added level runs through base.Update and
 * base.Draw. High scores are stored as two text lines, basic first, read in Initialize and written
 * by saveValues.
 */
using System.IO;
using EasyStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Math_Leet
{
    /// <summary>
    /// Owns the window, the fonts, the saved high scores and the main menu; a tap on the menu adds
    /// a level as the game's one component.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Sprite spr_menuBall;
        /// <summary>
        /// Last frame's mouse state, kept so Update can tell a new press from a held button.
        /// </summary>
        MouseState lastMouse;

        // --- Menu Variables ---
        BoundingSphere bs_basic = new BoundingSphere(new Vector3(250, 280, 0), 92);
        /// <summary>
        /// Both buttons have radius 92 at y 280; the same spheres serve as tap hit areas and set
        /// where and how large the ball is drawn.
        /// </summary>
        BoundingSphere bs_advanced = new BoundingSphere(new Vector3(550, 280, 0), 92);

        public Game1()
        {
            // The levels are laid out for an 800x480 landscape phone screen.
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void Initialize()
        {
            // Input is set up before anything in the game or a level reads it.
            Input.Init();

            Global.SaveDevice = new FolderSaveDevice();
            // On the first run there is no file, so the high scores keep whatever values Global
            // already holds.
            if (Global.SaveDevice.FileExists(Global.containerName, Global.fileName_game))
            {
                Global.SaveDevice.Load(Global.containerName, Global.fileName_game, stream =>
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // The file must hold two integer lines; a missing or non-numeric line
                        // makes int.Parse throw during startup.
                        Global.basic_highScore = int.Parse(reader.ReadLine());
                        Global.adv_highScore = int.Parse(reader.ReadLine());
                    }
                });
            }

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Global.futuraS = Content.Load<SpriteFont>("futuraS");
            Global.futuraM = Content.Load<SpriteFont>("futuraM");
            Global.futuraL = Content.Load<SpriteFont>("futuraL");
            spr_menuBall = new Sprite(Content.Load<Texture2D>("menuBall"));
        }

        protected override void Update(GameTime gameTime)
        {
            Input.UpdateInput();

            // The desktop has no touch panel, so a left click stands in for a tap.
            MouseState mouse = Mouse.GetState();
            // Only a released-to-pressed change counts, so holding the button down for 30 frames
            // gives one tap, not 30.
            if (mouse.LeftButton == ButtonState.Pressed && lastMouse.LeftButton == ButtonState.Released)
            {
                // This is set after Input.UpdateInput, so it is the gesture the menu or level
                // reads later in this same Update.
                Input.gesture = new GestureSample(GestureType.Tap, gameTime.TotalGameTime, new Vector2(mouse.X, mouse.Y), Vector2.Zero, Vector2.Zero, Vector2.Zero);
                Input.fingerSphere.Center = new Vector3(mouse.X, mouse.Y, 0);
            }
            lastMouse = mouse;

            if (Global.gameState == GameState.MainMenu)
                UpdateMainMenu();

            base.Update(gameTime);
        }

        internal void UpdateMainMenu()
        {
            if (Input.backPressed)
                Exit();

            // Anything other than a tap, including no gesture, leaves the menu unchanged.
            if (Input.gesture.GestureType != GestureType.Tap)
                return;

            if (bs_basic.Intersects(Input.fingerSphere))
            {
                GameLevelBasic level = new GameLevelBasic(this);
                // Adding the level to Components lets base.Update and base.Draw run it from the
                // next call on.
                Components.Add(level);
                level.Reset();
                // Changing the state stops the menu from updating and drawing over the level.
                Global.gameState = GameState.Basic;
                // The handled gesture is removed so the level does not also receive the tap that
                // opened it.
                Input.RemoveGesture();
            }
            else if (bs_advanced.Intersects(Input.fingerSphere))
            {
                GameLevel level = new GameLevel(this);
                Components.Add(level);
                level.Reset();
                Global.gameState = GameState.Advanced;
                Input.RemoveGesture();
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            if (Global.gameState == GameState.MainMenu)
            {
                spriteBatch.Begin();
                DrawMenuButton(bs_basic, "Basic", Color.Turquoise);
                DrawMenuButton(bs_advanced, "Advanced", Color.Tomato);
                spriteBatch.End();
            }

            base.Draw(gameTime);
        }

        void DrawMenuButton(BoundingSphere button, string label, Color colour)
        {
            Vector2 centre = new Vector2(button.Center.X, button.Center.Y);
            // Scales the ball so that spr_menuBall.Center.X matches the button radius; for
            // example, if Center.X is 46, the scale is 92 / 46 = 2.
            float scale = button.Radius / spr_menuBall.Center.X;
            spriteBatch.Draw(spr_menuBall.Image, centre, spr_menuBall.Area, colour, 0, spr_menuBall.Center, scale, SpriteEffects.None, 0);
            // The label's origin is half its measured size, which centres the text on the ball.
            spriteBatch.DrawString(Global.futuraS, label, centre, Color.Black, 0, Global.futuraS.MeasureString(label) / 2, 1, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Writes both high scores, one a line, to the save file.
        /// </summary>
        public static void saveValues()
        {
            // Lines are written basic first, then advanced, the same order Initialize reads them
            // back.
            Global.SaveDevice.Save(Global.containerName, Global.fileName_game, stream =>
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.WriteLine(Global.basic_highScore);
                    writer.WriteLine(Global.adv_highScore);
                }
            });
        }
    }
}
