using UnityEngine;

/// <summary>
/// Set on each shell prefab: the crater's radius and the damage at the blast centre.
/// </summary>
public class BulletProperties : MonoBehaviour {

	public int bulletBlastRadius;
	public float bulletMaxScore;
}
