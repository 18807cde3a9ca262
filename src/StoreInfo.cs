/*
 * Controls one store item, chosen by index. Ownership is a PlayerPrefs value stored under
 * GameManager.StoreProducts[index], where 1 means owned, and enabling the item shows either the
 * purchased button or the buy button. OnClick handles items bought with coins and OnIAPClick
 * handles real-money packs. Both open one confirmation popup, and only when none of GameManager's
 * store popup flags is set. The confirm callback tells the two paths apart by
 * InApp_CoinsPack_Index, which is -1 for coin purchases, then opens result popups that clear their
 * flags when dismissed.
 */
using RGPlugins;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StoreInfo : MonoBehaviour
{
    public GameObject BuyButton;
    public GameObject Purchasedbtn;
    public int index;

    /// <summary>
    /// Each Awake overwrites this, so it refers to the most recently awakened item.
    /// </summary>
    public static StoreInfo instance;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        m_storepopup = false;
        // Clears the shared confirmation flag, which OnClick and OnIAPClick both require to be
        // false.
        GameManager.SharedInstance.store_popup = false;

        if (PlayerPrefs.GetInt(GameManager.SharedInstance.StoreProducts[index]) == 1)
        {
            Purchased();
        }
        else
        {
            NotPurchased();
        }
    }

    internal bool m_storepopup = false;

    public void OnClick()
    {
        // Together the two pref checks require the stored value to be exactly 0, meaning the item
        // is not yet owned.
        if (PlayerPrefs.GetInt(GameManager.SharedInstance.StoreProducts[index]) != 1 && !GameManager.SharedInstance.store_popup &&
            !GameManager.SharedInstance.store_popup_success && !GameManager.SharedInstance.store_popup_Not_Succesfull &&
            !GameManager.SharedInstance.store_popup_insufficient_coins && PlayerPrefs.GetInt("" + GameManager.SharedInstance.StoreProducts[index]) == 0)
        {
            GameManager.SharedInstance.currentSelectedStore = (STORE)index;
            GameManager.SharedInstance.store_popup = true;
            // -1 marks a coin purchase for the confirm callback; OnIAPClick stores the item index
            // instead.
            GameManager.SharedInstance.InApp_CoinsPack_Index = -1;
            ConfirmationPopUp();
        }
    }

    public void OnIAPClick()
    {
        if (!GameManager.SharedInstance.store_popup && !GameManager.SharedInstance.store_popup_success &&
            !GameManager.SharedInstance.store_popup_Not_Succesfull && !GameManager.SharedInstance.store_popup_insufficient_coins)
        {
            //Check for internet connection before opening confirmation popup
            if (Application.internetReachability == NetworkReachability.NotReachable && GameManager.SharedInstance.isNetworkCheck)
            {
                GameManager.SharedInstance.isNetworkCheck = true;
                StartCoroutine(NetworkPopUp());
            }
            else
            {
                GameManager.SharedInstance.InApp_CoinsPack_Index = index;
                GameManager.SharedInstance.store_popup = true;
                ConfirmationPopUp();
            }
        }
    }

    /// <summary>
    /// Both buttons change only when both references are assigned.
    /// </summary>
    void Purchased()
    {
        if (Purchasedbtn != null && BuyButton != null)
        {
            Purchasedbtn.SetActive(true);
            BuyButton.SetActive(false);
        }

    }
    void NotPurchased()
    {
        if (Purchasedbtn != null && BuyButton != null)
        {
            Purchasedbtn.SetActive(false);
            BuyButton.SetActive(true);
        }

    }
    void ConfirmationPopUp()
    {
        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.TWO_BUTTON, "Are you sure you want to purchase ? ",
            string.Empty, () =>
            {
                GameManager.SharedInstance.store_popup = false;
                if (GameManager.SharedInstance.InApp_CoinsPack_Index == -1)
                {
                    // The result popup depends on the insufficient-coins flag as it stands after
                    // UnLock returns.
                    Store.SharedInstance.UnLock(GameManager.SharedInstance.currentSelectedStore);
                    if (GameManager.SharedInstance.store_popup_insufficient_coins)
                    {
                        StartCoroutine(InsufficientCoinsPopUp_());
                    }
                    else{
                        Purchased();
                        // Items with index below 4 are reported as batting, the rest as bowling.
                        if (index < 4)
                        {
                            RGAnalyticsManager.SendEvent("Store", "Batting", ((STORE)index).ToString(), 
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty, "Sink", "1", GameManager.SharedInstance.StoreCoinsDetails[index].ToString(), GameManager.SharedInstance.TotalCoinsEarned.ToString());
                        }
                        else
                        {
                            RGAnalyticsManager.SendEvent("Store", "Bowling", ((STORE)index).ToString(), 
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty, "Sink", "1", GameManager.SharedInstance.StoreCoinsDetails[index].ToString(), GameManager.SharedInstance.TotalCoinsEarned.ToString());
                        }
                        StartCoroutine(PurhcaseSuccessfulPopUp());
                    }
                }
                else
                {
                    // Real-money path: the product ID list is indexed by the pack index saved in
                    // OnIAPClick.
                    UnibillDemo.SharedInstance.PurchaseProduct(UnibillDemo.SharedInstance.ProductID[GameManager.SharedInstance.InApp_CoinsPack_Index]);
                }
            }
        , () =>
        {
            // Cancelling clears the popup flag and the pack index and resets both back-key flags.
            GameManager.SharedInstance.store_popup = false;
            GameManager.SharedInstance.InApp_CoinsPack_Index = -1;
            gui.isBackKeyPressed = false;
            GameManager.SharedInstance.isbackkey = false;
        });
    }

    IEnumerator InsufficientCoinsPopUp_()
    {
        // Yielding once delays the popup to the next frame, after the confirmation callback that
        // started this coroutine has returned.
        yield return 0;

        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, "Insufficient coins",
            string.Empty, () =>
            {
                GameManager.SharedInstance.store_popup_insufficient_coins = false;
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
            }
        , null);
    }

    IEnumerator PurhcaseSuccessfulPopUp()
    {
        yield return 0;


        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, "Purchase successful.",
            string.Empty, () =>
            {
                GameManager.SharedInstance.store_popup_success = false;
                // Dismissal refreshes the store coin display through StorePanel.
                StorePanel.instance.UpdateStoreCoins();
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
            }
       , null);
    }

    IEnumerator PurhcaseNotSuccessfulPopUp()
    {
        yield return 0;

        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, "Purchase not successful.",
            string.Empty, () =>
            {
                // Clears the not-successful flag so store clicks are accepted again.
                GameManager.SharedInstance.store_popup_Not_Succesfull = false;
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
            }
       , null);
    }

    IEnumerator NetworkPopUp()
    {
        yield return 0;

        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, "Network not reachable. \nTry after sometime.",
            string.Empty, () =>
            {
                GameManager.SharedInstance.isNetworkCheck = false;
                gui.isBackKeyPressed = false;
                GameManager.SharedInstance.isbackkey = false;
            }
       , null);
    }
}
