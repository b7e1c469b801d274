using UnityEngine;

/// <summary>
/// Spins wheel about its z axis at rotationSpeed degrees per second, independent of frame rate.
/// </summary>
public class alwaysRotate : MonoBehaviour
{
    public Transform wheel;
    public float rotationSpeed = 10f;

    // Update is called once per frame
    void Update()
    {
        wheel.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
    }
}
