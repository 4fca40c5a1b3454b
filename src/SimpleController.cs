/*
 * Each frame, moves the transform along world z with the up and down arrows and along world x with
 * the left and right arrows, at Speed units per second; any axis with no key held does not move.
 */
using UnityEngine;

public class SimpleController : MonoBehaviour
{
    public float Speed = 3;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each arrow key is checked on its own, so holding two keys moves diagonally, and opposite
        // keys cancel out.
        if (Input.GetKey(KeyCode.UpArrow))
            transform.position += new Vector3(0, 0, 1) * this.Speed * Time.deltaTime;
        if (Input.GetKey(KeyCode.DownArrow))
            transform.position += new Vector3(0, 0, -1) * this.Speed * Time.deltaTime;
        if (Input.GetKey(KeyCode.LeftArrow))
            transform.position += new Vector3(-1, 0, 0) * this.Speed * Time.deltaTime;
        if (Input.GetKey(KeyCode.RightArrow))
            transform.position += new Vector3(1, 0, 0) * this.Speed * Time.deltaTime;
    }
}
