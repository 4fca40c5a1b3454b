/*
 * Each frame, lowers the intensity of the attached Light by Speed per second and snaps it to zero
 * once it drops below 0.05, so a flash fades out and then stays off.
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
    private Light lightComp;

    public float Speed = 1;

    // Use this for initialization
    private void Start()
    {
        this.lightComp = GetComponent<Light>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (lightComp != null)
        {
            if (lightComp.intensity > 0)
            {
                lightComp.intensity -= (Speed * Time.deltaTime);
            }

            // Without this clamp, the fade would stop on a small leftover glow.
            if (lightComp.intensity < 0.05)
            {
                lightComp.intensity = 0;
            }
        }
    }
}
