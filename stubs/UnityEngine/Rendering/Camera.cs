// Stand-in for the projection part of Unity's Camera: a perspective camera maps world points onto the screen.
namespace UnityEngine
{
    public partial class Camera
    {
        public float fieldOfView { get; set; } = 60f;

        /// <summary>
        /// Pixels from the bottom left of the screen; z is the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            float height = pixelHeight, width = pixelWidth;
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (p.z == 0f || tan == 0f || height == 0f)
                return new Vector3(width * 0.5f, height * 0.5f, p.z);
            float x = p.x / (p.z * tan * aspect);
            float y = p.y / (p.z * tan);
            return new Vector3((x + 1f) * 0.5f * width, (y + 1f) * 0.5f * height, p.z);
        }
    }

    public partial class Component
    {
        public Camera camera { get { return GetComponent<Camera>(); } }
    }
}
