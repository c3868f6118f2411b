/*
 * Moves this object vertically by the vertical delta of each moving touch and changes CameraMain's
 * orthographic size by the horizontal delta, while OnGUI prints the last delta as a label.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateScript : MonoBehaviour
{
    private Rect rotationRect;

    public Vector2 touchDeltaPosition;

    public Camera CameraMain;

    /// <summary>
    /// The rectangle covers the full screen size read at Start, so any touch inside those bounds
    /// counts.
    /// </summary>
    public virtual void Start() => rotationRect = new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height);

    public virtual void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (rotationRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0 && Input.GetTouch(i).phase == TouchPhase.Moved)
            {
                touchDeltaPosition = Input.GetTouch(i).deltaPosition;
                print(touchDeltaPosition);
                transform.position = new Vector3(transform.position.x, transform.position.y + touchDeltaPosition.y, transform.position.z);
                CameraMain.orthographicSize = CameraMain.orthographicSize + touchDeltaPosition.x;
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), "dfsk " + touchDeltaPosition);
    }
}
