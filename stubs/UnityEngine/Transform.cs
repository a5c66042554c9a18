// Stand-in for the engine's Transform: position, rotation and scale, with Translate and Rotate
// in the object's own rotated space and LookAt; System.Numerics does the rotation maths.
using Num = System.Numerics;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        internal Num.Quaternion rotation = Num.Quaternion.Identity;

        public Vector3 eulerAngles
        {
            set { rotation = Quaternion.Euler(value.x, value.y, value.z).q; }
        }

        public void Translate(float x, float y, float z)
        {
            Num.Vector3 d = Num.Vector3.Transform(new Num.Vector3(x, y, z), rotation);
            position = new Vector3(position.x + d.X, position.y + d.Y, position.z + d.Z);
        }

        public void Rotate(float x, float y, float z)
        {
            rotation = Num.Quaternion.Normalize(rotation * Quaternion.Euler(x, y, z).q);
        }

        /// <summary>Turns the forward (+z) axis toward the point, keeping world up.</summary>
        public void LookAt(Vector3 point)
        {
            float dx = point.x - position.x, dy = point.y - position.y, dz = point.z - position.z;
            float yaw = System.MathF.Atan2(dx, dz);
            float pitch = -System.MathF.Atan2(dy, System.MathF.Sqrt(dx * dx + dz * dz));
            rotation = Num.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0);
        }
    }
}
