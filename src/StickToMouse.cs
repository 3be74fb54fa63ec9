/*
 * Each frame, places the object at the mouse's world position under the main camera, at z 0.
 */
using UnityEngine;

public class StickToMouse : MonoBehaviour
{
    void Update()
    {
        gameObject.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
    }
}
