using UnityEngine;

/// <summary>
/// Spins its object around local Z every frame, clockwise unless leftRotate is set.
/// </summary>
public class CircleRotation : MonoBehaviour
{
    public bool leftRotate;

    void Start()
    {

    }

    //rotate the circle every frame in the selected direction
    void Update()
    {
        if (!leftRotate)
        {
            // A fixed step per frame, so the spin speed depends on frame rate.
            transform.Rotate(Vector3.forward * -1.5f);
        }
        else
        {
            transform.Rotate(Vector3.forward * 1.5f);
        }
    }
}
