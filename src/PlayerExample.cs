/*
 * Each frame, moves along local right and forward in the joystick's direction at a fixed moveSpeed
 * per second.
 */
using UnityEngine;

public class PlayerExample : MonoBehaviour
{
    public float moveSpeed;
    public Joystick joystick;

    void Update()
    {
        Vector3 dir = (transform.right * joystick.Horizontal + transform.forward * joystick.Vertical).normalized;
        transform.Translate(dir * moveSpeed * Time.deltaTime);
    }
}
