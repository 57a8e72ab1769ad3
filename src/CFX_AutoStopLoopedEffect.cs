using UnityEngine;

[RequireComponent (typeof (ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration=2.5f;
	private float timeLeft=0;

	void OnEnable()
	{
		// The countdown restarts on every enable, so pooled effects stop again each time they are
		// used.
		timeLeft=effectDuration;
	}

	void Update()
	{
		// After stopping, timeLeft stays at or below zero, so stopping happens once per enable. A
		// duration of zero or less never stops the effect.
		if(timeLeft>0)
		{
			timeLeft-=Time.deltaTime;
			if(timeLeft<=0)
			{
				// Stopping with true also stops child systems. Particles already emitted finish
				// their lifetime.
				GetComponent<ParticleSystem>().Stop(true);

				CFX_Demo_Translate moveScript=gameObject.GetComponent<CFX_Demo_Translate>();
				if(moveScript!=null)
				{
					moveScript.enabled=false;
				}
			}
		}
	}
}
