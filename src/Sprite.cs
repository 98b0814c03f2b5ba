/*
 * Bundles a texture with the source rectangle and origin that SpriteBatch.Draw needs. Both
 * constructors make the area cover the whole texture. The centre is either half the texture size,
 * using integer division so a 101×80 texture gets (50, 40), or a point the caller passes in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Math_Leet
{
    class Sprite
    {
        protected Vector2 center;
        protected Rectangle spriteArea;
        protected Texture2D image;

        public Sprite(Texture2D image) // gets image and automatically places the center
        {
            this.image = image;
            this.spriteArea = new Rectangle(0, 0, image.Width, image.Height);
            this.center = new Vector2(this.spriteArea.Width / 2, this.spriteArea.Height / 2);
        }

        public Sprite(Texture2D image, Vector2 center) // Gets image and center manually
        {
            this.image = image;
            this.center = center;
            this.spriteArea = new Rectangle(0, 0, image.Width, image.Height);
        }

        public Rectangle Area
        {
            get { return this.spriteArea; }
        }

        public Vector2 Center
        {
            get { return this.center; }
        }

        public Texture2D Image
        {
            get { return this.image; }
        }
    }
}
