/*
 * Drives the stage camera and stage visibility. Awake collects every child StageView into a static
 * array and snaps the main camera to stage 1; Start then shows or hides each stage's building,
 * people and zombies from BuildingsController data. NextStage and PreviousStage hide the GUI, fly
 * the camera with iTween along route waypoints and change currentStage. When the move ends, iTween
 * calls ShowGUI, which brings the GUI back. On devices with less than 700 MB of memory, a
 * coroutine keeps only the current stage active.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class EntiromentView : MonoBehaviour
{
	/// <summary>
	/// Static and refilled in Awake; the static SetUpCameraOnFirstStage reads it, so Awake must
	/// fill it before the camera is placed.
	/// </summary>
	public static StageView[] stages;
	private int currentStage = 1;
	private float moveStageTime = 1f;
	public GUIView guiView;

	private bool olderDevice;



	void Awake ()
	{
		stages = gameObject.GetComponentsInChildren<StageView> ();
		SetUpCameraOnFirstStage ();
	}

	// Use this for initialization
	void Start ()
	{
		// systemMemorySize is in megabytes, so this flags devices below 700 MB.
		olderDevice = SystemInfo.systemMemorySize < 700;
		SetUpWorld ();
	}

	/// <summary>
	/// Buildings whose id matches no stage are skipped. An Idle level above zero shows that stage's
	/// people, and opponents not yet destroyed show its zombies.
	/// </summary>
	public void SetUpWorld ()
	{		
		foreach (ClickerCore.Model.Building building in ClickerCore.BuildingsController.Buildings) {
			StageView stage = GetStageByID (building.BuildingID);
			if (stage != null) {
				//display building model
				stage.buildingView.gameObject.SetActive (building.Builded);
				//display idle
				stage.peopleView.gameObject.SetActive (building.Idle.Level > 0);

                //display opponents
                stage.zombieView.gameObject.SetActive(!building.Opponents.Destroyed);

			}
		}
		// Resets only the index; the camera is not moved here, which is SetUpCameraOnFirstStage's
		// job.
		currentStage = 1;

		//older device camels
		if (olderDevice) {
			StartCoroutine (DisplayBuildingHideOthers (1));
		}
	}


	public StageView StageByID (int stageID)
	{
		return stages.FirstOrDefault (s => s.stageID == stageID);
	}


	public void NextStage ()
	{
		// When no stage has the next id, only an error is logged and currentStage is kept; the
		// low-memory branch below still reruns for the current stage.
		int nextStageID = currentStage + 1;
		if (stages.FirstOrDefault (s => s.stageID == nextStageID) != null) {
			StageView nextStage = GetStageByID (nextStageID);
			HideGUI ();
			MoveCameraToNextStage (nextStage);
			currentStage++;

		} else {
			Debug.LogError ("Can't change stage, didn't find " + nextStageID + " in stages");
		}
		//older device camels
		if (olderDevice) {
			// Stops a pending hide first; otherwise an earlier coroutine would, after its
			// one-second wait, deactivate every stage but the old one, including the new one.
			StopAllCoroutines ();
			StartCoroutine (DisplayBuildingHideOthers (currentStage));
		}
	}

	public void PreviousStage ()
	{
		// Mirrors NextStage: stage 1 has no id 0 to move to, so it logs an error there.
		int previousStageID = currentStage - 1;
		if (stages.FirstOrDefault (s => s.stageID == previousStageID) != null) {
			StageView previousStage = GetStageByID (previousStageID);
			HideGUI ();
			MoveCameraToPreviousStage (previousStage);
			currentStage--;
		} else {
			Debug.LogError ("Can't change stage, didn't find " + previousStageID + " in stages");
		}

		//older device camels
		if (olderDevice) {
			StopAllCoroutines ();
			StartCoroutine (DisplayBuildingHideOthers (currentStage));
		}
	}


	public void SetUpCameraAfterPrestigeUpgrade ()
	{
		SetUpCameraOnFirstStage ();
	}

	#region Private Methods

	private void ShowGUI ()
	{
		print ("Show GUI");
		guiView.ShowGUI ();
		GetStageByID (currentStage).peopleView.ResetPositions ();
	}

	private void HideGUI ()
	{
		print ("Hide GUI");
		//hide gui
		guiView.HideGUI ();
	}

	/// <summary>
	/// The path is the camera transform, then the current stage's nextRoute waypoints in order,
	/// then the target position; two waypoints give four transforms.
	/// </summary>
	private void MoveCameraToNextStage (StageView nextStage)
	{
		if (GetStageByID (currentStage).stagePosition.nextRoute.Length > 0) {
			Transform[] path = new Transform[2 + GetStageByID (currentStage).stagePosition.nextRoute.Length];
			path [0] = Camera.main.transform;

			int i = 1;
			foreach (var item in GetStageByID (currentStage).stagePosition.nextRoute) {
				path [i] = item.transform;
				i++;
			}
			path [path.Length - 1] = nextStage.stagePosition.transform;

			MoveCameraThroughPath (path);

		} else {
			Transform[] path = new Transform[2];
			path [0] = Camera.main.transform;
			path [1] = nextStage.stagePosition.transform;

			MoveCameraThroughPath (path);
		}
	}

	private void MoveCameraToPreviousStage (StageView previousStage)
	{
		if (previousStage.stagePosition.nextRoute.Length > 0) {
			Transform[] path = new Transform[2 + previousStage.stagePosition.nextRoute.Length];
			path [0] = Camera.main.transform;

			// Fills the previous stage's nextRoute backwards from the second-to-last slot, so the
			// camera retraces the forward route. With route A, B the path is camera, B, A, target.
			int i = path.Length - 2;
			foreach (var item in previousStage.stagePosition.nextRoute) {
				path [i] = item.transform;
				i--;
			}
			path [path.Length - 1] = previousStage.stagePosition.transform;

			MoveCameraThroughPath (path);
		} else {
			Transform[] path = new Transform[2];
			path [0] = Camera.main.transform;
			path [1] = previousStage.stagePosition.transform;

			MoveCameraThroughPath (path);
		}
	}

	private StageView GetStageByID (int id)
	{
		return stages.FirstOrDefault (s => s.stageID == id);
	}

	/// <summary>
	/// Moves with easeOutSine over moveStageTime seconds while rotating to the last transform's
	/// rotation in the same time. iTween calls ShowGUI on this object by name when the move
	/// finishes.
	/// </summary>
	void MoveCameraThroughPath (Transform[] path)
	{	
		Hashtable ht = iTween.Hash (
			               "path", path,
			               "time", moveStageTime,
			               "easetype", "easeOutSine",
			               "oncomplete", "ShowGUI",
			               "oncompletetarget", gameObject
		               );
		iTween.MoveTo (Camera.main.gameObject, ht);
		iTween.RotateTo (Camera.main.gameObject, path [path.Length - 1].rotation.eulerAngles, moveStageTime);
	}

	/// <summary>
	/// Does nothing when no stage has id 1.
	/// </summary>
	static void SetUpCameraOnFirstStage ()
	{
		StageView firstStageView = stages.FirstOrDefault (s => s.stageID == 1);
		if (firstStageView != null) {
			Camera.main.gameObject.transform.position = firstStageView.stagePosition.transform.position;
			Camera.main.gameObject.transform.rotation = firstStageView.stagePosition.transform.rotation;
		}
	}

	/// <summary>
	/// The target stage is shown at once, and the others are hidden after a one-second wait, the
	/// same length as moveStageTime.
	/// </summary>
	IEnumerator DisplayBuildingHideOthers (int displayNumber)
	{
		//display target number
		stages.FirstOrDefault (s => s.stageID == displayNumber).gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		//hide others
		foreach (StageView stage in stages) {
			if (stage.stageID != displayNumber) {
				stage.gameObject.SetActive (false);
			}
		}
	}

	#endregion
}
