/*
 * Holds the state of one sprite particle as plain settable properties: texture, position, speed,
 * direction, lifetime, rotation and its rate, draw origin, tint, fade and scale. Nothing here
 * moves or draws the particle. The constructor only fills in starting values, taking the origin
 * from the texture size and the tint from the opacity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace X2DPE
{
    public class Particle
    {
        private Texture2D texture;

        public Texture2D Texture
        {

            get { return texture; }
            set { texture = value; }
        }

        private Vector2 position;
        public Vector2 Position 
        {
            set { position = value; }
            get { return position; }
        }

        private float speed;
        public float Speed
        {
            set { speed = value; }
            get { return speed; }
        }

        private float direction;
        public float Direction 
        { 
            set { direction = value; }
            get { return direction; }
        }

        private float totalLifetime;
        public float TotalLifetime 
        {
            set { totalLifetime = value; }
            get { return totalLifetime; }
        }

        private float rotation;
        public float Rotation
        {
            set { rotation = value; }
            get { return rotation; }
        }

        private float rotationSpeed;
        public float RotationSpeed
        {
            set { rotationSpeed = value; }
            get { return rotationSpeed; }
        }

        private Vector2 center;
        public Vector2 Center 
        {
            set { center = value; }
            get { return center; }
        }

        private Color color;
        public Color Color
        {
            set { color = value; }
            get { return color; }
        }

        private int fade;
        public int Fade
        {
            set { fade = value; }
            get { return fade; }
        }

        private float scale;
        public float Scale
        {
            set { scale = value; }
            get { return scale; }
        }

        /// <summary>
        /// Keeps the opacity passed to the constructor. The private setter means only code inside
        /// this class writes it, and the constructor is the only place that does, so it stays fixed
        /// while Fade can be changed from outside.
        /// </summary>
        private int initialOpacity;
        public int InitialOpacity
        {
            private set { initialOpacity = value; }
            get { return initialOpacity; }
        }
        public Particle(Texture2D texture, Vector2 position, float speed, float direction, float rotation, float rotationSpeed, int opacity)
        {
            Texture = texture;
            Position = position;
            Speed = speed;
            Direction = direction;
            TotalLifetime = 0;
            Rotation = rotation;
            RotationSpeed = rotationSpeed;
            // Texture midpoint found with float division, so a 65x32 texture gives (32.5, 16). The
            // texture is dereferenced here, so a null texture throws at this line.
            Center = new Vector2(texture.Width / 2f, texture.Height / 2f);
            Scale = 1f;
            Fade = opacity;
            InitialOpacity = opacity;
            // All four channels get the same opacity value. Color is not recomputed when Fade is
            // set later, so the two differ unless Color is assigned as well.
            Color = new Color(Fade, Fade, Fade, Fade);
        }
    }
}
