/*
 * Runs an in-app purchase store page for chip packs with Unity IAP. Start picks a display-name
 * table and a product-ID set from the login state, registers the products as consumables and
 * starts initialization with this object as the listener. OnInitialized fills the page with one
 * item row per store product; a row click goes through a confirmation box to InitiatePurchase.
 * ProcessPurchase sends the receipt to the game server as JSON, and the server's reply arrives
 * through event 5 in OnPayCallback, which updates the balance and shows the result. The static
 * controller and pending product are shared by every page instance; OnDestroy clears the
 * controller so the next page initializes again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using ClientProto;

public class UIStorePage : MonoBehaviour, IStoreListener
{
    [SerializeField]
    private Button m_CloseButton;
    [SerializeField]
    private GameObject m_ProductContent;
    [SerializeField]
    private GameObject m_ProductItemPrefab;
    [SerializeField]
    private Sprite[] m_ChipsImageSprites;

    /// <summary>
    /// Static, so a later page instance sees it; Start skips all setup while it is non-null, and
    /// OnDestroy nulls it.
    /// </summary>
    public static IStoreController m_Controller = null;
    IGooglePlayStoreExtensions m_GooglePlayStoreExtensions;
    ITransactionHistoryExtensions m_TransactionHistoryExtensions;

    readonly string[] m_ProductIds = new string[]
    {
        "com.alsatro.chi.new.10000gold",
        "com.alsatro.chi.new.25000gold",
        "com.alsatro.chi.new.50000gold",
        "com.alsatro.chi.new.100000gold",
        "com.alsatro.chi.new.200000gold",
        "com.alsatro.chi.new.500000gold"
    };

    /// <summary>
    /// Template IDs whose "PF" prefix Start replaces in place with the channel ID, e.g.
    /// "PF.new.10000gold" with channel "abc" becomes "abc.new.10000gold". Field initializers give
    /// each instance fresh arrays, so the replace runs once per page.
    /// </summary>
    string[] m_NameChangeProductIds = new string[]
    {
        "PF.new.10000gold",
        "PF.new.25000gold",
        "PF.new.50000gold",
        "PF.new.100000gold",
        "PF.new.200000gold",
        "PF.new.500000gold"
    };

    string[] m_NameChangeProductIds_2 = new string[]
    {
        "PF.new2.10000gold",
        "PF.new2.25000gold",
        "PF.new2.50000gold",
        "PF.new2.100000gold",
        "PF.new2.200000gold",
        "PF.new2.500000gold"
    };
    
    readonly string[] m_ProductNames = new string[]
    {
        "10000gold",
        "25000gold",
        "50000gold",
        "100000gold",
        "200000gold",
        "500000gold"
    };
    /// <summary>
    /// Labels shown per row, matched to products by position; Start copies one of these three
    /// tables into _realProductNamesForShow.
    /// </summary>
    readonly string[] m_ProductNamesForShow = new string[]
    {
        "100,000",
        "275,000",
        "650,000",
        "1,400,000",
        "3,000,000",
        "8,000,000"
    };

    readonly string[] m_ProductNamesShowForSkin5AndSkin6 = new string[]
    {
        "100,000",
        "275,000",
        "650,000",
        "1,400,000",
        "3,000,000",
        "8,000,000"
    };

    /// <summary>
    /// These values are a hundredth of the other tables, the same scale that OnPayCallback applies
    /// to addMoney under the same puff and skin checks.
    /// </summary>
    readonly string[] m_ProductNamesShowForSkin6 = new string[]
    {
        "1,000",
        "2,750",
       "6,500",
        "14,000",
        "30,000",
        "80,000"
    };


    string[] _realProductNamesForShow;

    /// <summary>
    /// Item rows keyed by product definition ID, so it holds only the latest row for a repeated ID.
    /// </summary>
    Dictionary<string, UIStorePageItem> m_ProductItemsDic = new Dictionary<string, UIStorePageItem>();
    /// <summary>
    /// Static product that is set while a purchase is being handed to the server;
    /// PurchaseButtonClick refuses new purchases while it is set.
    /// </summary>
    public static Product m_ProductWaitServer = null;
    bool m_IsGooglePlayStoreSelected;
    bool m_IsCloudMoolahStoreSelected;
    bool m_FetchReceiptPayloadOnPurchase;
    bool m_PurchaseInProgress;

    /// <summary>
    /// Unity IAP callback after a successful Initialize: stores the controller and extensions,
    /// clears old rows, logs the products, then builds the rows.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("initialized success");
        m_Controller = controller;
        m_GooglePlayStoreExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();
        m_TransactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions>();
        Init();
        Debug.Log("Available items:");
        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                Debug.Log(string.Join("-",
                new[]
                    {
                        item.metadata.localizedTitle,
                        item.metadata.localizedDescription,
                        item.metadata.isoCurrencyCode,
                        item.metadata.localizedPrice.ToString(),
                        item.metadata.localizedPriceString,
                        item.transactionID,
                        item.receipt
                    }));
            }
        }
        // Rows are built after m_Controller is assigned because PurchaseButtonClick and the
        // logging both read it.
        OnProductLoadResponse(m_Controller.products.all);
        logProductDefinitions();

        m_ProductWaitServer = null;
    }

    /// <summary>
    /// The close listener is added before the early return, so a page opened while a controller
    /// exists can still close, but it builds no rows and does not subscribe to event 5.
    /// </summary>
    void Start()
    {
        m_CloseButton.onClick.AddListener(OnCloseClick);
        
        if (m_Controller != null)
        {
            Debug.Log("initialized ok");
            return;
        }

        // Display-name choice: skin 5 or 6 uses the skin5/6 table, and skin 6 with puff on
        // switches to the small-value table. Other skins use the default table, switching to the
        // small table for skin 3 or 7 with puff on.
        if ((LoginManager.IsSkin5 || LoginManager.IsSkin6))
        {
            _realProductNamesForShow = m_ProductNamesShowForSkin5AndSkin6;
            if ((LoginManager.GetInstance().IsPuffOn() && LoginManager.IsSkin6))
            {
                _realProductNamesForShow = m_ProductNamesShowForSkin6;
            }
        }
        else
        {
            _realProductNamesForShow = m_ProductNamesForShow;
            if (LoginManager.GetInstance().IsPuffOn() && LoginManager.IsSkin3OrSkin7())
            {
                _realProductNamesForShow = m_ProductNamesShowForSkin6;
            }
        }

        StandardPurchasingModule module = StandardPurchasingModule.Instance();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);
        m_IsGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay;
        m_IsCloudMoolahStoreSelected = false;

        string userId = LoginManager.GetInstance().ChannelId;
        string[] productIdsChoose = null;
        // With no channel ID the fixed m_ProductIds are used; otherwise the skin picks which
        // template set gets the channel prefix.
        if (string.IsNullOrEmpty(userId))
        {
            productIdsChoose = m_ProductIds;
        }
        else
        {
            if ((LoginManager.IsSkin5 || LoginManager.IsSkin6))
            {
                for (int i = 0; i < m_NameChangeProductIds.Length; i++)
                {
                    m_NameChangeProductIds[i] = m_NameChangeProductIds[i].Replace("PF", userId);
                }

                productIdsChoose = m_NameChangeProductIds;
            }
            else
            {
                for (int i = 0; i < m_NameChangeProductIds_2.Length; i++)
                {
                    m_NameChangeProductIds_2[i] = m_NameChangeProductIds_2[i].Replace("PF", userId);
                }

                productIdsChoose = m_NameChangeProductIds_2;
            }
           
        }
            for ( int i = 0; productIdsChoose != null && i < productIdsChoose.Length; ++i )
        {
            // The IDs entry maps the same string as the store-specific ID for Google Play, so the
            // store sees the ID as built here.
            builder.AddProduct(productIdsChoose[i], ProductType.Consumable, new IDs(){
				{ productIdsChoose[i], GooglePlay.Name},
            });
        }
        // Initialization is asynchronous; OnInitialized or OnInitializeFailed is called later on
        // this object.
        UnityPurchasing.Initialize(this, builder);
        Debug.Log("start initiialize now");
        // OnPayCallback receives the server's reply to the request sent in ProcessPurchase.
        GlobalEventNotify.GetInstanceWithoutCreate().Subscribe(5, OnPayCallback);
    }

    void Init()
    {
        DestroyProductItems();
    }

    void logProductDefinitions()
    {
        Product[] allProduct = m_Controller.products.all;
        foreach (Product product in allProduct)
        {
            Debug.Log(string.Format("id: {0}\nstore-specific id: {1}\ntype: {2}\nenabled: {3}\n",
                                    product.definition.id,
                                    product.definition.storeSpecificId,
                                    product.definition.type.ToString(),
                                    product.definition.enabled ? "enabled" : "disabled"));
        }
    }

    /// <summary>
    /// Nulling the static controller makes the next page instance run full store setup again in
    /// Start.
    /// </summary>
    void OnDestroy()
    {
        _realProductNamesForShow = null;
        m_Controller = null;
        GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(5, OnPayCallback);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        // Reasons without a case are only covered by the first log line.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("No products available for purchase!");
                break;
        }
        m_ProductWaitServer = null;
    }



    /// <summary>
    /// Called by Unity IAP when a purchase succeeds; it clears the in-progress flag and forwards
    /// product ID, receipt and transaction ID to the server.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log("Purchase OK: " + args.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + args.purchasedProduct.receipt);
        m_PurchaseInProgress = false;

        UIStorePage.m_ProductWaitServer = args.purchasedProduct;
        // Payouts are only logged; the chips come from the server reply.
        if (args.purchasedProduct.definition.payouts != null)
        {
            Debug.Log("Purchase complete, paying out based on defined payouts");
            foreach (var payout in args.purchasedProduct.definition.payouts)
            {
                Debug.Log(string.Format("Granting {0} {1} {2} {3}", payout.quantity, payout.typeString, payout.subtype, payout.data));
            }
        }

        CS_SUBS_ADD_CHIPS req = new CS_SUBS_ADD_CHIPS
        {
            cmd = 96,
            productId = args.purchasedProduct.definition.id,
            receipt = args.purchasedProduct.receipt,
            transactionID = args.purchasedProduct.transactionID
        };

        string jsonStr = JsonUtility.ToJson(req);
        NetWorkManager.Send(jsonStr, false);
        m_ProductWaitServer = null;
        // Complete tells Unity IAP the purchase is finished.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Handles event 5; data must be an SC_SUBS_ADD_CHIPS, otherwise the cast throws.
    /// </summary>
    void OnPayCallback(int _type, object data)
    {
        SC_SUBS_ADD_CHIPS _response = (SC_SUBS_ADD_CHIPS)data;

        LoginManager.GetInstance().SetAllCoin(_response.balance);
        if (LoginManager.GetInstance().IsPuffOn())
        {
            if (LoginManager.IsSkin6 || LoginManager.IsSkin3OrSkin7())
            {
                // Scales the shown amount to match the small display table, e.g. addMoney 275000
                // shows as 2750; the balance above is set unscaled.
                _response.addMoney = _response.addMoney / 100;
            }
        }

        ShowMessageBox(MessageBoxType.enMessageBoxType_OK, "Purchase Success", string.Format("Purchase {0} success.", CoinFormat.Grouped(_response.addMoney)), (result) =>
        {
            // Event 18 is fired only after the player dismisses the success box.
            GlobalEventNotify.GetInstance().Fire(18, null);
            PageManager.bas(PageManager.zt());
        });
        m_Controller.ConfirmPendingPurchase(m_ProductWaitServer);
        m_ProductWaitServer = null;
    }
    void OnCloseClick()
    {
        // Destroying the object runs OnDestroy, which clears the static controller and
        // unsubscribes from event 5.
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Unity IAP failure callback: logs store details, shows a failure box and clears both purchase
    /// flags so the player can try again.
    /// </summary>
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("purcase faild" + item.definition.id);
        Debug.Log(r);
        Debug.Log("Store specific error code: " + m_TransactionHistoryExtensions.GetLastStoreSpecificPurchaseErrorCode());
        // The description object is checked for null before its message is read.
        if (m_TransactionHistoryExtensions.GetLastPurchaseFailureDescription() != null)
        {
            Debug.Log("Purchase failure description message: " +
                m_TransactionHistoryExtensions.GetLastPurchaseFailureDescription().message);
        }
        ShowMessageBox(MessageBoxType.enMessageBoxType_OK, "Purchase Failed", string.Format("Purchase failed"), (result) =>
        {
            PageManager.bas(PageManager.zt());
        });
        m_PurchaseInProgress = false;
        m_ProductWaitServer = null;
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            StoreHelper.OnAppResume();
        }
    }


    /// <summary>
    /// Rebuilds all rows from the store's product list; row i uses display label i and sprite i.
    /// </summary>
    private void OnProductLoadResponse(Product[] allProduct)
    {
        DestroyProductItems();
        if (allProduct == null)
        {
            Debug.LogError("Have no products form server.");
            return;
        }
        for (int i = 0; i < allProduct.Length; i++)
        {
            GameObject gam = GameObject.Instantiate(m_ProductItemPrefab.gameObject) as GameObject;
            gam.transform.SetParent(m_ProductContent.transform, false);
            gam.SetActive(true);
            UIStorePageItem item = gam.GetComponent<UIStorePageItem>();
            item.InitStoreItem(_realProductNamesForShow[i], allProduct[i], PurchaseButtonClick
                , m_ChipsImageSprites[i < m_ChipsImageSprites.Length ? i : m_ChipsImageSprites.Length - 1]);
            m_ProductItemsDic[allProduct[i].definition.id] = item;
        }
    }

    /// <summary>
    /// Destroys each row object before clearing the dictionary so no row stays on screen without an
    /// entry.
    /// </summary>
    void DestroyProductItems()
    {
        foreach (var s in m_ProductItemsDic)
        {
            GameObject.Destroy(s.Value.gameObject);
        }
        m_ProductItemsDic.Clear();
    }

    /// <summary>
    /// Opens the message box page with PageManager.bax(PageManager.zt(), false); if no object or no
    /// UIMessageBoxPage comes back, nothing is shown and callback never runs.
    /// </summary>
    private void ShowMessageBox(MessageBoxType messBoxType,
    string caption, string msg, OnSelected callback)
    {
        GameObject mb = PageManager.bax(PageManager.zt(), false);
        if (mb)
        {
            UIMessageBoxPage uiMessagePage = mb.GetComponent<UIMessageBoxPage>();
            if (uiMessagePage != null)
            {
                uiMessagePage.ShowMessage(messBoxType, caption, msg, callback);
            }
        }
    }

    
    /// <summary>
    /// Row click handler; the guards run in order: pending server product, purchase in progress, no
    /// controller, unknown ID.
    /// </summary>
    public void PurchaseButtonClick(string productId)
    {
        if (m_ProductWaitServer != null)
        {
            ShowMessageBox(MessageBoxType.enMessageBoxType_OK, "Purchasing", string.Format("Please wait. Purchasing is in progress."), (result) =>
            {
                PageManager.bas(PageManager.zt());
            });
            return;
        }
        if (m_PurchaseInProgress == true)
        {
            Debug.Log("Please wait, purchase in progress");
            return;
        }
        if (m_Controller == null)
        {
            Debug.LogError("Purchasing is not initialized");
            ShowTipsPage("Store error");
            return;
        }
        if (m_Controller.products.WithID(productId) == null)
        {
            Debug.LogError("No product has id " + productId);
            ShowTipsPage("Store error");
            return;
        }
        // The label is found only by position in m_ProductIds; for an ID not in that array
        // productNameToshow stays empty in the prompt.
        string productNameToshow = string.Empty;
        for (int i = 0; i < m_ProductIds.Length; i++)
        {
            if (m_ProductIds[i].Equals(productId))
            {
                productNameToshow = _realProductNamesForShow[i];
            }
        }
        ShowMessageBox(MessageBoxType.enMessageBoxType_OK_CACNEL, "BUY"
         , string.Format("Do you want to buy {0} chips ?", productNameToshow), (result) =>
         {
             // The box is closed first for both OK and Cancel.
             PageManager.bas(PageManager.zt());
             switch (result)
             {
                 case MessageBoxResult.OK:
                     // Set before InitiatePurchase so a second click is ignored until
                     // ProcessPurchase or OnPurchaseFailed clears it.
                     m_PurchaseInProgress = true;
                     // The product is looked up again by ID inside the callback because the check
                     // above ran before the player confirmed.
                     var product = m_Controller.products.WithID(productId);

                     m_Controller.InitiatePurchase(product, "developerPayload");
                     break;
                 default:
                     break;
             }
         });
    }

    /// <summary>
    /// Same pattern as ShowMessageBox but opens the page from PageManager.zx(); nothing happens if
    /// the page or its UITipsPage is missing.
    /// </summary>
    void ShowTipsPage(string content)
    {
        GameObject gam = PageManager.bax(PageManager.zx(), false);
        if (gam)
        {
            UITipsPage page = gam.GetComponent<UITipsPage>();
            if (page != null)
            {
                page.SetContent(content, 1);
            }
        }
    }
}
