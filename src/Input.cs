/*
 * Holds per-frame touch and Back-button state for the game screens. UpdateInput drains the gesture
 * queue into the latest gesture and a one-pixel-radius finger sphere; Init must run first to
 * enable gestures and set that radius.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Math_Leet
{
    static class Input
    {
        public static GestureSample gesture;
        public static BoundingSphere fingerSphere;
        public static bool backPressed;
        static bool backHeld;
        public static void Init()
        {
            TouchPanel.EnabledGestures = GestureType.Tap | GestureType.DoubleTap | GestureType.FreeDrag;
            gesture = new GestureSample();
            fingerSphere = new BoundingSphere();
            fingerSphere.Radius = 1;
        }

        public static void UpdateInput()
        {
            // Parking the sphere off screen at (-50,-50) means a frame with no gesture hits no
            // button or ball.
            fingerSphere.Center.X = -50;
            fingerSphere.Center.Y = -50;

            while (TouchPanel.IsGestureAvailable)
            {
                //read gesture
                gesture = TouchPanel.ReadGesture();
                // Only the last queued gesture is kept; earlier ones from the same frame are
                // overwritten.
                fingerSphere.Center.X = gesture.Position.X;
                fingerSphere.Center.Y = gesture.Position.Y;
            }

            // Back counts only on the frame it goes down, so holding it acts once.
            bool back = GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed;
            backPressed = back && !backHeld;
            backHeld = back;
        }

        public static void RemoveGesture()
        {
            // A default sample has GestureType None, so tap checks fail until a new gesture is
            // read.
            gesture = new GestureSample();
        }
    }
}
