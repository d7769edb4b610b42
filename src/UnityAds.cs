using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Asks the ad service for ads. A rewarded ad watched to the end unlocks item id of the menu
/// (0 sauce, 1 drink, 2 cheese), saves that menu's lock flags and rebuilds the menu.
/// </summary>
public class UnityAds : MonoBehaviour {

    public void _ShowAd() { Advertisement.Show("video"); }

    public void ShowRewardedAd(int menu, int id) {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => {
            if (result != ShowResult.Finished) return;
            if (menu == 0)
            {
                Core.main._isSaucelock[id] = false;
                PlayerPrefsX.SetBoolArray("_isSaucelock", Core.main._isSaucelock);
                Core.main._UpdateSideDish();
            }
            else if (menu == 1)
            {
                Core.main._isBeveragelock[id] = false;
                PlayerPrefsX.SetBoolArray("_isBeveragelock", Core.main._isBeveragelock);
                Core.main._UpdateDrink();
            }
            else
            {
                Core.main._isCheeseLock[id] = false;
                PlayerPrefsX.SetBoolArray("_isCheeseLock", Core.main._isCheeseLock);
                Core.main._UpdateCheese();
            }
        } });
    }
}
