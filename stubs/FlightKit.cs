// Stand-ins for the helicopter and flight-kit assets the scripts name. Flight physics is the engine's
// and is not rebuilt: the helicopter keeps its inputs, the other parts are only declared.
using UnityEngine;

public class BBHelicopterScript : MonoBehaviour
{
	public float h, h_2, v;

	public void ResetHeli() { h = h_2 = v = 0; }
}

public class BBHeliDamageControl : MonoBehaviour
{
	/// <summary>No damage is modelled here, so there is nothing to repair.</summary>
	public void Reset() { }
}

public class SteerableNosewheel : MonoBehaviour { }

public class WheelBrake : MonoBehaviour { }
