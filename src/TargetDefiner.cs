using UnityEngine;
using System.Collections;

/// <summary>
/// The hero's aiming. An enemy's hit turns it off.
/// </summary>
public class TargetDefiner : MonoBehaviour {
}
