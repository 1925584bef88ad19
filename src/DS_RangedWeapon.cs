using UnityEngine;

/// <summary>
/// Per-weapon settings read by DS_RangedHandler. bulletType indexes the bullet storage, and
/// bulletsConsume rounds leave the clip per shot.
/// </summary>
public class DS_RangedWeapon : MonoBehaviour {

	public int animID = 0;
	public float timeBetweenShots = 0;
	public float damage = 0;
	public float shootDistance;
	public int bulletType = 0;
	public int bulletsConsume;
	public int clipSize;
	public float reloadTime;

	public Transform muzzlePosition;
	public AudioClip shootSound;
	public AudioClip emptyShootSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
