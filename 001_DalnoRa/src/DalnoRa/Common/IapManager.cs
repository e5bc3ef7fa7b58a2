using UnityEngine;
using UnityEngine.Purchasing;

namespace DalnoRa.Common
{
    /// <summary>
    /// Sets up the store with the products of the game configuration and gives the popups its
    /// controller to start purchases with.
    /// </summary>
    public class IapManager : MonoBehaviour, IStoreListener
    {
        public IStoreController controller;
        private IExtensionProvider extensions;

        private void Start()
        {
            var config = Game.Common.PuzzleMatchManager.instance.gameConfig;
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (var item in config.saleItem)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.safeItem)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.spinWheelItem)
            {
                builder.AddProduct(item.storeId, ProductType.Consumable);
            }
            foreach (var item in config.subscriptionItem)
            {
                builder.AddProduct(item.storeId, ProductType.Subscription);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public void RestoreButtonClick()
        {
            extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("restore purchases: " + result));
        }

        public void OnInitialized(IStoreController storeController, IExtensionProvider extensionProvider)
        {
            controller = storeController;
            extensions = extensionProvider;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("store not available: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("purchase failed: " + product.definition.id + " (" + reason + ")");
        }
    }
}
