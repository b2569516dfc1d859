/*
 * Turns this object every frame so it faces along the camera's view, billboard style, with its up
 * direction taken from the chosen camera-relative axis.
 */
using UnityEngine;
public class CameraFacing : MonoBehaviour
{
    public enum Axis { up, down, left, right, forward, back }
    private Camera referenceCamera;
    public bool reverseFace = false;
    public Axis axis = Axis.up;

    public Vector3 GetAxis(Axis refAxis)
    {
        switch (refAxis)
        {
            case Axis.down:
                return Vector3.down;
            case Axis.forward:
                return Vector3.forward;
            case Axis.back:
                return Vector3.back;
            case Axis.left:
                return Vector3.left;
            case Axis.right:
                return Vector3.right;
        }

        return Vector3.up;
    }

    void Awake()
    {
        if (!referenceCamera) referenceCamera = Camera.main;
    }

    void Update()
    {
        // Aiming at a point one unit behind the object in camera space makes it face the camera
        // plane rather than the camera position; reverseFace aims it the other way.
        Vector3 targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
        Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);

        transform.LookAt(targetPos, targetOrientation);
    }
}
