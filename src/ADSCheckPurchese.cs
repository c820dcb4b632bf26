/*
 * Listens for non-consumable purchases reported by PurchaseManager's static event and, when one
 * arrives, tells the scene's MenuGlav to remove ads and sets _ads_removed.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class ADSCheckPurchese : MonoBehaviour
{
    public bool _recshow;
    private MenuGlav _menuGL;
    public bool _ads_removed;
    void Start()
    {
        _menuGL = FindObjectOfType<MenuGlav>();
        // The handler is attached in Start, so purchases are heard only after this component has
        // started.
        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
    }
    public void Chekads()
    {
        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
    }

    private void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        _menuGL.AdsRemove();
        _ads_removed = true;
    }
}
