/*
 * Animates the object according to its tag: a "Play" object pulses by stretching its x scale out
 * and back, then its y scale, on a 2 s cycle. A "Button" object wobbles around z in short
 * alternating turns and then rests upright. Update runs every frame and picks the routine; the
 * pulse keeps its phase in timer, and the wobble coroutines share timer1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleControl : MonoBehaviour
{
    public float scaleMin;
    public float scaleMax;

    /// <summary>
    /// Unused; scaleSpeed drives the pulse.
    /// </summary>
    private const float INCREMENT = -0.004f;

    private float increment;
    private float timer;
    private float timer1;
    /// <summary>
    /// Fraction of the current scale added or removed each frame; at 60 fps, 30 growth frames give
    /// 1.005^30 ≈ 1.16, so x reaches the 1.15 cap inside its 0.5 s window.
    /// </summary>
    private float scaleSpeed = 0.005f;

    void Start()
    {
    }

    void Update()
    {
        if(tag == "Play")
        {
            SingleDirSelfScale();
        }

        if(tag == "Button")
        {
            // A new coroutine starts on every frame; each one waits 3 s, then advances timer1 by
            // one frame's deltaTime and applies a single rotation step.
            StartCoroutine(Left_Right_Rotate());
        }
    }

    void SingleDirSelfScale()
    {
        timer += Time.deltaTime;

        // Phases are 0–0.5 s widen, 0.5–1 s narrow, 1–1.5 s heighten and 1.5–2 s shorten; past 2 s
        // the final else restarts the cycle.
        if (timer > 0 && timer <= 0.5f)
        {
            transform.localScale += new Vector3(transform.localScale.x * scaleSpeed, 0, 0);

            if (transform.localScale.x > 1.15f)
            {
                // The clamp also sets y and z to 1, so only one axis is stretched at a time.
                transform.localScale = new Vector3(1.15f, 1, 1);
            }
        }
        else if(timer > 0.5f && timer <= 1f)
        {
            transform.localScale -= new Vector3(transform.localScale.x * scaleSpeed, 0, 0);

            if (transform.localScale.x < 1)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else if(timer > 1f && timer <= 1.5f)
        {
            transform.localScale += new Vector3(0, transform.localScale.y * scaleSpeed, 0);

            if (transform.localScale.y > 1.15f)
            {
                transform.localScale = new Vector3(1, 1.15f, 1);
            }
        }
        else if(timer > 1.5f && timer <= 2f)
        {
            transform.localScale -= new Vector3(0, transform.localScale.y * scaleSpeed, 0);

            if (transform.localScale.y < 1)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            timer = 0;
        }
    }

    IEnumerator Left_Right_Rotate()
    {
        yield return new WaitForSeconds(3);

        timer1 += Time.deltaTime;

        if (timer1 == 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        if (timer1 > 0 && timer1 <= 0.1f)
        {
            transform.Rotate(0, 0, -300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 0.1f && timer1 <= 0.3f)
        {
            transform.Rotate(0, 0, 300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 0.3f && timer1 <= 0.5f)
        {
            transform.Rotate(0, 0, -300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 0.5f && timer1 <= 0.7f)
        {
            transform.Rotate(0, 0, 300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 0.7f && timer1 <= 0.9f)
        {
            transform.Rotate(0, 0, -300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 0.9 && timer1 <= 1.1f)
        {
            transform.Rotate(0, 0, 300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 1.1f && timer1 <= 1.2f)
        {
            transform.Rotate(0, 0, -300 * Time.deltaTime, Space.Self);
        }
        else if (timer1 > 1.2 && timer1 <= Random.Range(5, 20))
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
            yield return null;
        }
        else
        {
            timer1 = 0;
        }
    }
}
