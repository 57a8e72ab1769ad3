/*
 * Pairs an enemy's animator with a randomly chosen soldier fighter, created in Awake as an
 * inactive sibling under the same parent. Each fight call sets the enemy's animation trigger and
 * forwards to that fighter, so its death counts as the fighter winning.
 */
using UnityEngine;
using ClickerCore;

public class Zombie : MonoBehaviour {
	
	Animator anim;
	[HideInInspector]
	public Vector3 headPosition;
	FighterManager fighter;



	void Awake()
	{
		anim = GetComponent<Animator>();
		SetUpFighter ();

		// The head position is fixed once in Awake at 3.2 units above the spawn point; later
		// movement does not update it.
		headPosition = transform.position;
		headPosition.y += 3.2f;
	}



	#region Zombie methods

	public void Die()
	{
		AnimatorHelper.SetDieTrigger(anim);
		fighter.WonFight ();
	}

	public void ZombieWon()
	{
		AnimatorHelper.SetIdleTrigger (anim);
		fighter.LostFight ();
	}
		
	public void PreFightSetup()
	{
		fighter.PreFightSetup (this.transform);
	}
		
	public void Fight()
	{
		AnimatorHelper.SetFightTrigger (anim);
		fighter.Fight ();
	}

	public void Idle()
	{
		AnimatorHelper.SetIdleTrigger (anim);
	}

	private void SetUpFighter()
	{
		GameObject soldierPrefab = ResourcesHelper.RandomSoldier ();

		GameObject newSoldier = Instantiate (soldierPrefab);
		fighter = newSoldier.GetComponent<FighterManager>();
		fighter.transform.SetParent (this.transform.parent, true);
		fighter.gameObject.SetActive (false);
	}


	#endregion
}
