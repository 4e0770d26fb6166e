// Stand-in for the Unity engine's renderer: it keeps what the scripts set and draws nothing.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipY;
    }

    public class Animator : Component
    {
        public void Play(string stateName)
        {
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
