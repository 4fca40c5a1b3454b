/*
 * Static slots for ui, ml, L and lev; UI_shooter fills ui, reads ml and L.
 */
using UnityEngine;

public static class mtest{
	public static UI_shooter ui;
	public static multigame_shooter ml;
	public static Lang L;
	public static levels lev;
}
