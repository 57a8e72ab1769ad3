/*
 * Loads a random soldier prefab from Resources/Soldiers, picking one of three names.
 */
using System;
using UnityEngine;

public class ResourcesHelper
{
	static string[] soldiers = {soldier1,soldier2,soldier3 };

	//solders
	const string soldier1 = "SimplePeople_RiotCop_Black";
	const string soldier2 = "SimplePeople_RiotCop_Brown";
	const string soldier3 = "SimplePeople_RiotCop_White";

	public ResourcesHelper()
	{
	}

	public static GameObject RandomSoldier()
	{		
		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to 2.
		string soldierName = soldiers[UnityEngine.Random.Range(0, soldiers.Length)];
		return Resources.Load("Soldiers/" + soldierName) as GameObject; 

	}
}
