using UnityEngine;
using UnityEngine.Purchasing;
using BackEnd;

using CodeStage.AntiCheat.ObscuredTypes;

public class InAppPurchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the store handles are shared by every instance, and a later instance's
    /// InitializePurchasing returns early once they are set.
    /// </summary>
    private static IStoreController storeController;
    private static IExtensionProvider extensionProvider;

    // 스토어 제품 ID를 정의합니다.
    public const string productId1 = "gem_100";
    public const string productId2 = "gem_312";
    public const string productId3 = "gem_525";
    public const string productId4 = "gem_1060";
    public const string productId5 = "gem_3210";
    public const string productId6 = "gem_5500";
    public const string productId7 = "month_gem";
    public const string productId8 = "ad_remove";
    public const string productId9 = "unlimited_map";

    private void Awake()
    {
        InitializePurchasing(); //인앱 초기화

        if (!Backend.IsInitialized) //뒤끝 초기화.
        {
            Backend.Initialize(backendCallback);
        }
        else
        {
            // With the backend already initialized the callback is invoked directly, so it runs on
            // both paths.
            backendCallback();
        }
    }

    void backendCallback()
    {
    } //End of Funcion

    private bool IsInitialized() //인앱 초기화 여부 체크
    {
        // Both fields are set together only in OnInitialized, so this stays false until the store
        // reports success.
        return storeController != null && extensionProvider != null;
    }

    /// <summary>
    /// Each product registers the same ID string for both the Apple and Google stores, so renaming
    /// a constant changes the store ID and the matching ProcessPurchase case together.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized()) // 이미 초기화 되어있으면 리턴.
        {
            return;
        }

        // ①제품을 추가하고 IAP 서비스에 연결합니다.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //판매 품목 : 젬 100 (productId1) (소비)
        builder.AddProduct(productId1, ProductType.Consumable, new IDs()
        {
            { productId1, AppleAppStore.Name},
            { productId1, GooglePlay.Name}
        });

        //판매 품목 : 젬 312 (productId2) (소비)
        builder.AddProduct(productId2, ProductType.Consumable, new IDs()
        {
            { productId2, AppleAppStore.Name},
            { productId2, GooglePlay.Name}
        });

        //판매 품목 : 젬 525 (productId3) (소비)
        builder.AddProduct(productId3, ProductType.Consumable, new IDs()
        {
            { productId3, AppleAppStore.Name},
            { productId3, GooglePlay.Name}
        });

        //판매 품목 : 젬 1060 (productId4) (소비)
        builder.AddProduct(productId4, ProductType.Consumable, new IDs()
        {
            { productId4, AppleAppStore.Name},
            { productId4, GooglePlay.Name}
        });

        //판매 품목 : 젬 3210 (productId5) (소비)
        builder.AddProduct(productId5, ProductType.Consumable, new IDs()
        {
            { productId5, AppleAppStore.Name},
            { productId5, GooglePlay.Name}
        });

        //판매 품목 : 젬 5500 (productId6) (소비)
        builder.AddProduct(productId6, ProductType.Consumable, new IDs()
        {
            { productId6, AppleAppStore.Name},
            { productId6, GooglePlay.Name}
        });

        //판매 품목 : 한달 젬 제품 (productId7) (소비)
        builder.AddProduct(productId7, ProductType.Consumable, new IDs()
        {
            { productId7, AppleAppStore.Name},
            { productId7, GooglePlay.Name}
        });

        //판매 품목 : 광고제거 제품 (소비)
        builder.AddProduct(productId8, ProductType.Consumable, new IDs()
        {
            { productId8, AppleAppStore.Name},
            { productId8, GooglePlay.Name}
        });

        //판매 품목 : 무제한 맵 제품 (소비)
        builder.AddProduct(productId9, ProductType.Consumable, new IDs()
        {
            { productId9, AppleAppStore.Name},
            { productId9, GooglePlay.Name}
        });

        // ②구매 가능 제품을 사용하여 Unity-IAP를 초기화합니다.
        // 초기화를 마치면 OnInitialized를 호출합니다.실패하면 OnInitializeFailed를 호출합니다.
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productId)
    {
        storeController.InitiatePurchase(productId); // the goods come through ProcessPurchase once paid
    } //End of Funcion

    public void Buy_InApp_Gem_100()
    {
        BuyProductID(productId1);
    }
    public void Buy_InApp_Gem_312()
    {
        BuyProductID(productId2);
    }
    public void Buy_InApp_Gem_525()
    {
        BuyProductID(productId3);
    }
    public void Buy_InApp_Gem_1060()
    {
        BuyProductID(productId4);
    }
    public void Buy_InApp_Gem_3210()
    {
        BuyProductID(productId5);
    }
    public void Buy_InApp_Gem_5500()
    {
        BuyProductID(productId6);
    }
    public void Buy_InApp_Month_Gem()
    {
        BuyProductID(productId7);
    }
    public void Buy_InApp_Remove_Ad()
    {
        BuyProductID(productId8);
    }
    public void Buy_InApp_Unlimited_Map()
    {
        BuyProductID(productId9);
    }



    //IOS 구매 복원 (iOS만 Complete 옵션 제공)
    public void RestorePurchase()
    {
        if (!IsInitialized())
        {
            // ..플러그인이 초기화되어 있지 않습니다.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // iOS 및 Mac에서만 작동합니다.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // 애플 전용 확장 기능을 가져옵니다.
            var apple = extensionProvider.GetExtension<IAppleExtensions>();

            // 구매 복원을 요청합니다.
            apple.RestoreTransactions((result) =>
            {
                // result only reports whether the restore request went through; restored items
                // themselves arrive through ProcessPurchase.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //초기화 성공
    public void OnInitialized(IStoreController sc, IExtensionProvider ep)
    {
        //초기화 성공후 성공 로그 발생
        Debug.Log("OnInitialized : PASS");

        // 초기화를 마치고 제품 상태에 액세스 할 수 있도록 저장.
        storeController = sc;

        // 플랫폼별 확장 기능에 액세스 할 수 있도록 저장.
        extensionProvider = ep;
    }

    //초기화 실패
    public void OnInitializeFailed(InitializationFailureReason reason)
    {
        //초기화 실패후 실패 로그 발생
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + reason);
    }

    //구매 성공
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // This result alone decides whether anything is granted; the product ID plays no part
        // until the switch below.
        var googleReceiptResult = Backend.Receipt.IsValidateGooglePurchase(args.purchasedProduct.receipt, "receiptDescription");
        ObscuredBool googlePurchaseSuccess = googleReceiptResult.IsSuccess();

        if (googlePurchaseSuccess)
        {
            //성공
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Inside this branch googlePurchaseSuccess is always true, so every MainServer call
            // receives true. An ID with no case here is validated but grants nothing.
            switch (args.purchasedProduct.definition.id) //구매성공 여부 MainServer로 전송
            {
                case productId1:
                    {
                        MainServer.mainServer_static.InApp_Gem_100(googlePurchaseSuccess);
                        break;
                    }
                case productId2:
                    {
                        MainServer.mainServer_static.InApp_Gem_312(googlePurchaseSuccess);
                        break;
                    }
                case productId3:
                    {
                        MainServer.mainServer_static.InApp_Gem_525(googlePurchaseSuccess);
                        break;
                    }
                case productId4:
                    {
                        MainServer.mainServer_static.InApp_Gem_1060(googlePurchaseSuccess);
                        break;
                    }
                case productId5:
                    {
                        MainServer.mainServer_static.InApp_Gem_3210(googlePurchaseSuccess);
                        break;
                    }
                case productId6:
                    {
                        MainServer.mainServer_static.InApp_Gem_5500(googlePurchaseSuccess);
                        break;
                    }
                case productId7:
                    {
                        MainServer.mainServer_static.Shop_Month_Gem(googlePurchaseSuccess);
                        break;
                    }
                case productId8:
                    {
                        MainServer.mainServer_static.Shop_Remove_Ad(googlePurchaseSuccess);
                        break;
                    }
                case productId9:
                    {
                        MainServer.mainServer_static.Shop_Unlimited_Map(googlePurchaseSuccess);
                        break;
                    }
            }
        }
        else
        {
            // 구매 영수증 확인 실패
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            Debug.Log("비정상 영수증");
        }

        // Complete is returned on both paths, so the store treats the transaction as finished
        // either way and will not deliver it again.
        return PurchaseProcessingResult.Complete; // 완료
    }

    //구매 실패
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        //실패후 실패 로그 발생
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
