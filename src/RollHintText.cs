/*
 * Fades this object's Text out and then destroys the object, counting frames rather than elapsed
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class RollHintText : MonoBehaviour
{

    bool die = false;
    bool isDestroying = false;
    float darkenCountdown = 5f;
    float destroyCountdown = 2.5f;

    void Die()
    {
        die = true;
        isDestroying = true;
    }

    private void Update()
    {
        // 5 / 0.02 gives 250 frames before the fade starts.
        darkenCountdown -= 0.02f;
        if (darkenCountdown<0)
        {
            Die();
        }
        if (die)
        {
            var col = GetComponent<Text>().color;
            col.a -= 0.01f;
            GetComponent<Text>().color = col;
        }

        if (isDestroying)
        {
            // 2.5 / 0.02 gives 125 fade frames; at 0.01 per frame, an alpha of 1 reaches zero
            // before the object is destroyed.
            destroyCountdown -= 0.02f;
            if (destroyCountdown<0)
            {
                Destroy(gameObject);
            }
        }
    }
}
