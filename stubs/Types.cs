/*
 * A plain stand-in of the Unity engine's value types, not the engine: vectors with the operators
 * the scripts use, colours and a gradient over colour keys.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        /// <summary>
        /// Only an exact zero length gives the zero vector here; Unity also returns zero for
        /// lengths below a small epsilon.
        /// </summary>
        public Vector3 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y + z * z);
                return length > 0f ? new Vector3(x / length, y / length, z / length) : new Vector3(0f, 0f, 0f);
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time)
        {
            this.color = color;
            this.time = time;
        }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(new Color(1f, 1f, 1f), 0f) };

        /// <summary>
        /// Blends the two keys around time; before the first or after the last key, that key's colour.
        /// </summary>
        public Color Evaluate(float time)
        {
            GradientColorKey[] keys = colorKeys.OrderBy(key => key.time).ToArray();
            GradientColorKey before = keys.LastOrDefault(key => key.time <= time, keys[0]);
            GradientColorKey after = keys.FirstOrDefault(key => key.time >= time, keys[keys.Length - 1]);
            float t = after.time > before.time ? (time - before.time) / (after.time - before.time) : 0f;
            // Alpha is blended from the colour keys' own alpha here, while Unity takes it from
            // separate alpha keys.
            return new Color(before.color.r + (after.color.r - before.color.r) * t, before.color.g + (after.color.g - before.color.g) * t,
                before.color.b + (after.color.b - before.color.b) * t, before.color.a + (after.color.a - before.color.a) * t);
        }
    }
}
