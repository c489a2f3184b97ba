/*
 * When enabled, turns off emission on every child particle system, then re-enables and restarts
 * them all one frame later.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	ParticleSystem[] systems;

	// Use this for initialization
	void OnEnable ()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems) 
		{
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		// Yielding null resumes the coroutine on the next frame.
		yield return null;
		foreach (ParticleSystem ps in systems) 
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
