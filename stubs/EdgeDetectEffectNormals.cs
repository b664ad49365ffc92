// Stand-in for the engine's standard-assets edge-detect camera effect, not the effect: src/ only
// switches it on and off.
using UnityEngine;

public class EdgeDetectEffectNormals : MonoBehaviour {
}
