using UnityEngine;

public class GameLoader : MonoBehaviour {

	// Levels count from 1.
	public static int CurrentLevel = 1;

	// Pickups needed to finish each level, one entry a level (PPs.TOTAL_LEVEL); a level shows one
	// pickup a group, so none is above that level's number of groups.
	public static int[] LevelFinishNeededDiamond = { 3, 3, 3, 3, 3, 3, 3 };
}
