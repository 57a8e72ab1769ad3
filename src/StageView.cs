/*
 * One stage in the world, identified by stageID. Awake finds its StagePosition, BuildingView,
 * PeopleView and ZombieView among its children, and EntiromentView uses them for camera routes and
 * visibility.
 */
using UnityEngine;

public class StageView : MonoBehaviour
{
	public int stageID;

	/// <summary>
	/// Hidden in the Inspector because Awake fills these references and would overwrite any value
	/// set there.
	/// </summary>
	[HideInInspector]
	public StagePosition stagePosition;
	[HideInInspector]
	public BuildingView buildingView;
	[HideInInspector]
	public PeopleView peopleView;
	[HideInInspector]
	public ZombieView zombieView;


	void Awake ()
	{
		stagePosition = gameObject.GetComponentInChildren<StagePosition> ();
		buildingView = gameObject.GetComponentInChildren<BuildingView> ();
		peopleView = gameObject.GetComponentInChildren<PeopleView> ();
		zombieView = gameObject.GetComponentInChildren<ZombieView> ();
	}

	public void HideStage ()
	{
		gameObject.SetActive (false);
	}

	public void ShowStage ()
	{
		gameObject.SetActive (true);
	}
}
