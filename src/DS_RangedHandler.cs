/*
 * Drives the equipped ranged weapon each frame: while inUsing it shows the ammo graphics and the
 * loaded/reserve count, fires on the Shoot button when the shot timer and reload state allow, and
 * starts reloads on Reload. Weapon stats come from the database entry at currentWeaponID.
 * loadedClips holds one loaded count per database entry, and reserve ammo lives in bulletsStorage
 * keyed by bullet type. An inventory caller sets currentWeaponID, then calls WeaponChanged, then
 * sets inUsing. Each shot is a raycast from this transform.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DS_RangedHandler : MonoBehaviour {

	private AudioSource audioSource;
	public DS_BulletsStorage bulletsStorage;
	public Animator HandsAnimator;
	public bool inUsing;
	public LayerMask layerMask;
	public DS_RangedWeaponsDatabase database;
	public Text bulletsLeftText;

	public List<GameObject> bulletsGraphics;

	public GameObject bulletMark;

	/// <summary>
	/// -1 means no weapon is set; Update indexes loadedClips and the database with this value while
	/// inUsing, so it must be a valid index by then.
	/// </summary>
	public int currentWeaponID = -1;
	private float maxRaycastDistance = 100;
	/// <summary>
	/// The fraction of base damage lost at a distance of exactly shootDistance; see
	/// GetWeaponHitDamage.
	/// </summary>
	private float minimalDistanceDamageModifier = 0.5f;
	public float currentTimeBetweenShots = 1f;

	public string animName = "Shoot";

	/// <summary>
	/// Shoot sets this after raising the shoot animator bool, and the next in-use Update lowers the
	/// bool again, so the animator gets a short pulse.
	/// </summary>
	private bool setToFalse = false;
	private float timer = 0;

	/// <summary>
	/// Start adds one zero per database weapon, so every weapon begins with an empty clip and this
	/// list lines up by index with database.rangedWeapons.
	/// </summary>
	public List<int> loadedClips;

	private bool isReloading = false;
	/// <summary>
	/// The weapon a delayed Reload was scheduled for, so WeaponChanged can cancel it if another
	/// weapon is equipped.
	/// </summary>
	private int reloadingWeaponID = -1;


	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		// The scene must contain an object with exactly this name, or the lookup yields null.
		database = GameObject.Find("RangedWeaponsDatabase").GetComponent<DS_RangedWeaponsDatabase>();
		for (int i = 0; i < database.rangedWeapons.Count;i++)
		{
			loadedClips.Add(0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (inUsing)
		{
			for (int i = 0; i < bulletsGraphics.Count; i++)
			{
				bulletsGraphics[i].SetActive(true);
			}
			if (setToFalse)
			{
				HandsAnimator.SetBool(animName,false);
				setToFalse = false;
			}
			timer += Time.deltaTime;
			if (inUsing)
			{
				bulletsLeftText.gameObject.SetActive(true);
				bulletsLeftText.text = loadedClips[currentWeaponID]+"/"+bulletsStorage.bulletsLeft[database.rangedWeapons[currentWeaponID].weapon.bulletType];
			}
			else
			{
				bulletsLeftText.gameObject.SetActive(false);
			}
			// Shoot is followed by timer = 0, so holding the button fires at most once per
			// currentTimeBetweenShots seconds, and no shot fires while a delayed reload is
			// pending.
			if (Input.GetButton("Shoot") && inUsing && IS_MouseLockController.isInGame && timer >= currentTimeBetweenShots && isReloading == false)
			{
				Shoot();
				timer = 0;
			}
			if (Input.GetButtonDown("Reload"))
			{
				// A positive reloadTime reloads after a delay; zero or less refills the clip at
				// once on the key press.
				if (database.rangedWeapons[currentWeaponID].weapon.reloadTime > 0)
				{
					// The animation plays only when reserve ammo exists and the clip isn't full,
					// but the delayed Reload below is scheduled either way.
					if (bulletsStorage.bulletsLeft[database.rangedWeapons[currentWeaponID].weapon.bulletType] > 0 && database.rangedWeapons[currentWeaponID].weapon.clipSize > loadedClips[currentWeaponID])
					{
						HandsAnimator.SetBool("Reload",true);
						// Lowering the bool 0.1 s later turns the reload animation into a
						// trigger-like pulse.
						Invoke("SetToFalseReload", 0.1f);
					}
					// Without this guard, repeated presses during a reload would queue more Reload
					// calls.
					if (!isReloading)
					{
						reloadingWeaponID = currentWeaponID;
						Invoke("Reload", database.rangedWeapons[currentWeaponID].weapon.reloadTime);
					}
					isReloading = true;
				}
				else
				{
					Reload();
				}
			}
		}
		else
		{
			for (int i = 0; i < bulletsGraphics.Count; i++)
			{
				bulletsGraphics[i].SetActive(false);
			}
		}
	}

	public void SetToFalseReload()
	{
		HandsAnimator.SetBool("Reload",false);
	}

	public void Reload()
	{
		isReloading = false;
		// dif is the room in the clip and left is what the reserve would hold after filling it.
		// Example: clipSize 10, loaded 4, reserve 3 gives dif 6, left -3, so the clip becomes 10 +
		// (-3) = 7 and the reserve 0; with reserve 20 the clip becomes 10 and the reserve 14.
		int dif = database.rangedWeapons[currentWeaponID].weapon.clipSize - loadedClips[currentWeaponID];
		int left = (bulletsStorage.bulletsLeft[database.rangedWeapons[currentWeaponID].weapon.bulletType] - dif);
		int toCharge = 0;
		if (left >= 0)
		{
			toCharge = database.rangedWeapons[currentWeaponID].weapon.clipSize;
			bulletsStorage.bulletsLeft[database.rangedWeapons[currentWeaponID].weapon.bulletType] -= dif;
		}
		else
		{
			toCharge = database.rangedWeapons[currentWeaponID].weapon.clipSize + left;
			bulletsStorage.bulletsLeft[database.rangedWeapons[currentWeaponID].weapon.bulletType] = 0;
		}
		loadedClips[currentWeaponID] = toCharge;
	}
	public void WeaponChanged()
	{
		// A delayed reload belongs to the weapon it was started on; switching to another drops it.
		if (isReloading && reloadingWeaponID != currentWeaponID)
		{
			CancelInvoke("Reload");
			isReloading = false;
		}
		currentTimeBetweenShots = database.rangedWeapons[currentWeaponID].weapon.timeBetweenShots;
		// Starting the timer at the full interval lets the newly equipped weapon fire at once.
		timer = currentTimeBetweenShots;
		// Only animID 0 and 1 are mapped; any other value keeps the previous animName.
		if (database.rangedWeapons[currentWeaponID].weapon.animID == 0)
		{
			animName = "Shoot";
		}
		else if (database.rangedWeapons[currentWeaponID].weapon.animID == 1)
		{
			animName = "Shoot_02";
		}
	}
	public void Shoot()
	{
		// If fewer rounds are loaded than one shot consumes, only the empty-shot sound plays and
		// nothing is spent.
		if (loadedClips[currentWeaponID] >= database.rangedWeapons[currentWeaponID].weapon.bulletsConsume)
		{
			if (database.rangedWeapons[currentWeaponID].weapon.shootSound != null)
			{
				audioSource.clip = database.rangedWeapons[currentWeaponID].weapon.shootSound;
				audioSource.Play();
			}
			GameObject go = Instantiate(database.rangedWeapons[currentWeaponID].muzzleEffect, database.rangedWeapons[currentWeaponID].weapon.muzzlePosition.position, database.rangedWeapons[currentWeaponID].weapon.muzzlePosition.rotation) as GameObject;
			// Parenting to the hands keeps the muzzle effect moving with the weapon.
			go.transform.parent = HandsAnimator.transform;

			HandsAnimator.SetBool(animName,true);
			setToFalse = true;
			loadedClips[currentWeaponID] -= database.rangedWeapons[currentWeaponID].weapon.bulletsConsume;

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			RaycastHit hit;
			// The ray starts at this object's position along its forward axis and stops at
			// shootDistance, hitting only layers in layerMask.
			if(Physics.Raycast(transform.position, forward, out hit, database.rangedWeapons[currentWeaponID].weapon.shootDistance, layerMask))
			{
				// The receiver must sit on the object whose transform the hit reports, or the shot
				// counts as a miss.
				DS_DamageReceiver damageReceiver = hit.transform.GetComponent<DS_DamageReceiver>();
				if (damageReceiver != null)
				{
					damageReceiver.ChacterTakeDamage(GetWeaponHitDamage(hit.distance,damageReceiver.type));
					GameObject blood = Instantiate(database.rangedWeapons[currentWeaponID].hitEffect,hit.point,Quaternion.FromToRotation(Vector3.forward,hit.normal)) as GameObject;
				}
				else
				{
					GameObject notHitEffect = Instantiate(database.rangedWeapons[currentWeaponID].missEffect, hit.point, Quaternion.FromToRotation(Vector3.forward,hit.normal)) as GameObject;
					GameObject mark = Instantiate(bulletMark, hit.point, Quaternion.FromToRotation(Vector3.up,hit.normal)) as GameObject;
					Destroy(mark, 5f);
				}
				// The counter only rises when the ray hits something, and a GameStatistics object
				// must exist in the scene.
				FindObjectOfType<GameStatistics>().shotsShooted++;
			}
		}
		else
		{
			if (database.rangedWeapons[currentWeaponID].weapon.emptyShootSound != null)
			{
				audioSource.clip = database.rangedWeapons[currentWeaponID].weapon.emptyShootSound;
				audioSource.Play();
			}
		}
	}

	public float GetWeaponHitDamage(float distance, int hitType)
	{
		float baseD = ModifyDamageUsingBulletType(database.rangedWeapons[currentWeaponID].weapon.bulletType, hitType, database.rangedWeapons[currentWeaponID].weapon.damage);
		// Damage falls linearly with distance. Example: damage 40, shootDistance 100, distance 50
		// gives 40 - 50/100 * 0.5 * 40 = 30; at full range the result is half the damage.
		return baseD - distance / database.rangedWeapons[currentWeaponID].weapon.shootDistance * minimalDistanceDamageModifier * database.rangedWeapons[currentWeaponID].weapon.damage;
	}

	public float ModifyDamageUsingBulletType(int weaponType, int receiverType, float damage)
	{
		if (weaponType == 0 && receiverType == 0)
		{
		}
		else if (weaponType == 1 && receiverType == 1)
		{
		}
		else if (weaponType == 1 && receiverType == 2)
		{
		}

		return damage;
	}
}
