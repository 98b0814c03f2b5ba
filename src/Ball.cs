/*
 * Base game ball that keeps a screen position, draws one shared texture centred on it, and tests
 * taps against a sphere of radius 51.5 around it. InitBallClass and SetSprites fill static state
 * used by all balls, so they must run before any collision test or draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Math_Leet
{
    class Ball
    {
        public Vector2 Position;
        protected static Vector2 stringPlus;
        static BoundingSphere boundingSphere;
        static Sprite ballTexture;
        
        public Ball(Vector2 newPosition)
        {
            Position = newPosition;
        }

        public virtual void Draw(ref SpriteBatch spriteBatch, ref Color color)
        {
            spriteBatch.Draw(ballTexture.Image, this.Position, ballTexture.Area, color, 0, ballTexture.Center, 1, SpriteEffects.None, 0);
        }

        public virtual bool CheckCollision(ref BoundingSphere bSphere)
        { 
            // The single static sphere is moved onto this ball before each test, so the result
            // depends only on this call.
            boundingSphere.Center.X = Position.X;
            boundingSphere.Center.Y = Position.Y;

            return boundingSphere.Intersects(bSphere);
        }

        public static void SetSprites(Sprite ballSprite)
        {
            Ball.ballTexture = ballSprite;
        }

        public static void InitBallClass()
        {
            boundingSphere = new BoundingSphere(Vector3.Zero, 51.5f);
            stringPlus = new Vector2(0f, 6f);
        }
    }
}
