/*
 * Gives a ball a whole-number value. It draws as the tinted base ball, then prints the number in
 * black, centred by using half its measured size as the origin.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Math_Leet
{
    class NumberBall : Ball
    {
        public int value;

        public NumberBall(Vector2 newPosition, int number)
            : base(newPosition)
        {
            value = number;
        }

        public override void Draw(ref SpriteBatch spriteBatch, ref Color color)
        {
            base.Draw(ref spriteBatch, ref color);
            spriteBatch.DrawString(Global.futuraM, value+"", Position + stringPlus, Color.Black, 0, Global.futuraM.MeasureString("" + value) / 2, 1, SpriteEffects.None, 0);
        }
    }
}
