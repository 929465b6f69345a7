// Part of the engine stand-in for Unity (not Unity itself): an orthographic camera looking down
// the z axis from its object's position, turning screen pixels into world points and back.
namespace UnityEngine
{
    public class Camera : Component
    {
        // Half the visible height in world units.
        public float orthographicSize { get; set; } = 5f;

        // The first live camera in the scene, or null.
        public static Camera main
        {
            get
            {
                foreach (GameObject obj in Engine.Scene)
                {
                    Camera camera = obj.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        private float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                eye.x + (screen.x / Screen.width - 0.5f) * 2f * HalfWidth,
                eye.y + (screen.y / Screen.height - 0.5f) * 2f * orthographicSize,
                eye.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                ((world.x - eye.x) / (2f * HalfWidth) + 0.5f) * Screen.width,
                ((world.y - eye.y) / (2f * orthographicSize) + 0.5f) * Screen.height,
                world.z - eye.z);
        }
    }
}
