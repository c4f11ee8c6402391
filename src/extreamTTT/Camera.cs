/*
 * Handles a 2D camera: it builds a view Transform matrix that maps a world position to a screen
 * FocusPoint, with zoom and rotation. A GameplayObject set through Follow can replace the camera's
 * own position and rotation. Shake records the current FocusPoint and Rotation and starts a timer.
 * While that timer runs, each Update restores the recorded values and adds fresh random offsets.
 * Update must run every frame so that Transform reflects the current state and the shake timer
 * counts down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace extreamTTT
{
    public class Camera
    {
        #region Private Members
        /// <summary>
        /// Remaining shake time. Update lowers it by each frame's elapsed game time. A positive
        /// value means a shake is active and makes Shake ignore new requests.
        /// </summary>
        private TimeSpan shaketimer ;
        private Random random = new Random();


        #endregion

        #region Public Members

        //region of screen for camera to "see"
        public Viewport View
        {
            get;
            private set;
        }

        // where camera is looking
        public Vector2 Position
        {
            get; 
            private set;
        }

        /// <summary>
        /// FocusPoint captured when a shake starts. Update restores it every shaking frame before
        /// adding a new offset, so offsets never build up across frames.
        /// </summary>
        public Vector2 SavedPosition
        {
            get;
            private set;
        }

        /// <summary>
        /// Screen point where the looked-at world position appears; it is the last translation in
        /// Transform.
        /// </summary>
        public Vector2 FocusPoint
        {
            get;
            private set;
        }

        // "how far you can see" factor , "higher is closer"
        public float Zoom
        {
            get; 
            set;
        }

        //"tilt" of camera
        public float Rotation
        {
            get;
            private set;
        }

        public float SavedRotation
        {
            get;
            private set;
        }

        public float PositionShakeAmount
        {
            get;
            private set;
        }

        public float RotationShakeAmount
        {
            get;
            private set;
        }
        public float MaxShakeTime
        {
            get;
            private set;
        }
        public Matrix Transform
        {
            get;
            private set;
        }
        /// <summary>
        /// When non-null, its Position and Rotation are used in place of the camera's own when
        /// Update builds Transform.
        /// </summary>
        public GameplayObject Source
        {
            get;
            private set;
        }

        public float SourceRotationOffset
        {
            get;
            private set;
        }
        #endregion

        #region Constructors

        public Camera(Viewport view, Vector2 position)
        {
            View = view;
            Position = position;
            Zoom = 1f;
            Rotation = 0f;

            // Integer division centres the focus on the viewport, e.g. 1280x720 gives (640, 360)
            // and a width of 801 gives X = 400.
            FocusPoint = new Vector2(view.Width / 2, view.Height / 2);
        }

        public Camera(Viewport view, Vector2 position, Vector2 focus, float zoom,
            float rotation)
        {
            View = view;
            Position = position;
            Zoom = zoom;
            Rotation = rotation;

            FocusPoint = focus;
        }

        #endregion

        #region Public Methods

        public void Update(GameTime gametime)
        {
            if (shaketimer.TotalSeconds > 0)
            {
                // The saved values are restored first, so the frame on which the timer runs out
                // leaves the camera exactly where it was before the shake.
                FocusPoint = SavedPosition;
                Rotation = SavedRotation;
                shaketimer = shaketimer.Subtract(gametime.ElapsedGameTime);
                if (shaketimer.TotalSeconds > 0)
                {
                    // Each axis gets an offset in the range [-PositionShakeAmount,
                    // PositionShakeAmount), chosen again every frame; the rotation jitter works
                    // the same way.
                    FocusPoint += new Vector2(
                        (float)(random.NextDouble() * 2 - 1) * PositionShakeAmount,
                        (float)(random.NextDouble() * 2 - 1) * PositionShakeAmount);
                    Rotation += (float)(random.NextDouble() * 2 - 1) * RotationShakeAmount;
                }
            }
            else if (Source == null)
            {
                //initialize position
                Vector2 positionDelta = Vector2.Zero;

                //update position based on position of camera
                Position = Vector2.Add(Position, positionDelta);
            }

            Vector2 position = (Source != null) ? Source.Position : Position;
            float rotation = (Source != null) ? Source.Rotation : Rotation;
            float sourceRotationOffset = (Source != null) ? SourceRotationOffset : 0;
            // XNA matrices apply left to right. The target position moves to the origin, is scaled
            // by Zoom to the tenth power, is rotated by the negated rotation plus offset, and then
            // moves to FocusPoint. Zoom 1 gives scale 1, Zoom 1.1 gives about 2.59, and the Z
            // scale is 0.
            Transform = Matrix.CreateTranslation(new Vector3(-position, 0.0f)) *
                        Matrix.CreateScale(new Vector3((float)Math.Pow(Zoom, 10),
                                                       (float)Math.Pow(Zoom, 10), 0)) *
                        Matrix.CreateRotationZ(-(rotation + sourceRotationOffset)) *
                        Matrix.CreateTranslation(new Vector3(FocusPoint.X, FocusPoint.Y, 0.0f));
        }

        private void Reset()
        {
            Position = Vector2.Zero;
            Rotation = 0;
            Zoom = 1;
            shaketimer = TimeSpan.FromSeconds(0);
            Source = null;
        }

        /// <summary>
        /// Allows outside objects to temporarily increment/decrement zoom.
        /// </summary>
        public void ApplyZoom(float amount)
        {
            // Because Transform raises Zoom to the tenth power, small steps have a large effect,
            // e.g. +0.1 from 1 more than doubles the scale.
            Zoom += amount;
        }

        /// <summary>
        /// Allows shaking camera back and forth
        /// </summary>
        public void Shake(float shakeTime, float positionAmount, float rotationAmount)
        {
            // A shake that is already running is never extended or replaced; calls made during it
            // have no effect.
            if (shaketimer.TotalSeconds <= 0)
            {
                MaxShakeTime = shakeTime;
                shaketimer = TimeSpan.FromSeconds(MaxShakeTime);
                PositionShakeAmount = positionAmount;
                RotationShakeAmount = rotationAmount;
                // The values saved here are the base that Update returns to once the timer ends.
                SavedPosition = FocusPoint;
                SavedRotation = Rotation;
            }
        }

        public void Follow(GameplayObject source, float rotationOffset)
        {
            // The offset is added to the source's rotation in Transform, e.g. to turn the view by
            // a fixed angle relative to the object.
            Source = source;
            SourceRotationOffset = rotationOffset;
        }

        #endregion
    }

}
