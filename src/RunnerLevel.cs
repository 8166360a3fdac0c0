/*
 * Shifts the object along its local x axis by speed units every fixed physics step.
 */
using UnityEngine;

public class RunnerLevel : MonoBehaviour
{
    public float speed;

    void Start()
    {
    }

    void FixedUpdate()
    {
        transform.Translate(new Vector2(1f, 0f) * speed);
    }
}
