/*
 * Keeps a list of item drops whose trigger colliders this object is touching, shows a pickup
 * prompt when a forward ray hits one of them, and picks that item up on Fire1. The trigger
 * callbacks add and remove entries without duplicates. Update only casts the pickup ray while the
 * list is non-empty. RaycastToItems matches the hit object against the list and asks storage to
 * accept it through PickItem. The drop is destroyed and removed from the list only when storage
 * accepts it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class IS_ItemPicker : MonoBehaviour {

    public AudioClip pickupSound;

    public LayerMask layerMask;

    public IS_ItemsStorage storage;

    /// <summary>
    /// Drops currently inside this object's trigger; entries can become null once their objects are
    /// destroyed elsewhere.
    /// </summary>
    public List<IS_ItemDrop> itemsInReach;
    AudioSource audioSource;

    public Text pickItemText;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = pickupSound;
    }
    void Update()
    {

        if (itemsInReach.Count > 0)
        {
            if (CFInput.GetButtonDown("Fire1"))
            {

                RaycastToItems();
            }
        }

        // The prompt is hidden every frame and shown again only when the ray below hits a drop, so
        // it disappears as soon as the view moves off it.
        pickItemText.gameObject.SetActive(false);
        // The same 15-unit ray is cast once per list entry, stopping at the first drop hit; with
        // an empty list no ray is cast and the prompt stays hidden.
        for (int i = 0; i < itemsInReach.Count; i++)
        {
            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            RaycastHit hitInfo;
            if (Physics.Raycast(transform.position, fwd, out hitInfo, 15, layerMask))
            {
                IS_ItemDrop itemDrop = hitInfo.transform.GetComponent<IS_ItemDrop>();
                if (itemDrop != null)
                {

                    pickItemText.gameObject.SetActive(true);
                    pickItemText.text = "Click F to pickup " + storage.database.items[itemDrop.itemID].title;
                    break;
                }
            }

        }

    }

    public void RaycastToItems()
    {


        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        RaycastHit hitInfo;
        // The pickup ray reaches 20 units, farther than the 15-unit prompt ray.
        if (Physics.Raycast(transform.position, fwd, out hitInfo, 20, layerMask))
        {
            IS_ItemDrop itemDrop = hitInfo.transform.GetComponent<IS_ItemDrop>();
            if (itemDrop != null)
            {
                for (int i = 0; i < itemsInReach.Count; i++)
                {
                    if (itemsInReach[i] == null)
                    {
                        itemsInReach.RemoveAt(i);
                        // Stepping back after RemoveAt keeps the index on the entry that shifted
                        // into slot i.
                        i--;
                        continue;
                    }
                    if (itemsInReach[i].gameObject == hitInfo.transform.gameObject)
                    {

                        
                        // If storage refuses the item, it stays in the world and in the list.
                        if (PickItem(itemsInReach[i].itemID))
                        {
                            Destroy(itemsInReach[i].gameObject);
                            itemsInReach.RemoveAt(i);
                            // Returns immediately, so at most one item is picked up per click.
                            return;
                        }


                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {

        

        if (other.tag == "ItemDrop")
        {
            TryToAddItemToItemsList(other.GetComponent<IS_ItemDrop>());
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "ItemDrop")
        {
            RemoveItemFromItemsList(other.GetComponent<IS_ItemDrop>());
        }
    }


    public void TryToAddItemToItemsList(IS_ItemDrop itemDrop)
    {
        // Skips drops that are already listed, so re-entering a trigger does not add a second
        // entry.
        for (int i = 0; i < itemsInReach.Count; i++)
        {
            if (itemDrop == itemsInReach[i])
            {
                
                return;
            }
        }
        itemsInReach.Add(itemDrop);
    }
    public void RemoveItemFromItemsList(IS_ItemDrop itemDrop)
    {
        for (int i = 0; i < itemsInReach.Count; i++)
        {
            if (itemDrop == itemsInReach[i])
            {
                itemsInReach.RemoveAt(i);
                return;
            }
        }
    }

    public bool PickItem(int itemID)
    {
        if (storage.GetItem(itemID))
        {
            audioSource.Play();
            // Looks up the statistics object in the scene on every successful pickup.
            FindObjectOfType<GameStatistics>().itemsPicked++;
            return true;
        }

        return false;
    }

}
