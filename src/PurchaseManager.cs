using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Store script. Start sets the store up with the non-consumable ads-removal product; the "Yes"
/// button of AdsRemoveCanvas calls BuyRemoveAds. A bought non-consumable is passed on through
/// OnPurchaseNonConsumable, which ADSCheckPurchese listens to.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Product id of the ads removal in the store.
    /// </summary>
    public string _removeAdsID = "remove_ads";

    public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

    private IStoreController _storeController;
    private IExtensionProvider _storeExtension;

    void Start()
    {
        if (_storeController == null)
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(_removeAdsID, ProductType.NonConsumable);
            UnityPurchasing.Initialize(this, builder);
        }
    }

    bool IsInitialized()
    {
        return _storeController != null && _storeExtension != null;
    }

    /// <summary>
    /// "Yes" on AdsRemoveCanvas: buy the ads removal.
    /// </summary>
    public void BuyRemoveAds()
    {
        if (!IsInitialized())
        {
            print("Store not initialized");
            return;
        }
        Product product = _storeController.products.WithID(_removeAdsID);
        if (product != null && product.availableToPurchase)
        {
            print("Buying " + product.definition.id);
            _storeController.InitiatePurchase(product);
        }
        else
        {
            print("Product not found or not available: " + _removeAdsID);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        print("Store initialized");
        _storeController = controller;
        _storeExtension = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        print("Store initialization failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Only non-consumables are sold here; the listeners decide what the product gives.
        if (args.purchasedProduct.definition.type == ProductType.NonConsumable)
        {
            print("Purchased " + args.purchasedProduct.definition.id);
            if (OnPurchaseNonConsumable != null)
            {
                OnPurchaseNonConsumable(args);
            }
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        print("Purchase failed: " + (product != null ? product.definition.id : "?") + ", " + failureReason);
    }
}
