using CnControls;
using UnityEngine;

/// <summary>
/// Rotates the camera or body from CnControls virtual axes instead of the mouse.
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public RotationAxes axes;
    //change the sensitivity slider value in inspector to increase or decrease the sensitivity of mouse
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;
    //minimum angle of the player to camera movement
    public float minimumX = -360f;
    //maximum angle of the player to camera movement
    public float maximumX = 360f;
    //minimum vertical angle of camera
    public float minimumY = -60f;
    //maximum vertical angle of camera
    public float maximumY = 60f;
    /// <summary>
    /// Pitch is tracked here rather than read back from euler angles, which wrap to 0..360 and
    /// would break the clamp.
    /// </summary>
    private float rotationY;

    //camera movement control
    private void Update()
    {
        if (axes == RotationAxes.MouseXAndY)
        {
            // Yaw is not clamped, so minimumX and maximumX have no effect.
            float y = transform.localEulerAngles.y + CnInputManager.GetAxis("Horizontal1")* sensitivityX;
            rotationY += CnInputManager.GetAxis("Vertical1") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            // Negated so pushing up on the stick looks up.
            transform.localEulerAngles = new Vector3(-rotationY, y, 0f);
        }
        else if (axes == RotationAxes.MouseX)
        {
            transform.Rotate(0f, CnInputManager.GetAxis("Horizontal1") * sensitivityX, 0f);
        }
        else
        {
            rotationY += CnInputManager.GetAxis("Vertical1") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0f);
        }
    }

    //some calibration settings
    private void Start()
    {
        if (GetComponent<Rigidbody>())
        {
            // Stops physics from tipping the body while the script rotates it.
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    public enum RotationAxes
    {
        MouseXAndY,
        MouseX,
        MouseY
    }
}
