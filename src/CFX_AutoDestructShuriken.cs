/*
 * Polls the particle system every half second and, once it and its children have stopped, either
 * deactivates the object or destroys it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true) 
		{
			yield return new WaitForSeconds(0.5f);
			if(!particleSystem.IsAlive(true))
			{
				if (OnlyDeactivate)
				{
					gameObject.SetActive(false);
				}
				else
				{
					Destroy(gameObject);
				}
				// Ends the polling loop after a single cleanup.
				break;
			}
			
		}    
	}
}
