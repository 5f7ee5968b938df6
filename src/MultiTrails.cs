/*
 * Switches a Trail and a SmokeTrail on or off together, so both start and stop emitting in step.
 */
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;

public class MultiTrails : MonoBehaviour
{
	[Separator("Trails")]
	public SmokeTrail smokeTrail;
	public Trail trail;

	public void TrailEmit()
	{
		trail.Emit = true;
		smokeTrail.Emit = true;
	}

	public void TrailStopEmit()
	{
		trail.Emit = false;
		smokeTrail.Emit = false;
	}
}
