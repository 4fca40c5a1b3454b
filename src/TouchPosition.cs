using UnityEngine;

//Used to describe the parts of the screen when checking if a touch is heading in a certain direction
public enum TouchPosition { Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight };
