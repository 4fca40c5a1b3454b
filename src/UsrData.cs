/*
 * Per-user snapshot of timing, name, rating, position, rotation, weapons, shot start and end
 * points, a zom position list and health; tme names step, turn, forward, back, stop, dead and
 * shoot actions.
 */
using UnityEngine;

    public struct UsrData
    {
        public float timest;
        public int nfirm;
        public string name;
        public int rating;
        public Vector3 pos;
        public Vector3 eulerA;
        public tme[] tp;
        public int weap_id;
        public int enemy_weap;
        public Vector3 sht_start_pos;
        public Vector3 sht_end_pos;
        public Vector3[] zom;
        public int health;

        public enum tme
        {
            no, step_l, step_r, around_l, around_r, forw, back, stop, dead, shoot
        }
    }
