/*
 * Holds only the player's level, which scene setup and tests assign.
 */
using UnityEngine;

public class BoxControl : MonoBehaviour {
    public int PlayerLevel;
}
