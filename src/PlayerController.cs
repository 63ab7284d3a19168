using UnityEngine;
using System.Collections;

/// <summary>
/// The fighter's controller. AA … AA14 are the blockers whose colliders turn into triggers while
/// the hero drives.
/// </summary>
public class PlayerController : MonoBehaviour {

	public GameObject AA,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14;
}
