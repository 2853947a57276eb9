using UnityEngine;

/// <summary>
/// SpeedUp and SpeedLow are static, so every instance shares them.
/// </summary>
public class RotationScript : MonoBehaviour { //na delekonterolu, pozivaju se  trigeri kada se igrac priblizi zemlji tada se fan usporava

    public float speed;
    public GameObject Helicopter;
    public static bool SpeedUp = false;
    public static bool SpeedLow = false;
    // Update is called once per frame
    void Update()
    {
        if (SpeedUp)
        {
            // Steps are per frame, not scaled by time. From 0, speed climbs in steps of 60 and
            // stops at 8040.
            if(speed < 8000)
            {
                speed += 60;
                Helicopter.GetComponent<AudioSource>().volume += Time.deltaTime / 10f;
            }
        }
        else if (SpeedLow)
        {
            if (speed > 0)
            {
                speed -= 100;
                Helicopter.GetComponent<AudioSource>().volume -= Time.deltaTime / 8f;
            }
            else
            {
                // Clamps the last overshoot below zero and silences the rotor.
                speed = 0;
                Helicopter.GetComponent<AudioSource>().volume = 0f;
            }
        }
        transform.Rotate(Vector3.up * Time.deltaTime * speed);
    }
}
