/*
 * Provides random spawn positions from a table of map segments. Start must run first, because col
 * stays null until then. Each entry holds (xMin, zMin, xMax, zMax) as whole-unit bounds, and its z
 * pair is always equal, so each entry is a line along x. Height is fixed at 0.33.
 */
using UnityEngine;

public static class coords
{
    public static int[, ,] c;
    /// <summary>
    /// Only indices 0 to 28 are filled and ever chosen. The other entries stay zero.
    /// </summary>
    public static Vector4[] col;
    public static void Start()
    {
        

        c = new int[100, 1, 1];
        col = new Vector4[100];
        col[0] = new Vector4(268, 207, 291, 209);
        col[1] = new Vector4(268, 217.2f, 315, 217.2f);
        col[2] = new Vector4(160, 148, 220, 148);
        col[3] = new Vector4(208, 157, 218, 157);
        col[4] = new Vector4(160, 157, 172, 157);
        col[5] = new Vector4(160, 173, 173, 173);
        col[6] = new Vector4(160, 181.4f, 173, 181.4f);
        col[7] = new Vector4(160, 208, 173, 208);
        col[8] = new Vector4(160, 244.5f, 195, 244.5f);
        col[9] = new Vector4(160, 253, 195, 253);
        col[10] = new Vector4(160, 340, 185, 340);

        col[11] = new Vector4(198, 325, 220, 325);
        col[11] = new Vector4(195, 316, 208, 316);

        col[12] = new Vector4(220, 289.8f, 261, 289.8f);
        col[13] = new Vector4(210, 280, 255, 280);
        col[14] = new Vector4(210, 253, 258, 253);
        col[15] = new Vector4(210, 244.5f, 258, 244.5f);
        col[16] = new Vector4(210, 217.2f, 258, 217.2f);
        col[17] = new Vector4(210, 208.6f, 258, 208.6f);
        col[18] = new Vector4(210, 181.4f, 258, 181.4f);

        col[19] = new Vector4(268, 208.8f, 317, 208.8f);
        col[20] = new Vector4(268, 244.5f, 317, 244.5f);
        col[21] = new Vector4(268, 253, 317, 253);
        col[22] = new Vector4(268, 268.8f, 317, 268.8f);
        col[23] = new Vector4(294.4f, 268.6f, 317, 268.6f);
        col[24] = new Vector4(230, 349, 317, 349);

        col[25] = new Vector4(329, 268.6f, 357.1f, 268.6f);

        col[26] = new Vector4(329, 268.6f, 357.1f, 268.6f);

        col[27] = new Vector4(329, 241, 357.1f, 241);

        col[28] = new Vector4(329, 232.7f, 357.1f, 232.7f);

    }
    public static Vector3 GetCoords()
    {
        Vector3 v;
        // The integer Random.Range excludes its upper bound, so i runs from 0 to 28.
        int i = Random.Range(0, 29);
        // x is also exclusive of its top. For col[1], x is in 268..314 and z is (int)217.2, which
        // is 217.
        v.x = Random.Range((int)col[i].x, (int)col[i].z);
        v.y = 0.33f;
        v.z = Random.Range((int)col[i].y, (int)col[i].w);
        return v;
    }
    public static void GetEnemyCoords(GameObject g)
    {

    }
    public static Vector3 GetPlayerCoords()
    {
        Vector3 v;
        // The player always spawns on segment 0, with x in 268..290 and z equal to 207 or 208.
        int i = 0;
        v.x = Random.Range((int)col[i].x, (int)col[i].z);
        v.y = 0.33f;
        v.z = Random.Range((int)col[i].y, (int)col[i].w);
        return v;
    }
}
