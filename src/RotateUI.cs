/*
 * Spins the object about z at rotationSpeed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class RotateUI : MonoBehaviour {

    public enum dir { clockwise, anticlockwise };
    public dir rotationVector;
    public float rotationSpeed;

    void Update() {
        switch (rotationVector) {
            case dir.anticlockwise:
                transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
                break;
            case dir.clockwise:
                // Negating deltaTime flips the turn, since a positive z angle turns anticlockwise
                // as seen from the default camera.
                transform.Rotate(0, 0, rotationSpeed * -Time.deltaTime);
                break;
        }
    }
}
