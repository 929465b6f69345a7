// Part of the engine stand-in for Unity (not Unity itself): a rotation as a unit quaternion, built
// from Euler angles in degrees (about z first, then x, then y) and read back as Euler angles.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        private Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * Math.PI / 360.0;
            double hy = y * Math.PI / 360.0;
            double hz = z * Math.PI / 360.0;
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);
            // The product (about y) * (about x) * (about z), written out.
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        // Euler angles in degrees, each in 0 to 360, such that Euler(eulerAngles) gives this rotation.
        public Vector3 eulerAngles
        {
            get
            {
                double[] m = Matrix();
                double sinX = Math.Clamp(-m[5], -1.0, 1.0);
                double ax = Math.Asin(sinX);
                double ay, az;
                if (Math.Abs(sinX) < 0.999999)
                {
                    ay = Math.Atan2(m[2], m[8]);
                    az = Math.Atan2(m[3], m[4]);
                }
                else
                {
                    // Looking straight up or down: only y plus or minus z is defined, so z is 0.
                    ay = Math.Atan2(-m[6], m[0]);
                    az = 0.0;
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        // The rotation matrix, row by row.
        internal double[] Matrix()
        {
            double qx = x, qy = y, qz = z, qw = w;
            return new double[]
            {
                1 - 2 * (qy * qy + qz * qz), 2 * (qx * qy - qw * qz), 2 * (qx * qz + qw * qy),
                2 * (qx * qy + qw * qz), 1 - 2 * (qx * qx + qz * qz), 2 * (qy * qz - qw * qx),
                2 * (qx * qz - qw * qy), 2 * (qy * qz + qw * qx), 1 - 2 * (qx * qx + qy * qy),
            };
        }

        private static float Degrees(double radians)
        {
            float d = (float)(radians * 180.0 / Math.PI) % 360f;
            if (d <= 0f)
            {
                d += 360f;
            }
            return d >= 360f ? d - 360f : d;
        }
    }
}
