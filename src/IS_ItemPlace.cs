/*
 * Inventory or storage slot that holds one item ID, with -1 meaning empty, and shows that item's
 * sprite. A left click with FastItemReposition held moves the item between the player inventory
 * and world storage through the handler. Otherwise a left click swaps the slot's item with the one
 * held by the mouse, subject to the allowed-ID list. Slots marked isOther hand their clicks to the
 * virtual Deeper hooks for subclasses. A right click spawns the item's prefab at ItemDropPosition
 * and empties the slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class IS_ItemPlace : IS_InteractableMouse
{

    public bool usedForInventory;

    public IS_ItemsStorage storage;
    public Image image;

    public bool isOther;


    /// <summary>
    /// Cleared every frame in UpdateIndividual, so a slot performs at most one swap per frame.
    /// </summary>
    public bool clickOnlyOneTime;

    public IS_StorageTypesHandler storageTypesHandler;
    public bool usingRestrictedItems;
    /// <summary>
    /// Consulted only when usingRestrictedItems is set.
    /// </summary>
    public List<int> allowedItemsIDs;

    public int itemID = -1;

    public override void StartIndividual()
    {
        GetTexture();
    }

    public override void UpdateIndividual()
    {
        clickOnlyOneTime = false;
    }

    public override void OnMouseClickLeftIndividual()
    {
        if (Input.GetButton("FastItemReposition"))
        {
            Debug.Log("imtemplaACE");
            if (storageTypesHandler != null)
            {
                if (usedForInventory)
                {
                    if(storageTypesHandler.TransferItemToWorldStorage(itemID))
                    {
                        GetItem(-1);
                    }
                }
                if (!usedForInventory)
                {
                    if (storageTypesHandler.TransferItemToPlayerInventory(itemID))
                    {
                        GetItem(-1);
                    }
                }
                // This return happens only when a handler is assigned; without one the click falls
                // through to the normal swap below.
                return;
            }
        }


        if (isOther)
        {
            OnMouseClickLeftIndividualDeeper();
            return;
        }

        if (!clickOnlyOneTime)
        {
            if (CanIPlace(storage.database.mouseItem.itemID))
            {
                clickOnlyOneTime = true;
                int lastItemID = 0;
                
                // Worked swap: the slot holds 3 and the mouse holds 7; lastItemID becomes 3, the
                // slot takes 7 and the mouse takes 3. With an empty mouse (-1), the slot empties
                // and the mouse picks up the item.
                lastItemID = itemID;
                GetItem(storage.database.mouseItem.itemID);
                storage.database.mouseItem.GetItem(lastItemID);

                // World-storage slots also refresh the physical storage after a swap.
                if (!usedForInventory)
                {
                    storageTypesHandler.UpdatePhysicalStorage();
                }
            }
        }
    }


    public virtual void OnMouseClickLeftIndividualDeeper()
    {

    }

    public virtual void OnMouseClickRightIndividualDeeper()
    {

    }



    public override void OnMouseClickRightIndividual()
    {
        if (isOther)
        {
            OnMouseClickRightIndividualDeeper();
        }
        else
        {
            DropItem();
        }
    }

    public override void OnMouseHoverIndividual()
    {

    }

    public void GetItem(int local_itemID)
    {
        itemID = local_itemID;

        GetTexture();

        storage.UpdateStorage();
    }

    public void DropItem()
    {
        Transform pos = GameObject.Find("ItemDropPosition").transform;
        // An empty slot spawns nothing, but it is still reset and storage is still updated.
        if (itemID != -1)
        {
            GameObject drop = (Instantiate(storage.database.items[itemID].itemPrefab, pos.position, pos.rotation) as GameObject);
            FindObjectOfType<GameStatistics>().itemsDropped++;
        }
        GetItem(-1);
        storage.UpdateStorage();
    }

    public void GetTexture()
    {
        image.sprite = storage.GetTexture(itemID);
    }

    public bool CanIPlace(int local_itemID)
    {
        if (!usingRestrictedItems)
        {
            return true;
        }
        else
        {
            // Accepting -1 lets a restricted slot be emptied by swapping with an empty mouse.
            if (local_itemID == -1)
            {
                return true;
            }
            for (int i = 0; i < allowedItemsIDs.Count; i++)
            {
                if (allowedItemsIDs[i] == local_itemID)
                {
                    return true;
                }
            }
        }
        return false;
    }


}
