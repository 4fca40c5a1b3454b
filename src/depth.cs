/*
 * Estimates the water depth from how far a point is from the surrounding layer-16 surfaces.
 * WhatIsUnder tests a ring of rays, and the DetectDepth overloads widen that ring until the test
 * fails or the ring reaches max_radius. They then map the final radius onto 0..max_depth. The
 * parameterless overload measures at the player and writes the result to the "depth_txt" label.
 */
using UnityEngine;
using UnityEngine.UI;

public class depth : MonoBehaviour
{
    public float max_depth;
    public float curr_depth;
    public float max_radius = 70;

    public void DetectDepth()
    {
        float radius = 1;
        float x = GameObject.FindGameObjectWithTag("Player").transform.position.x;
        float z = GameObject.FindGameObjectWithTag("Player").transform.position.z;

        // The ring grows by 0.3 each pass. The loop ends once WhatIsUnder returns something other
        // than "ice", or once the ring reaches max_radius.
        while (WhatIsUnder(x, z, radius) == "ice" && radius < max_radius)
        {
            radius += 0.3f;
        }

        if (radius > max_radius)
            radius = max_radius;

        // Depth grows with the square of the radius. For example, radius 35, max_radius 70 and
        // max_depth 10 give 10 × 0.25 = 2.5, which is shown as "3 m.".
        curr_depth = Mathf.Lerp(0, max_depth, radius * radius / (max_radius * max_radius));
        if (Global.LANGUAGE == 2)
        {
            // With LANGUAGE 2, the value is shown in feet and rounded up, so 2.5 m becomes 8.2,
            // which is shown as "9 ft."; curr_depth stays in metres, as the fish depths are.
            GameObject.Find("depth_txt").GetComponent<Text>().text = Mathf.Ceil(curr_depth * 3.28f) + " ft.";
            curr_depth = Mathf.Ceil(curr_depth);
        }
        else
        {
            curr_depth = Mathf.Ceil(curr_depth);
            GameObject.Find("depth_txt").GetComponent<Text>().text = curr_depth + " m.";
        }
    }
    public float DetectDepth(float x,float z)
    {
        float radius = 1;
      

        while (WhatIsUnder(x, z, radius) == "ice" && radius < max_radius)
        {
            radius += 0.3f;
        }

        if (radius > max_radius)
            radius = max_radius;

        return Mathf.Lerp(0, max_depth, radius * radius / (max_radius * max_radius));

        
    }
    public string WhatIsUnder(float x,float z,float diam)
    {
        string t = string.Empty;
        float h = -1000;


        Ray r = new Ray(new Vector3(x, 300, z), Vector3.down);
        RaycastHit rh, a;
        int plane = 1 << 17;
        int water = 1 << 8;
        int condition = 1 << 16;
        int condition2 = 1 << 15;

        bool is_cavity = false;

        if (Physics.Raycast(r, out rh, 1000, plane))
            if (h < rh.point.y)
            {
                // Twelve rays at 30-degree steps sit on a circle of radius diam. Any layer-16 hit
                // above the layer-17 hit marks a cavity.
                for (int i = 0; i < 360; i += 30)
                {
                    Ray r2 = new Ray(new Vector3(x +Mathf.Sin(i* Mathf.PI / 180) * diam, 300, z + Mathf.Cos(i * Mathf.PI / 180) * diam), Vector3.down);

                    if (Physics.Raycast(r2, out a, 1000, condition))
                    {
                        if (a.point.y>rh.point.y)
                        is_cavity = true;
                    }
                }
                // "ice" requires a layer-17 hit with no higher layer-16 surface on the ring.
                // Otherwise the result is an empty string.
                if (!is_cavity)
                {
                    t = "ice";
                    h = rh.point.y;
                }
            }
        return t;
    }
}
