/*
 * Clamps this sprite inside the camera view each LateUpdate, using the screen corner and sprite
 * half-size that Start reads once.
 */
using UnityEngine;

public class Bounds : MonoBehaviour
{
    private Vector2 screenBounds;
    private float objectWidth;
    private float objectHeight;
    public Camera MainCamera;
    void Start()
    {
        screenBounds = MainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, MainCamera.transform.position.z));
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x; //extents = size of width / 2
        objectHeight = transform.GetComponent<SpriteRenderer>().bounds.extents.y; //extents = size of height / 2
    }
    
    private void LateUpdate()
    {
        Vector3 viewPos = transform.position;
        // Mirrors the right edge to get the left, so the view must be centred on the origin; a
        // bound of 8 and half-width 0.5 give -7.5 to 7.5.
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + objectWidth, screenBounds.x - objectWidth);
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y*-1 + objectHeight, screenBounds.y - objectHeight);
        transform.position = viewPos; 
    }
}
