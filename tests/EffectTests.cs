/*
 * Each test loads the Effects scene through Do and checks, by elapsed game time, when particle
 * effects switch off or vanish, when nested emitters start, how the demo movers turn, travel and
 * orbit, and that the help component unlocks.
 */
using UnityEngine;
using Xunit;

// The effects pack's scripts on the Effects scene.
public class EffectTests : Play
{
	[Fact]
	public void EffectsRemoveOrDeactivateThemselvesOnceTheirParticlesAreDone ()
	{
		Do ("load Effects");
		GameObject glow = Find ("Glow");
		// Glow lasts between 0.9 and 1.1 s. It is then inactive yet still listed in
		// Engine.objects, so it was switched off, not removed; Explosion instead disappears from
		// Find between 2.9 and 3.1 s.
		Do ("wait 0.9");
		Assert.True (glow.activeSelf);
		Do ("wait 0.2");
		Assert.False (glow.activeSelf);
		Assert.Contains (glow, Engine.objects);
		Do ("wait 1.8");
		Assert.True (Shown ("Explosion"));
		Do ("wait 0.2");
		Assert.False (Shown ("Explosion"));
	}

	[Fact]
	public void ChildSystemsStartTogetherOneFrameAfterEnabling ()
	{
		Do ("load Effects");
		ParticleSystem[] systems = Find ("Explosion").GetComponentsInChildren<ParticleSystem> ();
		Assert.Equal (3, systems.Length);
		Assert.All (systems, p => Assert.False (p.enableEmission));
		// A frame is 1/60 s, about 0.0167 s, so waiting 0.02 runs at least one frame.
		Do ("wait 0.02");
		Assert.All (systems, p => Assert.True (p.enableEmission));
	}

	[Fact]
	public void DemoScriptsTurnMoveAndOrbit ()
	{
		Do ("load Effects");
		Vector3 facing = Find ("RandomDir").transform.rotation * Vector3.forward;
		Assert.Equal (0f, facing.y, 3);
		Assert.NotEqual (1f, facing.z, 3);
		Do ("wait 1");
		Assert.Equal (30f, Find ("Translate").transform.position.z, 1);
		Vector3 fallen = Find ("RandomTranslate").transform.position;
		Assert.True (fallen.y < -9 && fallen.z >= 0);
		Transform cam = Find ("Camera").transform;
		Assert.Equal (-5f, cam.position.x, 1);
		Assert.Equal (10f, cam.position.magnitude, 2);
		// rotating is static and keeps its value into later tests, so it is set back to true;
		// while it is false, the camera's x must not change.
		CFX_Demo_RotateCamera.rotating = false;
		Do ("wait 1");
		CFX_Demo_RotateCamera.rotating = true;
		Assert.Equal (-5f, cam.position.x, 1);
	}

	[Fact]
	public void UnlockEditingClearsLocked ()
	{
		Do ("load Effects");
		Assert.True (Get<CFX_InspectorHelp> ("Help").Locked);
		Do ("call Help Unlock editing");
		Assert.False (Get<CFX_InspectorHelp> ("Help").Locked);
	}
}
