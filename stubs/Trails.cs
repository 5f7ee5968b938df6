// Stand-in for the Pigeon Coop trail effects: a trail only knows whether it emits.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class Trail : MonoBehaviour
    {
        public bool Emit;
        internal override string Describe() { return Emit ? GetType().Name + " emits" : null; }
    }

    public class SmokeTrail : Trail { }
}
