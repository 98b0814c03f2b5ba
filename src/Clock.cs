/*
 * Countdown timer shown as a dial whose hand turns once anticlockwise. Update advances the angle
 * from frame time until a full turn sets a done flag, which holds until Reset. LoadContent must
 * run before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Math_Leet
{
    class Clock
    {
        Sprite spr_body;
        
        Sprite spr_hand;
        float angle;
        bool done;

        private Vector2 Position;


        public Clock(Vector2 pos)
        {
            Position = pos;
            done = false;
        }

        public void LoadContent(ContentManager theContentManager)
        {
            spr_body = new Sprite(theContentManager.Load<Texture2D>("clockBody"));
            spr_hand = new Sprite(theContentManager.Load<Texture2D>("clockHand"));
        }

        public void Update(ref float deltaTime)
        {
            if (!done)
            {
                // Each millisecond takes 0.001/12 radians off the angle, so a full turn of 2π
                // takes about 75,400 ms, roughly 75 seconds; a 16 ms frame moves the hand about
                // 0.0013 radians.
                angle += ((-.001f * deltaTime) / 12);
                if (angle < -MathHelper.TwoPi)
                {
                    done = true;
                    // The angle goes back to zero so the hand points straight up while the done
                    // flag stays set.
                    angle = 0f;
                }
            }
        }

        public void Draw(ref SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(spr_body.Image, this.Position, spr_body.Area, Color.White, 0, spr_body.Center, 1, SpriteEffects.None, 0); //body
            spriteBatch.Draw(spr_hand.Image, this.Position, spr_hand.Area, Color.White, angle, spr_hand.Center, 1, SpriteEffects.None, 0); //hand
        }

        public void Reset()
        {
            done = false;
            angle = 0;
        }

        public bool isDone()
        {
            return done;
        }
    }
}
