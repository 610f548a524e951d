/*
 * A MonoBehaviour with no members; adding it changes nothing.
 */
using UnityEngine;

public class PlayingMusic : MonoBehaviour 
{
}
