/*
 * A store button. It grows by 10% on hover, returns to the scale captured in Start on exit or
 * click, and on click buys its SKU. Success shows a confirmation, adds coin gold and hides the
 * store dialog, and failure shows a failure message.
 */
using UnityEngine;

public class InappButton : MonoBehaviour {
    public string sku;
    public int coin;
    private Vector3 saveScale;

    // Use this for initialization
    void Start () {
        // Captured once, so repeated hovers each start from this scale and the 1.1 growth does not
        // compound.
        saveScale = transform.localScale;
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void OnMouseEnter()
    {
        transform.localScale *= 1.1f;
    }

    public void OnMouseExit()
    {
        transform.localScale = saveScale;
    }

    public void OnMouseUpAsButton()
    {
        transform.localScale = saveScale;
        ClickBuy();
    }

    void ClickBuy()
    {
        Singleton<InAppManager>.Instance.PurchaseProduct(sku, (shop) => {
            if(shop.success) {
                Singleton<DialogConfirm>.Instance.Show("Payment Success!");
                Singleton<GoldInapp>.Instance.UpdateGold(coin);
                Singleton<DialogInapp>.Instance.Hide();
            }
            else {
                Singleton<DialogConfirm>.Instance.Show("Payment Fail!");
            }
        });
	}
}
