/*
 * Shows idle-income text above the head of each child PersonManager.
 */
using UnityEngine;

public class PeopleView : MonoBehaviour
{
	Vector3[] positions;
	Vector3[] screenPositions;
	string text;

	bool hasPositions = false;

	// Use this for initialization
	void Start ()
	{
		// Head positions are read once here, in world space; their screen positions are filled on
		// first use.
		PersonManager[] people = GetComponentsInChildren<PersonManager>();
		int i = 0;
		positions = new Vector3[people.Length];
		screenPositions = new Vector3[people.Length];
		foreach (PersonManager p in people) {
			positions [i] = p.headPosition;
			i++;
		}

	}

	void OnEnable ()
	{
	}

	public void DisplayIdle (string gold)
	{
		// Screen positions are computed on the first call after Start or ResetPositions and then
		// reused. EntiromentView's ShowGUI resets them after each camera move.
		if (!hasPositions) {
			for (int i = 0; i < positions.Length; i++) {
				screenPositions [i] = Camera.main.WorldToScreenPoint (positions [i]);
				hasPositions = true;
			}
		}

		text = gold;

		for (int i = 0; i < positions.Length; i++) {
			IdleTextManager.DisplayIdleText (text, screenPositions [i]);
		}
	}

	public void ResetPositions ()
	{
		hasPositions = false;
	}
}
