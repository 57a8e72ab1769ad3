/*
 * Groups a stage's child Zombie components, forwards each fight step (setup, fight, death, win) to
 * all of them, and shows idle text above their heads.
 */
using UnityEngine;

public class ZombieView : MonoBehaviour
{

	Zombie[] zombies;
	Vector3[] positions;
	string text;
	bool hasPositions = false;

	// Use this for initialization
	void Start ()
	{
		zombies = GetComponentsInChildren<Zombie> ();
		int i = 0;
		positions = new Vector3[zombies.Length];
		foreach (Zombie z in zombies) {
			positions [i] = z.headPosition;
			i++;
		}
	}

	public void DisplayIdle (string gold)
	{
		if (!hasPositions) {
			for (int i = 0; i < positions.Length; i++) {
				// Overwrites the world head positions with screen positions in place; since
				// hasPositions is never cleared here, they are converted only once.
				positions [i] = Camera.main.WorldToScreenPoint (positions [i]);
				hasPositions = true;
			}
		}

		text = gold;

		for (int i = 0; i < positions.Length; i++) {
			GuiFigtIdleView.DisplayIdleText (text, positions [i]);
		}
	}

	public void SetUpFight ()
	{
		foreach (Zombie zombie in zombies) {
			zombie.PreFightSetup ();
		}
	}

	public void Fight ()
	{
		foreach (Zombie zombie in zombies) {
			zombie.Fight ();
		}
	}

	public void Die ()
	{
		for (int i = 0; i < zombies.Length; i++) {
			zombies [i].Die ();
		}
	}

	public void ZombieWon ()
	{
		foreach (Zombie zombie in zombies) {
			zombie.ZombieWon ();
		}
	}

	/// <summary>
	/// Counts the Zombie components found in Start.
	/// </summary>
	public int PeopleCount ()
	{
		return zombies.Length;
	}
}
