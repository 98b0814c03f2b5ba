/*
 * Ball that carries an operator code; it draws the shared ball and then the matching operator
 * glyph in black on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Math_Leet
{
    class SymbolBall: Ball
    {
        /// <summary>
        /// The codes match the level's equation cases: 0 add, 1 subtract, 2 divide, 3 multiply.
        /// </summary>
        public int symbolValue;
        public SymbolBall(Vector2 newPosition, int sym_value)
            : base(newPosition)
        {
            symbolValue = sym_value;
        }

        public override void Draw(ref SpriteBatch spriteBatch, ref Color color)
        {
            base.Draw(ref spriteBatch, ref color);

            //SYMBOLS
            switch (symbolValue)
            {
                case 0:
                    // Passing half the measured string size as the origin centres the glyph on the
                    // ball's position.
                    spriteBatch.DrawString(Global.futuraM, "+", Position, Color.Black, 0, Global.futuraM.MeasureString("+") / 2f, 1, SpriteEffects.None, 0);
                    break;
                case 1:
                    spriteBatch.DrawString(Global.futuraM, "-", Position, Color.Black, 0, Global.futuraM.MeasureString("-") / 2f, 1, SpriteEffects.None, 0);
                    break;
                case 2:
                    spriteBatch.DrawString(Global.futuraM, "÷", Position, Color.Black, 0, Global.futuraM.MeasureString("÷") / 2f, 1, SpriteEffects.None, 0);
                    break;
                case 3:
                    spriteBatch.DrawString(Global.futuraM, "x", Position, Color.Black, 0, Global.futuraM.MeasureString("x") / 2f, 1, SpriteEffects.None, 0);
                    break;
                default:
                    // Any other code draws only the ball, with no glyph.
                    break;
            }
        }
    }
}
