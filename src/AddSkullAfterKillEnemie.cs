using UnityEngine;

public class AddSkullAfterKillEnemie : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void btnPressed()
    {
        // The object is destroyed after giving the item, so it can be pressed for the skull only
        // once.
        InventoryManager.Instance.addItemToInventory((int)Items.gameItems.skull); // + череп
        Destroy(gameObject);
    }
}
