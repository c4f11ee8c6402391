using Microsoft.Xna.Framework;

namespace extreamTTT
{
    /// <summary>
    /// Something the camera can follow: it reads the position and the rotation.
    /// </summary>
    public class GameplayObject
    {
        public Vector2 Position { get; set; }
        public float Rotation { get; set; }
    }
}
