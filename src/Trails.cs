/*
 * Switches a single Trail's emission on and off through two public methods.
 */
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;

public class Trails : MonoBehaviour
{ 
	public Trail trail;
    public void TrailEmit()
    {
        trail.Emit = true;
    }

    public void TrailStopEmit()
    {
        trail.Emit = false;
    }
}
