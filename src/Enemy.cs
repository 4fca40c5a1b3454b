/*
 * Drives one animal every frame through a numbered state machine. A think timer counted in frames
 * picks a random wander point and a wander or idle state. When the animal is hostile and the
 * player is not home, raycasts toward the player switch it to chase (5) or attack (3), and a
 * second check on every frame moves it between attack, chase and idle using the same two ray
 * ranges. The chosen state plays clips on the child Animation component and moves the
 * CharacterController, and attacking lowers the shared Global COLD, HUNGRY and HEALTH values on a
 * cooldown. Last, the transform is snapped onto the highest ground that GetHeight finds, even
 * after hp reaches zero.
 */
using UnityEngine;

/// <summary>
/// Unity adds these components with the script; Update reads DamageManager.hp and moves through the
/// CharacterController.
/// </summary>
[RequireComponent(typeof(DamageManager))]
[RequireComponent(typeof(CharacterController))]
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// The base walk speed; in chase it is multiplied by runSpeed.
    /// </summary>
    public float Speed = 3;
    public float runSpeed = 3;
    public Transform Myself;

    public AudioClip[] footstepSound;

    /// <summary>
    /// The Time.time after which the next attack may deal damage, so hits land at most once every 3
    /// seconds.
    /// </summary>
    private float dam_time;


    /// <summary>
    /// The sight range in world units for the chase raycast.
    /// </summary>
    private float distance = 150;
    /// <summary>
    /// The attack range: a clear ray to the player within 4 units sets or keeps state 3.
    /// </summary>
    private float distance2 = 4;
    /// <summary>
    /// The amount taken from both Global.COLD and Global.HUNGRY on each hit.
    /// </summary>
    private float dam = 20;
    /// <summary>
    /// The yaw limit in degrees for the sight check in the think step.
    /// </summary>
    private float alfa = 30;
    private float fallvelocity;
    private Vector3 moveDirection;

    public float GravityMult = 1;
    public float Slip = 10;


    /// <summary>
    /// The wander goal; its y is reset to the animal's own height each frame so turning stays
    /// level.
    /// </summary>
    public Vector3 targetPosition;

    /// <summary>
    /// Counts down by one per frame, not per second, so the think interval depends on frame rate.
    /// </summary>
    public int timethink;

    /// <summary>
    /// 0 wander, 1 idle, 2 walk at player, 3 attack, 4 stand, 5 chase.
    /// </summary>
    public int state = 0;
    private CharacterController characterController;

    public string WalkPose;
    public string RunPose;
    public string[] IdlePose;
    public string[] DeathPose;
    public string[] AttackPose;


    public bool isEnemy;

    public string EnemyType;

    private Player pl;

    /// <summary>
    /// Holds the last animation group ("run", "walk", "idle", "attack"), so a state can tell
    /// whether it was just entered and start its clip only once.
    /// </summary>
    private string cur_anim = string.Empty;

    private Quaternion prev_quat;
    private Vector3 prev_pos;
    private int prev_status;

    private float chtime;

    /// <summary>
    /// Caches the controller and the single Player and MouseLook instances that the hostility
    /// checks read.
    /// </summary>
    private void Awake()
    {
        this.characterController = this.GetComponent<CharacterController>();
        pl = FindObjectOfType<Player>();
        mlook = FindObjectOfType<MouseLook>();
        lvl = FindObjectOfType<levels>();
    }

    /// <summary>
    /// The Time.time when the current idle, attack or chase clip may next change; set one second
    /// ahead each time.
    /// </summary>
    private float anim_time;

    /// <summary>
    /// The index of the idle or attack clip playing now, read by the idle transition rules.
    /// </summary>
    private int an_n;

    private MouseLook mlook;

    private levels lvl;

    private void Update()
    {
        // A dead animal skips all thinking and moving, but the ground snap below still runs.
        if (GetComponent<DamageManager>().hp > 0)
        {
            if (timethink <= 0)
            {
                // Picks a wander point within ±200 on x and z; the new interval is 100 to 499
                // frames, and the state is 0 or 1 because the integer Range excludes its upper
                // bound.
                targetPosition = new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
                this.timethink = Random.Range(100, 500);
                this.state = Random.Range(0, 2);

                // A hurt animal never idles: state is forced to 0 with the run clip, so it flees
                // to the new point, and it regains 1 hp per think step until hp reaches hp0.
                if (GetComponent<DamageManager>().hp < GetComponent<DamageManager>().hp0)
                {
                    if (state == 1)
                    {
                        state = 0;
                        cur_anim = "run";
                    }
                    if (state == 0)
                    {
                        cur_anim = "run";
                    }

                    GetComponent<DamageManager>().hp++;
                }

                // Sight checks happen only on think frames, only while the player walks
                // (MouseLook.isWalking) and the game is playing.
                if (isEnemy == true && pl.isHome == false)
                {
                    if (mlook.isWalking == true && Global.isPlaying == true)
                    {
                        if (isEnemy == true)
                        {
                            // LookAt is used only to read the yaw toward the player into b; the
                            // old angles are restored at once, so the animal does not turn here.
                            Vector3 a = transform.eulerAngles;
                            transform.LookAt(GameObject.Find("Player").transform.position);
                            Vector3 b = transform.eulerAngles;
                            transform.eulerAngles = a;

                            // Compares the current yaw with the yaw toward the player against
                            // alfa, either side and across 0; for example a yaw of 100 and a
                            // target yaw of 80 gives 20, which is under 30.
                            if (Mathf.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, b.y)) < alfa)
                            {
                                Vector3 o = transform.position;
                                Vector3 v = GameObject.Find("Player").transform.position;

                                RaycastHit hit;


                                // The ray must hit the Player-tagged collider first, so anything
                                // in between blocks sight; the per-type Global flag must also
                                // equal 1.
                                if (Physics.Raycast(o, (v - o), out hit, distance))
                                {
                                    if (hit.collider.gameObject.tag == "Player")
                                    {

                                        switch (EnemyType)
                                        {
                                            case "bear":
                                                if (Global.isBearEnemy == 1)
                                                {
                                                    this.state = 5;
                                                }
                                                break;
                                            case "wolf":
                                                if (Global.isWolfEnemy == 1)
                                                {
                                                    this.state = 5;
                                                }
                                                break;
                                            case "boar":
                                                if (Global.isBoarEnemy == 1)
                                                {
                                                    this.state = 5;
                                                }
                                                break;
                                        }
                                    }
                                }
                                // Runs after the chase check, so a player within 4 units ends as
                                // attack (3) rather than chase (5).
                                if (Physics.Raycast(o, (v - o), out hit, distance2))
                                {
                                    if (hit.collider.gameObject.tag == "Player")
                                    {
                                        switch (EnemyType)
                                        {
                                            case "bear":
                                                if (Global.isBearEnemy == 1)
                                                {
                                                    this.state = 3;
                                                }
                                                break;
                                            case "wolf":
                                                if (Global.isWolfEnemy == 1)
                                                {
                                                    this.state = 3;
                                                }
                                                break;
                                            case "boar":
                                                if (Global.isBoarEnemy == 1)
                                                {
                                                    this.state = 3;
                                                }
                                                break;
                                        }

                                    }
                                }
                            }


                        }

                    }
                }
            }
            else
            {
                // Ticks only on frames that do not think.
                timethink--;
            }

            // Runs every frame: a chasing animal that gets within 4 units starts attacking, and an
            // attacking animal falls back to chase within 150 units or to idle once the player is
            // out of clear sight.
            if (isEnemy == true && pl.isHome == false)
            {
                Vector3 o = transform.position;
                Vector3 v = GameObject.Find("Player").transform.position;

                RaycastHit hit;

                if (this.state == 5 && Physics.Raycast(o, (v - o), out hit, distance2))
                {
                    if (hit.collider.gameObject.tag == "Player")
                    {
                        this.state = 3;
                    }
                }

                if (this.state == 3)
                {
                    if (Physics.Raycast(o, (v - o), out hit, distance2) && hit.collider.gameObject.tag == "Player")
                    {
                        this.state = 3;
                    }
                    else
                    {
                        if (Physics.Raycast(o, (v - o), out hit, distance) && hit.collider.gameObject.tag == "Player")
                        {
                            this.state = 5;
                        }
                        else
                        {
                            this.state = 1;
                        }

                    }
                }
            }

            // The rotation is stored before the Lerp below, so idle can tell whether the animal
            // turned this frame.
            prev_pos = transform.position;
            prev_quat = transform.rotation;

            prev_status = this.state;

            targetPosition.y = transform.position.y;


            // Turns toward the wander point at a rate of twice deltaTime per frame; states 2, 3
            // and 5 then override this with LookAt.
            Quaternion targetr = Quaternion.LookRotation((targetPosition - transform.position).normalized);

            transform.rotation = Quaternion.Lerp(transform.rotation, targetr, Time.deltaTime * 2.0f);

            switch (this.state)
            {

                // Wander: uses the run clip if a hurt think step set cur_anim to "run", otherwise
                // the walk clip.
                case 0:

                    if (cur_anim == "run")
                    {
                        GetComponentInChildren<Animation>().Play(this.RunPose);
                    }
                    else
                    {
                        GetComponentInChildren<Animation>().Play(this.WalkPose);
                        cur_anim = "walk";
                    }

                    Vector3 direction = (targetPosition - transform.position).normalized;
                    // Slip sets how fast the heading blends toward the goal; at 60 frames per
                    // second and Slip 10 about 17% of the gap closes each frame.
                    moveDirection = Vector3.Lerp(moveDirection, direction, Time.deltaTime * this.Slip);

                    GetComponent<CharacterController>().Move(moveDirection * this.Speed * Time.deltaTime);
                    break;
                case 1:



                    // While the Lerp is still turning the animal, idle plays the walk clip instead
                    // of an idle pose.
                    if (prev_quat != transform.rotation)
                    {
                        GetComponentInChildren<Animation>().Play(this.WalkPose);
                    }
                    else
                    {
                        if (cur_anim != "idle")
                        {
                            an_n = Random.Range(0, this.IdlePose.Length);

                            // On entering idle with seven poses, indices 2 to 5 are reached
                            // through IdlePose[5] with the chosen clip queued after it; 0, 1 and
                            // 6, and any pose of a shorter list, cross-fade directly.
                            if (an_n > 1 && an_n != 6 && IdlePose.Length == 7)
                            {
                                GetComponentInChildren<Animation>().CrossFade(this.IdlePose[5], 0.3f);
                                GetComponentInChildren<Animation>().CrossFadeQueued(this.IdlePose[an_n]);
                            }
                            else
                            {
                                GetComponentInChildren<Animation>().CrossFade(this.IdlePose[an_n], 0.3f);
                            }
                        }
                        else
                        {
                            // About once a second a new random idle index n is drawn.
                            if (anim_time < Time.time)
                            {
                                int n = Random.Range(0, this.IdlePose.Length - 0);
                                bool chosen = false;

                                // With seven poses, 5 and 6 act as bridges: moving from 2–5 to 0
                                // or 1 plays 6 first, and moving from 0 or 1 to 2, 3, 4 or 6 plays
                                // 5 first. For example an_n 3 and n 0 plays 6; a later draw of 0
                                // then plays 0 directly, because an_n 6 is not in 2–5.
                                if (IdlePose.Length == 7)
                                {
                                    if (n == 0 || n == 1)
                                    {
                                        if (an_n > 1 && an_n != 6)
                                        {
                                            GetComponentInChildren<Animation>().CrossFade(this.IdlePose[6], 0.3f);
                                            an_n = 6;
                                            chosen = true;
                                        }
                                    }
                                }

                                if (!chosen && IdlePose.Length == 7)
                                {
                                    if (n > 1 && n != 5)
                                    {

                                        if (an_n == 1 || an_n == 0)
                                        {
                                            GetComponentInChildren<Animation>().CrossFade(this.IdlePose[5], 0.3f);
                                            an_n = 5;
                                            chosen = true;
                                        }
                                    }
                                }

                                if (!chosen)
                                {
                                    GetComponentInChildren<Animation>().CrossFade(this.IdlePose[n], 0.3f);
                                    an_n = n;
                                }

                                anim_time = Time.time + 1.0f;
                            }

                        }
                    }

                    cur_anim = "idle";
                    break;
                // Walks straight at the player at walk speed while facing them.
                case 2:
                    GetComponentInChildren<Animation>().CrossFade(this.WalkPose, 0.3f);
                    cur_anim = "walk";
                    transform.LookAt(GameObject.Find("Player").transform.position);
                    Vector3 direction_stealth = (GameObject.Find("Player").transform.position - transform.position).normalized;
                    moveDirection = Vector3.Lerp(moveDirection, direction_stealth, Time.deltaTime * this.Slip);

                    GetComponent<CharacterController>().Move(moveDirection * this.Speed * Time.deltaTime);
                    break;
                // Faces the player, picks a random attack clip on entry, then cross-fades to a new
                // random one about once a second.
                case 3:
                    transform.LookAt(GameObject.Find("Player").transform.position);


                    if (cur_anim != "attack")
                    {
                        an_n = Random.Range(0, this.AttackPose.Length);

                        GetComponentInChildren<Animation>().Play(this.AttackPose[an_n]);
                    }
                    else
                    {
                        if (anim_time < Time.time)
                        {
                            int n = Random.Range(0, this.AttackPose.Length - 0);
                            GetComponentInChildren<Animation>().CrossFade(this.AttackPose[n], 0.3f);
                            an_n = n;

                            anim_time = Time.time + 1.0f;
                        }

                    }

                    cur_anim = "attack";


                    // When the cooldown allows, shows the damage message, sets MsgSys's two timers
                    // 2 seconds ahead, and pushes the next hit 3 seconds away.
                    if (dam_time < Time.time)
                    {
                        FindObjectOfType<MsgSys>().ShowDamage();
                        FindObjectOfType<MsgSys>().dtm1 = Time.time + 2;
                        FindObjectOfType<MsgSys>().attack_time = Time.time + 2;

                        dam_time = Time.time + 3;

                        Global.COLD -= dam;
                        Global.HUNGRY -= dam;

                        // HEALTH takes the lower of the two needs; for example COLD 70 and HUNGRY
                        // 50 become 50 and 30, so HEALTH becomes 30.
                        if (Global.COLD <= Global.HUNGRY)
                        {
                            Global.HEALTH = Global.COLD;
                        }
                        else
                        {
                            Global.HEALTH = Global.HUNGRY;
                        }
                    }

                    break;
                // Plays a random idle clip every frame and clears the heading, so the animal stays
                // in place.
                case 4:
                    GetComponentInChildren<Animation>().Play(this.IdlePose[Random.Range(0, this.IdlePose.Length)]);
                    moveDirection = Vector3.zero;
                    break;
                // On entry it faces the player and plays a run clip, or for objects whose name
                // starts with "BEAR" and that were attacking, AttackPose[5]; movement waits one
                // second until anim_time passes.
                case 5:



                    if (cur_anim != "run")
                    {
                        transform.LookAt(GameObject.Find("Player").transform.position);

                        if (cur_anim == "attack" && gameObject.name.Substring(0, 4) == "BEAR")
                        {
                            GetComponentInChildren<Animation>().CrossFade(this.AttackPose[5], 0.3f);
                        }
                        else
                        {
                            GetComponentInChildren<Animation>().Play(this.RunPose);

                        }
                        cur_anim = "run";

                        anim_time = Time.time + 1.0f;
                    }
                    else
                    {
                        if (anim_time < Time.time)
                        {
                            transform.LookAt(GameObject.Find("Player").transform.position);

                            GetComponentInChildren<Animation>().Play(this.RunPose);
                            Vector3 direction_r = (GameObject.Find("Player").transform.position - transform.position).normalized;
                            moveDirection = Vector3.Lerp(moveDirection, direction_r, Time.deltaTime * this.Slip);

                            // Chase speed is Speed times runSpeed; with both set to 3 that is 9
                            // units per second.
                            GetComponent<CharacterController>().Move(moveDirection * this.Speed * this.runSpeed * Time.deltaTime);

                        }

                    }


                    break;
            }


            // The vertical part of the heading is overwritten each frame and then enters the next
            // frame's Lerp.
            moveDirection.y = this.fallvelocity;
        }

        // Objects tagged enemy_par or enemy_rep keep their own height; all others sit 0.1 above
        // the ground from GetHeight.
        if (tag != "enemy_par" && tag != "enemy_rep")
        {
            transform.position = new Vector3(transform.position.x, GetHeight(transform.position.x, transform.position.z) + 0.1F, transform.position.z);
        }


    }

    /// <summary>
    /// Returns the highest point hit straight below (x, z) on layers 17, 8, 16 and 15, checked one
    /// at a time, or -1000 if none is hit.
    /// </summary>
    public float GetHeight(float x, float z)
    {
        float terrainHeight = -1000;

        // The ray starts at y 500 and reaches 1000 units, so it covers heights from 500 down to
        // -500.
        Ray ray = new Ray(new Vector3(x, 500, z), Vector3.down);
        RaycastHit hit;
        int devMask = (1 << 17);

        int terrainMask = 1 << 8;

        int objectMask = 1 << 16;

        int rockMask = 1 << 15;

        // Each hit replaces the result only if it is higher; for example terrain at 12 and rock at
        // 14.5 return 14.5.
        if (Physics.Raycast(ray, out hit, 1000, devMask))
        {

            if (terrainHeight < hit.point.y)
            {

                terrainHeight = hit.point.y;
            }
        }

        if (Physics.Raycast(ray, out hit, 1000, terrainMask))
        {

            if (terrainHeight < hit.point.y)
            {

                terrainHeight = hit.point.y;
            }
        }

        if (Physics.Raycast(ray, out hit, 1000, objectMask))
        {

            if (terrainHeight < hit.point.y)
            {

                terrainHeight = hit.point.y;
            }
        }

        if (Physics.Raycast(ray, out hit, 1000, rockMask))
        {

            if (terrainHeight < hit.point.y)
            {

                terrainHeight = hit.point.y;
            }
        }


        return terrainHeight;
    }




}
