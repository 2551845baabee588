using UnityEngine;

/// <summary>
/// Actions that leave the game: links, ads and the store.
/// </summary>
public class TI {
	public static void ClickRate () {
		StUtil.ClickRate (null);
	}

	public static void ClickFace () {
		StUtil.ClickFace ();
	}

	public static void ClickBigkool (MonoBehaviour m) {
		StUtil.ClickBigKool (m);
	}

	public static void ClickOBVENEX () {
		StUtil.ClickALNELIN ();
	}

	public static void TryToShowFreeGem () {
		TW.I.AddFreeGem ();
	}

	public static void TryToShowVideoAds () {
		AdsService.ShowVideo (null);
	}

	public static void TryTobuyGem () {
		StoreService.Purchase ("gem", null);
	}
}
