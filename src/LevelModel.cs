/*
 * Inspector data for one level: its type flags, objective text, spawn and pickup points, and how
 * many criminals to kill.
 */
using UnityEngine;

public class LevelModel : MonoBehaviour
{
    public bool isShootingLevel;
    public bool isRescueLevel;
    public string objectiveText;
	public Transform startPosition;
	public Transform pickingPosition;
	public int criminalCount;
    public bool isDualLevel;
}
