using UnityEngine;
using System.Collections;

/// <summary>
/// A car's radar. GameDialogs.btnCharacter turns it off for the parked car.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
