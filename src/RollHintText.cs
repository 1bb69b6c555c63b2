using UnityEngine;
using UnityEngine.UI;

public class RollHintText : MonoBehaviour
{

    bool die = false;
    bool isDestory = false;
    float minutesDarken = 5f;
    float minutesDestory = 2.5f;

    void Die()
    {
        die = true;
        isDestory = true;
    }

    private void Update()
    {
        // Counts per frame, not per second: 5 / 0.02 gives 250 frames before fading.
        minutesDarken -= 0.02f;
        if (minutesDarken<0)
        {
            Die();
        }
        if (die)
        {
            var col = GetComponent<Text>().color;
            col.a -= 0.01f;
            GetComponent<Text>().color = col;
        }

        if (isDestory)
        {
            // 125 frames until removal; alpha starting at 1 reaches zero after 100.
            minutesDestory -= 0.02f;
            if (minutesDestory<0)
            {
                Destroy(gameObject);
            }
        }
    }
}
