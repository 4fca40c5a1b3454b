/*
 * Runs a computer-controlled ice fisher and a one-shot message system. man_fishing advances a
 * timed cycle on each physics step: it picks a random spot, walks there, drills, sits, fishes one
 * or more times, shows each catch from the shared "fish"-tagged objects, then clears them and
 * searches again. The state field and the burim deadline carry that cycle from one step to the
 * next. GetHeight and HitUnder cast vertical rays against layers 8, 15, 16 and 17 to test spots
 * and to hold the character on a terrain object. Mans orders entries by fish mass, and MsgSys
 * reads Global values each frame to show flag-guarded messages and flashing damage overlays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityStandardAssets.Characters.ThirdPerson;

  public class multigame_shooter : MonoBehaviour
  {
     private bool debuggg;
  }

namespace UnityStandardAssets.Characters.ThirdPerson
{
/// <summary>
/// State machine run from FixedUpdate: 0 search and walk, 1 drill, 2 sit and show the box, 3 wait
/// with the rod, 4 pull up, 5 show the catch then repeat or finish, 6 stand and clear, 7 hold
/// still. Nothing advances until 4 s of game time have passed, or while detect_lunka_cnt is 4 or
/// more.
/// </summary>
public class man_fishing : MonoBehaviour
{
    private ThirdPersonCharacter m_Character;
    private Vector3 moveDirection;

    public int man_id;
    /// <summary>
    /// total_fishcnt and fishmass only grow, in ShowCaughtFish; fishmass adds each weight times
    /// 100, truncated, so a weight of 0.734 adds 73.
    /// </summary>
    public int total_fishcnt;
    public int fishmass;
    /// <summary>
    /// Clones of caught fish get this tag, and ClearFish destroys every object carrying it, so it
    /// must not equal "fish" or the template fish would be destroyed too.
    /// </summary>
    public string fish_tag;

    /// <summary>
    /// Only FISH's name is used: it selects "fish"-tagged objects by their parent's name, and
    /// ClearFish looks it up to get the rest pose.
    /// </summary>
    public GameObject FISH;
    public GameObject box;
    public GameObject bur;
    public GameObject rod;
    /// <summary>
    /// Kept inactive as a template; each finished drilling makes an active clone at its current
    /// pose and stores it in last_lunka.
    /// </summary>
    public GameObject lunka;
    public GameObject last_lunka;
    public GameObject snd_snow;
    public GameObject snd_ice;
    public GameObject snd_bur;
    public GameObject snd_light;
    public string manname = string.Empty;
    /// <summary>
    /// Rate for easing moveDirection; in FixedUpdate Time.deltaTime is the fixed step, so a 0.02 s
    /// step moves it 20% of the way each step.
    /// </summary>
    float Slip = 10f;
    private float Speed;
    private float fallvelocity;

    private string cur_anim = string.Empty;
    public int state = 0;
    private int timethink = 0;
    private Vector3 targetPosition;
    private Quaternion rotation;
    Quaternion prev_quat;
    public bool isLunkaDetect = false;
    /// <summary>
    /// Set by GetHeight and read by LunkaDetect right after; true only when the layer-17 hit was
    /// the highest surface.
    /// </summary>
    bool ice_hit = false;
    /// <summary>
    /// Last candidate point tried; targetPosition keeps it even if the candidate is rejected.
    /// </summary>
    float dx, dz;
    /// <summary>
    /// Time.time deadline for the current state; each state sets the next one when it moves on.
    /// </summary>
    float burim;
    /// <summary>
    /// Catches left in this session; it is a float, so a fractional start still yields whole
    /// catches (see case 5).
    /// </summary>
    float fish_cnt;
    public GameObject plane = null;
    /// <summary>
    /// HitUnder records the terrain object's position, the character's offset from it and its
    /// height, and uses them to put the character back when no layer-16 surface lies under it.
    /// </summary>
    public float pxx, pzz;
    public float dxx, dzz, myy;

    public int detect_lunka_cnt = 0;

    private Animator fm_animator;

    

    /// <summary>
    /// Caches the Animator and ThirdPersonCharacter that FixedUpdate uses on every step.
    /// </summary>
    private void Start()
    {
        fm_animator = GetComponent<Animator>();
        m_Character = GetComponent<ThirdPersonCharacter>();
        // "Snd_light" holds a Time.time, which starts again from 0 with each run of the game.
        PlayerPrefs.SetFloat("Snd_light", 0);
    }
    

    /// <summary>
    /// Picks a random point 12–140 units away on x and 15–140 on z, each on a random side, and
    /// accepts it only when four tests pass. No "noshoot" collider may be first on the straight
    /// line to it. Its highest surface must be layer 17. No layer-16 surface in a 3-unit ring may
    /// rise above that ice. At least one matching fish must suit its depth.
    /// </summary>
    bool LunkaDetect()
    {
        dx = transform.position.x + UnityEngine.Random.Range(12f, 140f);
        dz = transform.position.z + UnityEngine.Random.Range(15f, 140f);
        if (UnityEngine.Random.Range(0, 2) > 0) dx = transform.position.x - UnityEngine.Random.Range(12f, 140f);
        if (UnityEngine.Random.Range(0, 2) > 0) dz = transform.position.z - UnityEngine.Random.Range(15f, 140f);
        targetPosition=new Vector3(dx,transform.position.y,dz);
        Vector3 start = transform.position;

        RaycastHit hit,hit2;

        // Horizontal distance to the target, which has the same y; offsets of 30 and 40 give 50,
        // so the ray below stops at the target.
        float max_width = Mathf.Sqrt((targetPosition.x - transform.position.x) * (targetPosition.x - transform.position.x) + (targetPosition.z - transform.position.z) * (targetPosition.z - transform.position.z));
        // Only the first collider hit counts; a hit on any object not tagged "noshoot" lets the
        // check go on.
        if (Physics.Raycast(start, (targetPosition - start), out hit, max_width))
        {
            if (hit.collider.gameObject.tag == "noshoot") return false;
        }

        // GetHeight also sets ice_hit, so it must run before ice_hit is read.
        float ice_y = GetHeight(dx, dz);
        if (ice_hit)
        {
            bool canbeCaught = false;
                float cur_x = dx;
                float cur_y = dz;
                float R = 3f;
                int MASK = 1 << 16;
                // Twelve samples at 0, 30, …, 330 degrees; sine offsets x and cosine offsets z, so
                // 0 degrees lies 3 units toward +z. Each ray starts at y 300 and looks 1000 down.
                for (int i = 0; i < 360; i += 30)
                {
                    Ray myray = new Ray(new Vector3(cur_x + Mathf.Sin(i * (float)Math.PI / 180) * R, 300f, cur_y + Mathf.Cos(i * (float)Math.PI / 180) * R), Vector3.down);
                if (Physics.Raycast(myray, out hit2, 1000f, MASK))
                {
                    // Any layer-16 surface in the ring above the ice height rules the spot out.
                    if (hit2.point.y > ice_y)
                    {
                        canbeCaught = true;
                    }
                }
            }
            
            if (!canbeCaught)
            {
                List<GameObject> flist = new List<GameObject>();
                // A depth component must exist in the scene; a fish qualifies only if its minDepth
                // is under 90% of the depth here, so a depth of 5 needs minDepth below 4.5.
                float depth = FindObjectOfType<depth>().DetectDepth(dx,dz);
                foreach (GameObject fi in GameObject.FindGameObjectsWithTag("fish"))
                {
                    if (fi.transform.parent.name == FISH.name)
                        if (Array.IndexOf(fi.GetComponent<fish>().lake, Global.Lake) > -1)
                        {
                            if (fi.GetComponent<fish>().minDepth < (depth * 0.9f))
                                flist.Add(fi);
                        }
                }
                // The list is only counted here; ShowCaughtFish builds it again at the fisher's
                // own position.
                if (flist.Count > 0)
                {
                    return true;
                }
                return false;
            }

                return false;

        }
        return false;
    }


    /// <summary>
    /// HitUnder runs on every step, even before the 4 s gate opens.
    /// </summary>
    private void FixedUpdate()
    {
               
        HitUnder();
        if (Time.time > 4f && detect_lunka_cnt < 4)
        {
            switch (state)
            {
                case 0:
                    // Up to 50 tries per step while no spot is accepted; once one is, no new
                    // search happens until drilling ends or HitUnder clears isLunkaDetect.
                    for (int n = 50; !isLunkaDetect && n > 0; n--)
                        isLunkaDetect = LunkaDetect();
                    cur_anim = "walk";
                    Vector3 CurMotionVector = (targetPosition - transform.position).normalized;

                    moveDirection = Vector3.Lerp(moveDirection, CurMotionVector, Time.deltaTime * Slip);
                    // With a 0.02 s step this gives 0.6, the most the eased unit direction is
                    // scaled to per Move call.
                    Speed = 30f * Time.deltaTime;
                    m_Character.Move(moveDirection * Speed, false, false);

                    // CurMotionVector has unit length, so the eased direction gets this small
                    // mainly when the target direction turns sharply, as when the character passes
                    // the target and it reverses.
                    if (Mathf.Abs(moveDirection.x) < 0.1f && Mathf.Abs(moveDirection.z) < 0.1f)
                    {
                        state = 1;
                        // Drilling lasts 4.4 s.
                        burim = Time.time + 4.4f;
                    }

                    // Footstep sound: if the layer-17 hit lies above the layer-16 hit, the ice
                    // sound plays, otherwise the snow sound, and nothing changes unless both rays
                    // hit. Sounds play only while the "Snd" preference is 0.
                    Ray ray_snd = new Ray(new Vector3(transform.position.x, 300f, transform.position.z), Vector3.down);
                        RaycastHit rh;
                        int MASK0 = 1 << 17;
                        int MASK1 = 1 << 16;

                        

                    if (Physics.Raycast(ray_snd, out rh, 1000f, MASK0))
                    {
                        float my_y = rh.point.y;
                        if (Physics.Raycast(ray_snd, out rh, 1000f, MASK1))
                        {
                            if (my_y > rh.point.y)
                            {
                            if (PlayerPrefs.GetInt("Snd") == 0 && !snd_ice.GetComponent<AudioSource>().isPlaying)
                            {
                                snd_snow.GetComponent<AudioSource>().Stop();
                                snd_ice.GetComponent<AudioSource>().Play();
                            }
                            }
                            else
                            {
                            if (PlayerPrefs.GetInt("Snd") == 0 && !snd_snow.GetComponent<AudioSource>().isPlaying)
                            {
                                snd_ice.GetComponent<AudioSource>().Stop();
                                snd_snow.GetComponent<AudioSource>().Play();
                            }
                        }
                        }
                    }
                    // A "Player" object must exist; it is looked up on every step.
                    float dist_to_player = Vector3.Distance(transform.position, GameObject.Find("Player").transform.position);
                    // The "Snd_light" deadline is kept in PlayerPrefs rather than a field, so
                    // every fisher shares one cooldown; the integer Random.Range sets the next
                    // allowed time 10 to 24 whole seconds on.
                    if (dist_to_player < 15 && PlayerPrefs.GetFloat("Snd_light") < Time.time)
                    {
                        if (PlayerPrefs.GetInt("Snd") == 0 && !snd_light.GetComponent<AudioSource>().isPlaying)
                        {
                            snd_light.GetComponent<AudioSource>().Play();
                            PlayerPrefs.SetFloat("Snd_light", Time.time + UnityEngine.Random.Range(10, 25));
                        }
                    }
                    break;
                case 1:
                    bur.SetActive(true);
                    bur.GetComponent<Animator>().SetBool("isDrilling", true);

                    if (burim > Time.time)
                    {
                        fm_animator.SetBool("isDrilling", true);
                        if (PlayerPrefs.GetInt("Snd") == 0 && !snd_bur.GetComponent<AudioSource>().isPlaying)
                        {
                            snd_bur.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        // Sitting lasts 3.24 s. isLunkaDetect is cleared here so the next cycle
                        // searches afresh.
                        state = 2;
                        burim = Time.time + 3.24f;
                        bur.GetComponent<Animator>().SetBool("isDrilling", false);
                        bur.SetActive(false);
                        isLunkaDetect = false;
                        // The template is switched on just for the Instantiate call because the
                        // clone copies its active state, then hidden again.
                        lunka.SetActive(true);
                        last_lunka = Instantiate(lunka, lunka.transform.position, lunka.transform.rotation) as GameObject;
                        lunka.SetActive(false);
                    }
                    
                    break;
                case 2:
                    // The box appears in the last half second of sitting.
                    if (burim - Time.time < .5f && !box.activeSelf)
                        box.SetActive(true);
                    if (burim > Time.time)
                    {
                        fm_animator.SetBool("isDrilling", false);
                        fm_animator.SetBool("isSit", true);
                    }
                    else
                    {
                        burim = Time.time + UnityEngine.Random.Range(15f, 25f);
                        // Catch count for this session; with Global.diff at 1 it is a float from 1
                        // to 4.
                        fish_cnt = UnityEngine.Random.Range(Global.diff, Global.diff + 3f);
                        state = 3;
                    }
                    break;
                case 3:
                    if (!rod.activeSelf)
                        rod.SetActive(true);
                    if (burim > Time.time)
                    {
                        fm_animator.SetBool("isFishing", true);

                    }
                    else
                    {
                        // Pulling up lasts 4 s.
                        burim = Time.time + 4f;
                        state = 4;
                    }
                    break;
                case 4:
                    if (burim > Time.time)
                    {
                        fm_animator.SetBool("isFishingUp", true);
                        fm_animator.SetBool("isFishing", false);
                    }
                    else
                    {
                        // The catch is shown once, at the switch, and stays up for 2 s.
                        burim = Time.time + 2f;
                        ShowCaughtFish();
                        state = 5;
                    }
                    break;
                case 5:
                    if (burim > Time.time)
                    {
                        fm_animator.SetBool("isFishingUp", false);
                    }
                    else
                    {
                        // The count drops after each catch and is tested afterwards, so a start of
                        // 2.5 gives three catches (1.5, 0.5, then -0.5 stops), and any start of 1
                        // or less gives one.
                        fish_cnt--;
                        if (fish_cnt > 0)
                        {
                            // The next wait runs from 12 minus twice Global.diff up to 15 s; with
                            // diff 2 that is 8 to 15 s.
                            burim = Time.time + UnityEngine.Random.Range(12f - (Global.diff * 2), 15f);
                            state = 3;
                        }
                        else
                        {
                            burim = Time.time + 2f;
                            state = 6;
                        }
                    }
                    break;
                case 6:
                    if (burim > Time.time)
                    {
                        fm_animator.SetBool("isSit", false);
                        // ClearFish runs on every step of these 2 s, so clones are destroyed and
                        // the shown fish put back at once.
                        ClearFish();
                    }
                    else
                    {
                        state = 0;
                        rod.SetActive(false);
                        box.SetActive(false);
                    }
                    break;
                case 7:
                    // Clears moveDirection and calls no Move, so the character stays where it is.
                    moveDirection = Vector3.zero;
                    break;
            }
        }
       
    }
   /// <summary>
   /// Casts one ray from y 500 down 1000 and returns the highest hit among layers 17, 8, 16 and 15,
   /// or -1000 if none hits. A later layer wins only when strictly higher, so ice_hit stays true on
   /// a tie with layer 17. With ice at 2 and layer 16 at 2.5 it returns 2.5 with ice_hit false.
   /// </summary>
   public float GetHeight(float x,float z)
    {
        float down_y = -1000f;
        float up_y = -1000f;
        ice_hit = false;
        Ray ray2 = new Ray(new Vector3(x, 500f, z), Vector3.down);
        RaycastHit hit2;
        int MASK0 = 1 << 17;
        int MASK1 = 1 << 8;
        int MASK2 = 1 << 16;
        int MASK3 = 1 << 15;
        if (Physics.Raycast(ray2, out hit2, 1000f, MASK0))
        {
            if (down_y < hit2.point.y)
            {
                down_y = hit2.point.y;
                ice_hit = true;
            }
        }
        if (Physics.Raycast(ray2, out hit2, 1000f, MASK1))
        {
            if (down_y < hit2.point.y)
            {
                down_y = hit2.point.y;
                ice_hit = false;
            }
        }
        if (Physics.Raycast(ray2, out hit2, 1000f, MASK2))
        {
            if (down_y < hit2.point.y)
            {
                down_y = hit2.point.y;
                ice_hit = false;
            }
        }
        if (Physics.Raycast(ray2, out hit2, 1000f, MASK3))
        {
            if (down_y < hit2.point.y)
            {
                down_y = hit2.point.y;
                ice_hit = false;
            }
        }
        return down_y;
    }
     /// <summary>
     /// Chooses one fish type that suits the lake and the depth at the fisher's position, or type 0
     /// when none does. Every fish of that type under FISH is hung up as caught and given a random
     /// size and weight, which add to the totals. A fish lying more than 1 unit away also leaves a
     /// loose physics clone tagged fish_tag behind.
     /// </summary>
     void ShowCaughtFish()
    {
        float shiftz = 0.3f;
        float x, y, z;
        // Scales the yaw in degrees by 0.0175, close to π/180, because Mathf.Sin takes radians.
        float z_ugol = 0.0175f * transform.eulerAngles.y;
        List<GameObject> flist = new List<GameObject>();
        float depth = FindObjectOfType<depth>().DetectDepth(transform.position.x, transform.position.z);
        foreach (GameObject fi in GameObject.FindGameObjectsWithTag("fish"))
        {
            if (fi.transform.parent.name == FISH.name)
            {
                if (Array.IndexOf(fi.GetComponent<fish>().lake, Global.Lake) > -1)
                {
                    if (fi.GetComponent<fish>().minDepth < (depth * 0.9f))
                        flist.Add(fi);
                }
            }
        }
        // The integer Random.Range excludes its upper bound; on an empty list it returns 0, which
        // fails the test below and gives type 0.
        int cur_index = UnityEngine.Random.Range(0, flist.Count);
        int fish_type;
        if (cur_index < flist.Count)
            fish_type = flist[cur_index].GetComponent<fish>().FishType;
        else fish_type = 0;
        // This pass filters by parent and type only, not by lake or depth, and handles every
        // match.
        foreach (GameObject fi in GameObject.FindGameObjectsWithTag("fish"))
        {
            if (fi.transform.parent.name == FISH.name)
            if (fi.GetComponent<fish>().FishType == fish_type)
            {
                fi.GetComponent<fish>().g.SetActive(true);
                fi.GetComponent<fish>().leska.SetActive(true);
                // Gravity off and all constraints frozen keep the shown fish hanging in place.
                fi.GetComponentInChildren<Rigidbody>().useGravity = false;
                fi.GetComponentInChildren<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                fi.GetComponent<enable_mass>().enabled = false;
                fi.GetComponent<fish>().g.transform.localEulerAngles = fi.GetComponent<fish>().gRotation;
                fi.GetComponent<fish>().g.transform.position = fi.transform.position;
                int FishCNT = 0;
                // Counts earlier clones of this type; each new clone shifts along z by 0.3 times
                // that count times the yaw sine, so two earlier clones at yaw 90 degrees shift it
                // by -0.6.
                foreach (GameObject f in GameObject.FindGameObjectsWithTag(fish_tag))
                {
                    if (f.GetComponent<fish>().FishType == fish_type)
                        FishCNT++;
                }
                x = Convert.ToSingle(fi.transform.position.x - transform.position.x);
                z = Convert.ToSingle(fi.transform.position.z - transform.position.z);
                // Sum of absolute x and z offsets; a fish at (0.6, 0.6) from the fisher gives 1.2
                // and gets a clone.
                if (Mathf.Abs(x)+Mathf.Abs(z)>1f)
                {
                    x = fi.transform.position.x;
                    y = fi.transform.position.y;
                    z = fi.transform.position.z - shiftz * FishCNT*Mathf.Sin(z_ugol);
                    rotation.eulerAngles = new Vector3(fi.transform.eulerAngles.x, fi.transform.eulerAngles.y,fi.transform.eulerAngles.z);
                    GameObject fhh=Instantiate(fi, new Vector3(x, y, z), rotation) as GameObject;
                    // The fish_tag tag lets ClearFish remove the clone; its line is hidden and
                    // physics is released so it falls.
                    fhh.tag = fish_tag;
                    fhh.GetComponent<fish>().leska.SetActive(false);
                    fhh.GetComponentInChildren<Rigidbody>().useGravity = true;
                    fhh.GetComponentInChildren<Rigidbody>().constraints = RigidbodyConstraints.None;
                    // The first clone of a type has its g object hidden.
                    if (FishCNT==0)
                        fhh.GetComponent<fish>().g.SetActive(false);
                }
                
                float minus = UnityEngine.Random.Range(0.2f, 1f);
                // Squaring the 0.2–1 sample gives 0.04–1 and favours small fish; 0.5 becomes 0.25,
                // a quarter of the way from minimum to maximum for both size and weight.
                minus = (minus * minus) / 1;
                float size1 = Mathf.Lerp(fi.GetComponent<fish>().minScale, fi.GetComponent<fish>().maxScale, minus);
                fi.GetComponent<fish>().g.transform.localScale = new Vector3(size1, size1, size1);
                float weight1 = Mathf.Lerp(fi.GetComponent<fish>().minWeight, fi.GetComponent<fish>().maxWeight, minus);
                fishmass += (int)(weight1 * 100);
                total_fishcnt++;
                // Plays every clip on the fish's Animation; with the default play mode each Play
                // stops clips in the same layer.
                foreach (AnimationState state in fi.GetComponent<Animation>())
                {
                    fi.GetComponent<Animation>().Play(state.name);
                }
            }
        }
        

    }
     /// <summary>
     /// True when any "fish"-tagged object under FISH has a playing Animation; every such object
     /// needs an Animation component.
     /// </summary>
     bool isAnimPlaying()
    {
        foreach (GameObject fi in GameObject.FindGameObjectsWithTag("fish"))
        {
            if (fi.GetComponent<Animation>().isPlaying)
                if (fi.transform.parent.name == FISH.name)
                    return true;
        }
        return false;
    }
    public void ClearFish()
    {
                 
       
        // enable_mass is disabled before Destroy because Destroy only takes effect at the end of
        // the frame.
        GameObject[] fish_arr = GameObject.FindGameObjectsWithTag(fish_tag);
        for (int fi = 0; fi < fish_arr.Length; fi++)
        {
            fish_arr[fi].GetComponent<enable_mass>().enabled = false;
            Destroy(fish_arr[fi]);
        }

        // Puts each shown fish back at the FISH object's position with a fixed rotation offset and
        // hides its g object.
        fish_arr = GameObject.FindGameObjectsWithTag("fish");
        for (int fi = 0; fi < fish_arr.Length; fi++)
        {
            if (fish_arr[fi].transform.parent.name == FISH.name)
            {
                fish_arr[fi].transform.position = GameObject.Find(FISH.name).transform.position;
                fish_arr[fi].transform.eulerAngles = GameObject.Find(FISH.name).transform.eulerAngles + new Vector3(277.23f, 28.53f, 236.34f);
                fish_arr[fi].GetComponent<enable_mass>().enabled = false;
                fish_arr[fi].GetComponent<fish>().g.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Casts down from y 500 on layer 16. On a "Terrain" hit it records that object and the offset;
    /// with no layer-16 hit at all it rebuilds the position from the recorded offset, and in state
    /// 0 it forces a new search. A layer-16 hit not tagged "Terrain" changes nothing. With the
    /// terrain at x 100 and the character at 103, dxx is 3; if the terrain moves to 110, the
    /// character is put at 113.
    /// </summary>
    public void HitUnder()
    {
        Ray ray = new Ray(new Vector3(transform.position.x, 500f, transform.position.z), Vector3.down);
        RaycastHit hit;
        int MASK0 = 1 << 17;
        int MASK1 = 1 << 8;
        int MASK2 = 1 << 16;
        int MASK3 = 1 << 15;
        if (Physics.Raycast(ray, out hit, 1000f, MASK2))
        {
            if (hit.collider.tag == "Terrain")
            {
            plane = hit.collider.gameObject;
            pxx = plane.transform.position.x;
            pzz = plane.transform.position.z;
            dxx = transform.position.x - pxx;
            dzz = transform.position.z - pzz;
            myy = transform.position.y;
            }
        }
        else
        {
                if (plane != null)
                {
                    transform.position = new Vector3(plane.transform.position.x + dxx, myy, plane.transform.position.z + dzz);
                    if (state == 0) isLunkaDetect = false;
                }
        }
    }
}
}

/// <summary>
/// Sorts by fishmass ascending, and null sorts before any entry; 500 against 320 returns 180, so
/// the 500 entry comes later.
/// </summary>
public class Mans : IComparable<Mans>
{
    public string name;
    public int fishcnt;
    public int fishmass;
    
    
    public Mans(string newName, int newfishcnt, int newfishmass)
    {
        name = newName;
        fishcnt = newfishcnt;
        fishmass = newfishmass;
    }

    public int CompareTo(Mans other)
    {
        if (other == null)
            return 1;
        return fishmass - other.fishmass;
        
    }

}

public class MsgSys : MonoBehaviour
{
    public float dtime_show;
    public float dtime_dist;
    /// <summary>
    /// Index is the message number; true means it is shown or held back, and a false flag lets
    /// Update show it once when its condition holds.
    /// </summary>
    public bool[] isMsgShow;
    /// <summary>
    /// Time.time at which each shown message expires, used by Update to close the window.
    /// </summary>
    public float[] MsgTm;
    private bool isDeathAct=false;
    /// <summary>
    /// dtm1 ends the damage-flash period, and dtm2 is the next on/off toggle time inside it.
    /// </summary>
    public float dtm1;
    public float dtm2;
    public float mtm0 = 5f;
    /// <summary>
    /// While nonzero and under 30 s old, messages 0 to 8 are held back.
    /// </summary>
    public float attack_time;

    private UI_shooter ui;
    private lng l;
    private ScoreManager score;
    
    public void Start()
    {
        ui = FindObjectOfType<UI_shooter>();
        l = FindObjectOfType<lng>();
        score = FindObjectOfType<ScoreManager>();
        isMsgShow = new bool[20];
        MsgTm = new float[20];
        
         // Messages 10 to 18 start held, so only 0 to 9 and 19 are open at first; the rest fire
         // only after their flag is cleared.
         isMsgShow[10] = true;
            isMsgShow[11] = true;
            isMsgShow[12] = true;
            isMsgShow[13] = true;
            isMsgShow[14] = true;
            isMsgShow[15] = true;
        isMsgShow[16] = true;
        isMsgShow[17] = true;
        isMsgShow[18] = true;
        
        dtm1 = 0f;
        dtm2 = 0f;
    }

    void Update()
    {
        
        // Closes wnd0 during the 1.5 s after a shown message's expiry; with MsgTm at 10 it closes
        // at 10.8 but not at 11.6.
        for (int i = 0; i < isMsgShow.Length; i++)
        {
            if (isMsgShow[i])
                if (MsgTm[i] < Time.time && MsgTm[i] > Time.time - 1.5f && ui.wnd0.activeSelf && MsgTm[i] > 0 && Global.isPlaying) ui.WndClose();
            
        }
        // Message 16 fires as soon as its flag is false, even when Global.isPlaying is false; the
        // player's x is truncated, so 123.9 shows as 123.
        if (!isMsgShow[16])
        {
            ui.WndClose();
            int milk = (int)GameObject.FindGameObjectWithTag("Player").transform.position.x;
            ui.ShowCongMsg(l.L.w[Global.LANGUAGE, 10, 20] + milk +  l.L.w[Global.LANGUAGE, 10, 21] + Global.GTIME_DAY + " " + l.L.w[Global.LANGUAGE, 10, 26] + " " + Global.GTIME_HOUR + " " + l.L.w[Global.LANGUAGE, 10, 27] + "." + l.L.w[Global.LANGUAGE, 10, 22]);
            isMsgShow[16] = true;
            MsgTm[16] = Time.time + mtm0;
        }
        
            if (Global.isPlaying)
            {
                for (int i = 0; i < isMsgShow.Length; i++)
                {
                    if (i > 8 || attack_time == 0 || attack_time < Time.time - 30)
                        if (!isMsgShow[i])
                        {
                            // Global.NeedHelp set to 1 opens every message; otherwise only 6, 13
                            // and 16 pass, and 16 has already been handled above.
                            if (Global.NeedHelp == 1 || i == 6 || i == 13 || i == 16)
                            {
                                switch (i)
                                {
                                    case 0:
                                        if (Global.COLD < 75f)
                                        {
                                        }
                                        break;
                                    case 1:
                                        // COLD thresholds: message 1 fires below 45 and message 2
                                        // below 25, each only once.
                                        if (Global.COLD < 45f)
                                        {
                                            ui.ShowMsg(l.L.w[Global.LANGUAGE, 10, 1]);
                                            isMsgShow[i] = true;
                                            MsgTm[i] = Time.time + mtm0;
                                        }
                                        break;
                                    case 2:
                                        if (Global.COLD < 25f)
                                        {
                                            ui.ShowMsg(l.L.w[Global.LANGUAGE, 10, 2]);
                                            isMsgShow[i] = true;
                                            MsgTm[i] = Time.time + mtm0;
                                        }
                                        break;
                                    case 3:
                                        if (Global.HUNGRY < 95f)
                                        {
                                        }
                                        break;
                                    case 4:
                                        if (Global.HUNGRY < 50f)
                                        {
                                        }
                                        break;
                                    case 5:
                                        if (Global.HUNGRY < 20f)
                                        {
                                        }
                                        break;
                                    case 6:
                                        // Health messages 6 to 8 (below 60, 30 and 10) start the
                                        // damage flash for mtm0 / 2, 2.5 s by default.
                                        if (Global.HEALTH < 60f)
                                        {
                                            ShowDamage();
                                            isMsgShow[i] = true;
                                            dtm1 = Time.time + mtm0 / 2f;
                                        }
                                        break;
                                    case 7:
                                        if (Global.HEALTH < 30f)
                                        {
                                            ShowDamage();
                                            isMsgShow[i] = true;
                                            dtm1 = Time.time + mtm0 / 2f;
                                        }
                                        break;
                                    case 8:
                                        if (Global.HEALTH < 10f)
                                        {
                                            ShowDamage();
                                            isMsgShow[i] = true;
                                            dtm1 = Time.time + mtm0 / 2f;
                                        }
                                        break;
                            case 9:
                                ui.ShowMsg(l.L.w[Global.LANGUAGE, 10, 6]);
                                isMsgShow[i] = true;
                                MsgTm[i] = Time.time + 8f;
                                break;
                            case 10:
                                ui.ShowMsg(l.L.w[Global.LANGUAGE, 10, 17]);
                                isMsgShow[i] = true;
                                MsgTm[i] = Time.time + mtm0;
                                break;
                            case 11:
                                ui.ShowMsg(l.L.w[Global.LANGUAGE, 10, 7]);
                                isMsgShow[i] = true;
                                MsgTm[i] = Time.time + mtm0;
                                break;
                            case 12:
                                
                                // Waits until wnd1 is closed and message 11 has expired, and shows
                                // the last distance truncated to whole units.
                                if (!ui.wnd1.activeSelf && MsgTm[11] < Time.time)
                                {
                                    ui.ShowMsg(l.L.w[Global.LANGUAGE, 10, 10] + " " + (int)score.lastestDistance + " " + l.L.w[Global.LANGUAGE, 10, 11]);
                                    isMsgShow[i] = true;
                                    MsgTm[i] = Time.time + mtm0;
                                }
                                
                                break;
                            case 13:
                                ui.WndClose();
                                // The yes/no window stays for 2 × mtm0, 10 s by default.
                                ui.ShowMsgYesNo(l.L.w[Global.LANGUAGE,10,15]+" "+10+ " "+l.L.w[Global.LANGUAGE, 10, 16]);
                                isMsgShow[i] = true;
                                MsgTm[i] = Time.time + 2f * mtm0;
                                break;
                            case 14:
                                break;
                            case 15:
                                break;
                            case 17:
                                break;
                            case 18:
                                break;
                        }
                            } 
                        }
                }
                // During the flash period the overlay toggles every 0.3 s: ShowDamage at 0,
                // HideDamage at 0.3, ShowDamage at 0.6 and so on; after it ends, a visible overlay
                // is hidden.
                if (dtm1 > Time.time)
            {
                if (dtm2 < Time.time && isDeathAct)
                {
                    HideDamage();
                    dtm2 = Time.time + 0.3f;
                }
                else if (dtm2 < Time.time && !isDeathAct)
                {
                    ShowDamage();
                }
            }
            else
            {
                if (isDeathAct) HideDamage();
            }
            }
        

       
    }
   /// <summary>
   /// Turns on one random overlay from Death1 to Death6 by health: above 50 it uses 1 or 2, from 10
   /// to 50 it uses 2 to 4, and below 10 it uses 4 to 6. GameObject.Find only finds active objects,
   /// so these must be active.
   /// </summary>
   public  void ShowDamage()
    {
        if (Global.HEALTH>50f)
        {
            GameObject.Find("Death" + UnityEngine.Random.Range(1, 3)).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        else if (Global.HEALTH <= 50f && Global.HEALTH >= 10f)
        {
            GameObject.Find("Death" + UnityEngine.Random.Range(2, 5)).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        else if (Global.HEALTH<10f)
        {
            GameObject.Find("Death" + UnityEngine.Random.Range(4, 7)).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        isDeathAct = true;
        dtm2 = Time.time + 0.3f;
    }
    /// <summary>
    /// Acts only when at least one overlay is on: it turns off all six and clears isDeathAct, which
    /// lets Update show the overlay again on its next toggle.
    /// </summary>
    public void HideDamage()
    {
        if (GameObject.Find("Death1").GetComponent<UnityEngine.UI.Image>().enabled ||
            GameObject.Find("Death2").GetComponent<UnityEngine.UI.Image>().enabled ||
            GameObject.Find("Death3").GetComponent<UnityEngine.UI.Image>().enabled ||
            GameObject.Find("Death4").GetComponent<UnityEngine.UI.Image>().enabled ||
            GameObject.Find("Death5").GetComponent<UnityEngine.UI.Image>().enabled ||
            GameObject.Find("Death6").GetComponent<UnityEngine.UI.Image>().enabled)
        {
            GameObject.Find("Death1").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GameObject.Find("Death2").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GameObject.Find("Death3").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GameObject.Find("Death4").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GameObject.Find("Death5").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GameObject.Find("Death6").GetComponent<UnityEngine.UI.Image>().enabled = false;
            isDeathAct = false;
        } 
    }
}
