/*
 * Marks a purchase as in progress, then requests the unlock-all product.
 */
using UnityEngine;

public class UIUnlockAll : MonoBehaviour
{
    private void OnClick()
    {
        Database.Buying = true;
        AlleTro.Bridge.buyProduct(AppEventHandlerData.Instance.unlockAllProduct.productId);
    }
}
