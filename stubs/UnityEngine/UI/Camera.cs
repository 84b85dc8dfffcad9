// Stand-in for the screen-to-world, ray and viewport mappings of Unity's Camera that the UI and input call: orthographic (UI cameras) or perspective, nothing is drawn.
namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>
        /// The world point under a screen pixel (from the bottom left), position.z in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float nx = pixelWidth == 0 ? 0f : position.x / pixelWidth * 2f - 1f;
            float ny = pixelHeight == 0 ? 0f : position.y / pixelHeight * 2f - 1f;
            float halfHeight = orthographic ? orthographicSize : position.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return transform.TransformPoint(new Vector3(nx * halfHeight * aspect, ny * halfHeight, position.z));
        }

        /// <summary>
        /// The ray from the camera through a screen pixel: from the near plane, into the scene.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        /// <summary>
        /// The point's place on the view: (0,0) bottom left to (1,1) top right; z is its distance in front.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            float halfHeight = orthographic ? orthographicSize : p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (halfHeight == 0f || aspect == 0f)
                return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3((p.x / (halfHeight * aspect) + 1f) * 0.5f, (p.y / halfHeight + 1f) * 0.5f, p.z);
        }
    }
}
