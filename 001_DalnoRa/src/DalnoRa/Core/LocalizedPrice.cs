/*
 * Looks up a product in the store controller held by PuzzleMatchManager's IAP manager and reads
 * one metadata field: the display price string, the decimal price or the ISO currency code. If the
 * controller is not yet set or the id matches no product, each method returns a fallback instead:
 * "-", 0, or a fixed string for the currency code.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DalnoRa.Game.Common;
namespace DalnoRa.Core {
    public class LocalizedPrice : MonoBehaviour {
        public static string GetLocalizedPriceStringe(string id) {
            IStoreController storeController = PuzzleMatchManager.instance.IapManager.controller;


            if (storeController != null) {
                var product = storeController.products.WithID(id);

                if (product != null) {
                    var price = product.metadata.localizedPriceString;
                    return price;
                }
            }
            return "-";
        }
        public static decimal GetlLocalizedPrice(string id) {
            IStoreController storeController = PuzzleMatchManager.instance.IapManager.controller;


            if (storeController != null) {
                var product = storeController.products.WithID(id);

                if (product != null) {
                    var price = product.metadata.localizedPrice;
                    return price;
                }
            }

            // With zero as the fallback, an unknown product reads as free rather than failing.
            return 0m;
        }
        public static string GetIsoCurrencyCode(string id) {
            IStoreController storeController = PuzzleMatchManager.instance.IapManager.controller;

            if (storeController != null) {

                var product = storeController.products.WithID(id);

                if (product != null) {
                    var price = product.metadata.isoCurrencyCode;
                    return price;
                }
            }

            return "glass";
        }
    }



}
