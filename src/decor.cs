/*
 * Holds a tree cost, a destroying flag and a private cap of 150.
 */
using UnityEngine;

public class decor : MonoBehaviour {

    public int tree_cost;
    public bool isdestroying;

    int max_tree=150;

}
