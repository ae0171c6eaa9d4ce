/*
 * Shows the item held in hand as a HUD icon with an optional count label, rebuilding the icon from
 * a Resources prefab whenever the held item changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvInHandScript : MonoBehaviour
{

    public GameObject inHandContainer;

    private GameObject currItemInHandGO;
    private GameObject itemIhHandPrefab;

    public GameObject amountTextGO;

    
    public void setItemImage(int _state)//state - id of item
    {

        // Id 0 only hides the container. The previous icon stays inside it until the next nonzero
        // id destroys it.
        if (_state == 0)
        {
            inHandContainer.SetActive(false);
            amountTextGO.SetActive(false);
        }
        else
        {
            inHandContainer.SetActive(true);

            Destroy(currItemInHandGO);

            // The prefab path is built from the id, so id 3 loads "InventoryItems/item3". The icon
            // then gets the HUD alpha from GameSettings while keeping its RGB.
            itemIhHandPrefab = Resources.Load("InventoryItems/item" + _state) as GameObject;
            currItemInHandGO = Instantiate(itemIhHandPrefab, inHandContainer.transform);

            currItemInHandGO.transform.localPosition = new Vector3(0, 0, 0);

            Color col = currItemInHandGO.GetComponent<Image>().color;
            col.a = GameSettings.Instance.getAlphaHud();
            currItemInHandGO.GetComponent<Image>().color = col;

        }
       
    }

    public void setAmount(int amount)
    {
        if(amount < 2)//if 0 or 1 - don't show
        {
            amountTextGO.SetActive(false);
        }
        else
        {
            amountTextGO.SetActive(true);

            // Counts of 100 or more are capped in the label, so 150 shows "99+".
            if (amount < 100)
                amountTextGO.GetComponent<Text>().text = amount.ToString();
            else
                amountTextGO.GetComponent<Text>().text = "99+";
        }
    }
  
}
