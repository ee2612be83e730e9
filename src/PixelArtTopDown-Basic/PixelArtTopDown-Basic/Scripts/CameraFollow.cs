/*
 * Follows a target smoothly, keeping the camera-to-target offset captured in Start; with no
 * target, both methods return early.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;
        public float lerpSpeed = 1; //smoothness

        private Vector3 offset;
        private Vector3 targetPos;

        private void Start()
        {
            if (target == null)
                return;

            offset = transform.position - target.position;
        }

        private void Update()
        {
            if (target == null)
                return;

            targetPos = target.position + offset;
            // Each frame closes lerpSpeed times deltaTime of the remaining gap, so 1 × 0.02 moves
            // 2% closer.
            transform.position = Vector3.Lerp(transform.position, targetPos, lerpSpeed * Time.deltaTime);
        }
    }
}
