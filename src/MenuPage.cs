/*
 * Static game-wide values (scores, current level and coins) that are shared without an instance.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour {

	public static int lvlscore, totalscore, currentLevel, lvlcoins;
}
