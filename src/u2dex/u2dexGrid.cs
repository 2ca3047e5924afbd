/*
 * Draws an editor grid as gizmos, with lines snapped to multiples of gridSize, around the camera
 * of the object named SceneCamera. Lines are laid over four times that camera's orthographic size
 * on each side of its position, and each line spans lineLength both ways.
 */
using UnityEngine;

namespace u2dex
{
    [ExecuteInEditMode, AddComponentMenu("U2DEX/Camera/Grid")]
    public class u2dexGrid : MonoBehaviour
    {
        public Vector2 gridSize = new Vector2(64, 64);
        public Color color = Color.white;
        /// <summary>
        /// Half-length of every grid line in world units.
        /// </summary>
        private float lineLength = 100000;

        [SerializeField]
        public bool isActive = true;

        private void Start()
        {
        }

        private void OnDrawGizmos()
        {
            if (isActive)
            {
                Vector3 pos = Camera.current.transform.position;
                Gizmos.color = color;

                GameObject SceneCamera = GameObject.Find("SceneCamera");
                Camera mCamera = new Camera();
                float mCameraOrthographicSize = 0;
                // Without a SceneCamera the range stays 0, so neither loop runs and no grid is
                // drawn.
                if (SceneCamera != null)
                {
                    mCamera = SceneCamera.camera;
                    pos = mCamera.transform.position;
                    mCameraOrthographicSize = mCamera.orthographicSize * 4;
                }

                for (float y = pos.y - mCameraOrthographicSize; y < pos.y + mCameraOrthographicSize; y += gridSize.y)
                {
                    // Flooring snaps each line to the grid: gridSize.y 64, camera y 100 and
                    // orthographic size 5 give the range 80 to 120, which draws one line at 64.
                    Gizmos.DrawLine(new Vector3(-lineLength, Mathf.Floor(y / gridSize.y) * gridSize.y, 0),
                                    new Vector3(lineLength, Mathf.Floor(y / gridSize.y) * gridSize.y, 0));
                }

                for (float x = pos.x - mCameraOrthographicSize; x < pos.x + mCameraOrthographicSize; x += gridSize.x)
                {
                    Gizmos.DrawLine(new Vector3(Mathf.Floor(x / gridSize.x) * gridSize.x, -lineLength, 0),
                                    new Vector3(Mathf.Floor(x / gridSize.x) * gridSize.x, lineLength, 0));
                }
            }
        }
    }
}
