/*
 * Bobs the object up and down between minY and maxY, starting downward. It rises at 0.66 units/s
 * after touching minY and falls at 0.46 after touching maxY.
 */
using UnityEngine;

public class Translate : MonoBehaviour
{
    public float minY;
    public float maxY;

    private float speed = 0.46f;
    private int direction = -1;

    void Start()
    {
        
    }

    private void Update()
    {
        // Clamping first snaps any overshoot onto a bound, so the checks below reliably flip
        // direction.
        transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, minY, maxY), transform.position.z);

        if (transform.position.y <= minY)
        {
            direction *= -1;
            speed = 0.66f;
        }

        if (transform.position.y >= maxY)
        {
            direction *= -1;
            speed = 0.46f;
        }

        transform.Translate(Vector3.up * direction * speed * Time.deltaTime);
    }
}
