/*
 * Moves this object in its local space at speed units per second: D and A along x, Q up and E down
 * along y, W and S along z.
 */
using UnityEngine;

public class WASD : MonoBehaviour
{
    public float speed = 5.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey(KeyCode.D))
        {
            // Scaling by Time.deltaTime makes speed per second; at 5 and 60 fps each step is about
            // 0.083.
            transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
        }    // right
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
        } // left
        if (Input.GetKey(KeyCode.E))
        {
            transform.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
        }
        if (Input.GetKey(KeyCode.Q))
        {
            transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(new Vector3(0, 0, -speed * Time.deltaTime));
        }
        if (Input.GetKey(KeyCode.W))
        {
            transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
        }


    }
}
