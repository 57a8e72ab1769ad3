/*
 * Marks a stage point listing the transforms that follow it on a route.
 */
using UnityEngine;

public class StagePosition : MonoBehaviour {

	public Transform[] nextRoute;

}
