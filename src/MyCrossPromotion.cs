/*
 * Puts a sprite cached in Constants onto this banner button's Image, chosen by the GameObject's
 * name, and wires clicks to OnClick with that same name.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCrossPromotion : MonoBehaviour {

	private Button thisButton;
	void Start () {

		GetComponent<Button> ().onClick.AddListener (() => {OnClick (this.gameObject.name);});
		if (this.gameObject.name == "MenuAds" && Constants.MenuAdsSprite != null)
		{
			this.GetComponent<Image>().sprite = Constants.MenuAdsSprite;
		}else if(this.gameObject.name == "SubMenuBanner" && Constants.SubmenuSprite != null)
		{
			this.GetComponent<Image>().sprite = Constants.SubmenuSprite;
		}else if(this.gameObject.name == "QuitMenuAd")
		{
			if(Constants.QuitAdsSprite != null)
			{
				this.GetComponent<Image>().sprite = Constants.QuitAdsSprite;
			}else
			{
				this.GetComponent<Image>().enabled = false;
			}
		}else
		{
			// Reached for any other name, and also for MenuAds or SubMenuBanner when their sprite
			// is null, so the whole parent is hidden; QuitMenuAd instead only disables its own
			// Image.
			this.transform.parent.gameObject.SetActive(false);
		}
	}

	void Update(){
	}

	public void SetMenuAdsImage(){
		GetComponent<Image>().sprite = Constants.MenuAdsSprite;
	}

	void OnClick(string name){
		switch(name){
			case "MenuAds":
				break;
			case "SubMenuBanner":
				break;
			case "QuitMenuAd":
				break;
			case "NextButton":
				break;
		}
	}


	void EnableMenuAds()
	{

	}

}
