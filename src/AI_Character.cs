/*
 * Gives an enemy health and a death sequence that starts once health reaches zero in Update. On
 * death it spawns a ragdoll copy and poses it to match the character's bone hierarchy. It then
 * adds one to the scene GameStatistics kill counter, may spawn one weighted random drop, and
 * destroys the character's GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI_Character : MonoBehaviour
{
    public float damage = 1f;

    /// <summary>
    /// A percentage compared against Random.Range(0, 100). Because the float range includes 100, a
    /// value of 100 always rolls a drop when dropsOnDeath is not empty.
    /// </summary>
    [Range(0f, 100f)]
    public float dropChance;

    public List<UnitDrop> dropsOnDeath;
  
        public int characterID;
    public GameObject ragdoll;
   
    public float health;
    public int damageType;
  bool need;



    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
                Die();

        }
			
    }

    public void Die()
    {
        //SPAWN RAGDOLL
        GameObject temp2 = Instantiate(ragdoll);
        temp2.transform.localPosition = transform.localPosition;
        temp2.transform.localRotation = transform.localRotation;
        temp2.transform.localScale = transform.localScale;

		// Children are paired by index, so the ragdoll prefab needs the same child order as the
		// character and at least as many children at each level, or GetChild throws.
		RecursCopyTransform( temp2.transform, transform );
        need = false;

        FindObjectOfType<GameStatistics>().zombiesKilled++;

        float random = UnityEngine.Random.Range( 0f, 100f );

        // The weighted pick subtracts weights until the draw is used up. With weights 1 and 3 (sum
        // 4) and a draw of 2.5: after the first item 1.5 remains, after the second -1.5 remains,
        // so the second drop spawns.
        if ( random <= dropChance )
        {
            float sumWeight = 0.0f;

            for (int i = 0; i < dropsOnDeath.Count; i++)
            {
                sumWeight += dropsOnDeath[i].weight;
            }

            float temp = UnityEngine.Random.Range(0f, sumWeight);

            for ( int i = 0; i < dropsOnDeath.Count; i++ )
            {
                temp -= dropsOnDeath[i].weight;

                if ( temp <= 0 )
                {
                    GameObject d = Instantiate( dropsOnDeath[i].drop, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                }
            }
        }


        Destroy(this.gameObject);
    }





    /// <summary>
    /// Walks a's hierarchy depth first and copies each child's local transform from the child of b
    /// at the same index.
    /// </summary>
    public void RecursCopyTransform( Transform a, Transform b )
    {
        int count = a.childCount;
        for(int i = 0; i < count;i++){
            a.GetChild(i).localPosition = b.GetChild(i).localPosition;
            a.GetChild(i).localRotation = b.GetChild(i).localRotation;
            a.GetChild(i).localScale = b.GetChild(i).localScale;

            RecursCopyTransform(a.GetChild(i),b.GetChild(i));
        }
    }
}
