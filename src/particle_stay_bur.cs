/*
 * Drills a hole ahead of the camera, then lowers the camera, using the timestamp ct. About two
 * seconds after ct, it raycasts onto layer 17 and clones the "lunka" object there. Half a second
 * after ct's pushed-forward value, it calls ShowHook and drops the camera by 3.8 units.
 */
using UnityEngine;

public class particle_stay_bur : MonoBehaviour
{
    public bool isDublicate;
    public bool isEmit;

    float ct;

	void Start ()
    {
	
	}
	
	void Update ()
    {
        if (Time.time-ct>2)
        {
            float plusdir = 2.82f;
            // Yaw plus 2 degrees, in radians. For example, a yaw of 88 gives 90 degrees, so the
            // point lands 2.82 units along +x.
            float ang = Mathf.PI * (GameObject.Find("Main Camera").transform.eulerAngles.y + 2) / 180;
            float x = Mathf.Sin(ang) * plusdir + GameObject.Find("Main Camera").transform.position.x;
            float z = Mathf.Cos(ang) * plusdir + GameObject.Find("Main Camera").transform.position.z;
            Ray r = new Ray(new Vector3(x, 100, z), Vector3.down);
            RaycastHit rh;

            int layer = 1 << 17;

            if (Physics.Raycast(r, out rh, 1000, layer))
            {
                Instantiate(GameObject.Find("lunka"), new Vector3(x, rh.point.y + 0.05f, z), Quaternion.identity);
            }
            // Moving ct 3 s ahead makes the next block wait until 3.5 s after this moment.
            ct = Time.time+3;
        }

        if (Time.time - ct > 0.5f)
        {
            GameObject.Find("Main Camera").GetComponent<MouseLook>().ShowHook();
            GameObject.Find("Main Camera").transform.position = new Vector3(GameObject.Find("Main Camera").transform.position.x, GameObject.Find("Main Camera").transform.position.y - 3.8f, GameObject.Find("Main Camera").transform.position.z);
            ct = Time.time + 3;
        }
    }
}
