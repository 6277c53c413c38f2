using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;




#if UNITY_EDITOR
using UnityEditor;
#endif
using TMPro;

public class CharacterSelectionController : MonoBehaviour
{

    public List<GUICharacter> guiCharacterList = new List<GUICharacter>(1);

    #region Characters
     int currentCharacterNumber = 1;
     int PreviousCharacterNumber;

    public ScreenName screenName;

    public List<string> strings = new List<string>();




    #endregion
    #region progress Bars
    public Slider accuracyProgressBar;
    public Slider demageProgressBar;
    public Slider fireRateProgressBar;
    public Slider reloadeProgressBar;
    #endregion
    #region Mystic Character Buy button
    public Text buyBulletPrice;
    public Text labelCharacterPrice;
    #endregion
    #region TotalGernades And Coin TextBox
    public TextMeshProUGUI textTotalCoin;
    public TextMeshProUGUI gernadeInfoText;
    public TextMeshProUGUI textTotalGernade;
    public Text characterName;
    public int GernadePrice;
    #endregion


    public bool isProgressBar=false;





    private int CurrentItemIndex = 0;
    public GameObject panelSliderScreen;
    public GameObject panelOneScreen;
    public GameObject panelButtonScreen;

    // Use this for initialization
    void Start()
    {
      
    }

    public void Init()
    {
        currentCharacterNumber = 0;
        currentCharacterNumber = Singleton<DataManager>.Instance.SelectedItem;
        CurrentItemIndex = 0;
        Singleton<DataManager>.Instance.SelectedItem = 0;
        Singleton<DataManager>.Instance.charaterSelection = gameObject;
        SetAllItemData();

        Singleton<AdsManager>.Instance.DisplayAdsInMiddle();
    }

    public void Exit()
    {
        HideCharacter();
    }

    // Update is called once per frame
    void Update()
    {
        SetProgressBarValue();
    }




    public void OnBonusButtonClick()
    {
        Singleton<DataManager>.Instance.isSpinMenu = false;
        GameManager.Instance.ChangeState(GameManager.State.BONUS);
    }

    public void OnGunSelectedButton(int selectedCharacterNumber)
    {
        WeaponManger.Instance.SelectedWeapon = selectedCharacterNumber + 2;
        GameManager.Instance.ChangeState(GameManager.State.LOADING);
        Debug.Log("Hello button is Pressed" + currentCharacterNumber);

    }

    /// <summary>
    /// Starts the game.
    /// </summary>

    public void StartGame()
    {
        GameManager.Instance.ChangeState(GameManager.State.LOADING);
    }

    public void buyBulletButtonClick()
    {
        BuyItem();
    }

    public void OnItemBuyButtonClick()
    {
        BuyItem();
    }

    public void OnBackButtonClick()
    {
        GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
    }

    public void OnGernadeBuyButtonClick()
    {
        if (GernadePrice <= Singleton<DataManager>.Instance.TotalCoin)
        {
            Singleton<DataManager>.Instance.TotalCoin = Singleton<DataManager>.Instance.TotalCoin - GernadePrice;
            WeaponManger.Instance.TotalGernades++;
            Debug.Log("Gernade Price" + GernadePrice);

            if (textTotalCoin != null)
            {
                textTotalCoin.text = Singleton<DataManager>.Instance.TotalCoin.ToString();
            }

            if (textTotalGernade != null)
            {
                textTotalGernade.text = WeaponManger.Instance.TotalGernades.ToString();
            }
        }
        else
        {
            gernadeInfoText.GetComponent<TextFlicker>().StartBlinking("Not Enough Coins");
        }
    }

    #region Basic Screen Function

    private void HideCharacter()
    {
        if (guiCharacterList.Count > 0)
        {
            for (int i = 0; i < guiCharacterList.Count; i++)
            {
                if (guiCharacterList[i].charaterGameObject == null)
                {
                    Debug.LogError("Please Add Character at Index :   " + i);
                }
                guiCharacterList[i].charaterGameObject.SetActive(false);
            }
        }

    }

    private void ShowCharacter()
    {
        if (guiCharacterList.Count > 0)
        {
            for (int i = 0; i < guiCharacterList.Count; i++)
            {
                if (guiCharacterList[i].charaterGameObject == null)
                {
                    Debug.LogError("Please Add Character at Index :   " + i);
                }
                guiCharacterList[i].charaterGameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets the character status.  mystri disable and Item unlock
    /// </summary>
    /// <param name="num">Number.</param>
    public void SetDirectMystryCharacter(int num)
    {
        if (guiCharacterList[num].isMystricDisableItem)
        {
            if (guiCharacterList[num].isunlock || guiCharacterList[num].isFree)
            {
                guiCharacterList[num].MystryNguiSprite.SetActive(false);
                guiCharacterList[num].charaterGameObject.SetActive(true);
                return;
            }
        }

        if (guiCharacterList[num].isMystricDisableItem)
        {
            if (!guiCharacterList[num].isunlock || !guiCharacterList[num].isFree)
            {
                guiCharacterList[num].MystryNguiSprite.SetActive(true);
                guiCharacterList[num].charaterGameObject.SetActive(false);
                Debug.Log("mystry Disable ");
                return;
            }

        }
    }



    private void BuyItem()
    {
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            OnGunSelectedButton(currentCharacterNumber);
            Debug.Log("Selected Gun Is ------------>" + Singleton<DataManager>.Instance.SelectedItem);
        }
        else
        {
            PurchaseNow();
        }
    }


	void PurchaseNow() {
	}


	public void PurchaseSucess(){
		Debug.Log ("Buy Character " + guiCharacterList [currentCharacterNumber].CharacterName);
		Singleton<DataManager> .Instance.SetCharacter("Character" + currentCharacterNumber);
		guiCharacterList [currentCharacterNumber].isunlock = true;
		if (guiCharacterList [currentCharacterNumber].isplaceReview) {
			guiCharacterList [currentCharacterNumber].ReviewSprite.SetActive (false);
		}
	}






    #endregion

    #region Progressbar
    public void SetValueForCharacter()
    {
        switch (currentCharacterNumber)
        {
            case 1:
                SetProgressBarValue();
                break;
            case 2:
                SetProgressBarValue();
                break;
            case 3:
                SetProgressBarValue();
                break;
            case 4:
                SetProgressBarValue();
                break;
            case 5:
                SetProgressBarValue();
                break;
            case 6:
                SetProgressBarValue();
                break;

        }
    }
    #endregion



    public void SetItemData()
    {
        foreach (GUICharacter item in guiCharacterList)
        {
            if (!item.isFree)
            {
                Debug.Log("DataManager.Instance.GetCharacter" + Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemIndex));
                item.isunlock = Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemIndex);
            }
            CurrentItemIndex++;
        }
        CurrentItemIndex = 0;
    }

    private void SetMystryItem()
    {
    }

    private void SetProgressBarValue()
    {
    }



    #region To Be Remove Code
    private void AddNew()
    {
        guiCharacterList.Add(new GUICharacter());
    }

    private void Remove(int index)
    {
        guiCharacterList.RemoveAt(index);
    }
    #endregion


    #region Character Selection
    public void SelectCharacter1()
    {
        currentCharacterNumber = 0;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 2;
            StartGame();
        }
    }

    public void SelectCharacter2()
    {
        currentCharacterNumber = 1;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 3;
            StartGame();
        }
        else 
            if (guiCharacterList[currentCharacterNumber].isplaceReview) {
			if (Singleton<WebManager>.Instance.CurrentGameData.Islive == 0) {
				InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.gun2");
				Singleton<DataManager>.Instance.isPurchaseFromGamePlay = false;
			} else if (Singleton<WebManager>.Instance.CurrentGameData.Islive == 1) {
				if (Singleton<DialogManager>.Instance.IsReviewPlaced == 1 && Singleton<DialogManager>.Instance.ReviewProcessCanceled == 0) {
					PurchaseSucess ();
				} else if (Singleton<DialogManager>.Instance.IsReviewPlaced == 1 && Singleton<DialogManager>.Instance.ReviewProcessCanceled == 1) {
					Singleton<DataManager>.Instance.isPurchaseFromGamePlay = false;
					InAppManager.Instance.PurchaseItem ("com.melrolia.armyfpspix.gun2");
				} else {
					
					Singleton<DialogManager>.Instance.DisplayLikeGameDialogs ();

				}




			}


		}
    }

    public void SelectCharacter3()
    {
        currentCharacterNumber = 2;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 4;
            StartGame();
        }
        else
        {
            Singleton<DataManager>.Instance.isPurchaseFromGamePlay = false;
            InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.gun3");
        }
    }

    public void SelectCharacter4()
    {
        currentCharacterNumber = 3;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 5;
            StartGame();
        }
        else
        {
            Singleton<DataManager>.Instance.isPurchaseFromGamePlay = false;
            InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.gun4");
        }
    }

    public void SelectCharacter5()
    {
        currentCharacterNumber = 4;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 6;
            StartGame();
        }
        else
        {
            OnBonusButtonClick();

        }
    }

    public void SelectCharacter6()
    {
        currentCharacterNumber = 5;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 7;
            StartGame();
        }
        else
        {
            if (Singleton<DataManager>.Instance.TotalCoin >= 25)
            {
                PurchaseSuccess6();
            }
            else
            {
                guiCharacterList[currentCharacterNumber].textItemInfo.GetComponent<TextFlicker>().StartBlinking("Not Enough Coins");

            }
        }
    }

    public void SelectCharacter7()
    {
        currentCharacterNumber = 6;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            WeaponManger.Instance.SelectedWeapon = 8;
            StartGame();
        }
    }




    public void PurchaseSuccess5()
    {
        Singleton<DataManager>.Instance.SetCharacter("Character4");
        guiCharacterList[4].isunlock = true;
        SetDirectMystryCharacter(4);

        Debug.Log("4 Number Character unlock ");
    }

    private void PurchaseSuccess6()
    {
        Singleton<DataManager>.Instance.TotalCoin = Singleton<DataManager>.Instance.TotalCoin - 25;
        textTotalCoin.text = Singleton<DataManager>.Instance.TotalCoin.ToString();
        Singleton<DataManager>.Instance.SetCharacter("Character5");
        guiCharacterList[5].isunlock = true;
        guiCharacterList[5].firstBuyButton.SetActive(false);
        guiCharacterList[5].SecondBuyButton.SetActive(true);
        guiCharacterList[5].textItemInfo.GetComponent<TextFlicker>().StartBlinking("Purchase Success");

        Debug.Log("5 Number Character Purchase ");
    }
    #endregion

    #region OnBasedAchitexcheur
    public void SetAllItemData()
    {

        if (textTotalCoin != null)
        {
            textTotalCoin.text = Singleton<DataManager>.Instance.TotalCoin.ToString();
        }

        if (textTotalGernade != null)
        {
            textTotalGernade.text = WeaponManger.Instance.TotalGernades.ToString();
        }
        SelectScreen();
        foreach (GUICharacter item in guiCharacterList)
        {
            if (!item.isFree)
            {
                Debug.Log("DataManager.Instance.GetCharacter" + Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemIndex));
                item.isunlock = Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemIndex);
                if (item.isMystricDisableItem)
                {
                    if (screenName != ScreenName.BUTTON_SCREEN)
                    {
                        SetMystryItemForCharacter(CurrentItemIndex);
                    }
                }
            }
            //Sets the First Select Character
            if (CurrentItemIndex == Singleton<DataManager>.Instance.SelectedItem)
            {
                item.isItemSelected = true;
                currentCharacterNumber = CurrentItemIndex;
                if (screenName == ScreenName.BUTTON_SCREEN)
                {
                    if (item.isMystricDisableItem&&item.isunlock)
                    {
                        item.charaterGameObject.SetActive(true);
                        item.MystryNguiSprite.SetActive(false);
                    }
                    else if (item.isMystricDisableItem && !item.isunlock)
                    {
                        item.charaterGameObject.SetActive(false);
                        item.MystryNguiSprite.SetActive(true);
                    }
                    else
                    {
                        item.charaterGameObject.SetActive(true);
                    }
                  
                }
          
            }
            else
            {
                item.isItemSelected = false;

                if (screenName == ScreenName.BUTTON_SCREEN)
                {
                    item.charaterGameObject.SetActive(false);
                }

               
            }


            //Review Section Is avaible
            if (item.isplaceReview && item.isunlock || item.isFree)
            {
                if (item.ReviewSprite != null)
                {
                    item.ReviewSprite.SetActive(false);
                }
            }else if (item.isplaceReview && !item.isunlock)
            {
                if (item.ReviewSprite != null)
                {
                    item.ReviewSprite.SetActive(true);
                }
            }else
            {
                if (item.ReviewSprite != null)
                {
                    item.ReviewSprite.SetActive(false);
                }
            }



            //Set Second Buy Button For Item
            if (item.isSecodBuyButton)
            {
                if (item.isunlock || item.isFree)
                {
                    item.firstBuyButton.SetActive(false);
                    item.SecondBuyButton.SetActive(true);
                }
                else
                {
                    item.firstBuyButton.SetActive(true);
                    item.SecondBuyButton.SetActive(false);
                }
            }

            if (item.isDisplayName)
            {
                item.textItemName.text = item.CharacterName;
            }

            if (item.isDisplayPrice)
            {
                item.textItemPrice.text = item.characterPrice.ToString();
            }

            if (item.isItemInfo)
            {
                if (item.isunlock || item.isFree)
                {
                    if (!item.isItemSelected)
                    {
                        item.textItemInfo.text = string.Empty;
                    }
                    else
                    {
                        item.textItemInfo.text = string.Empty;
                    }
                }
                else
                {
                    item.textItemInfo.text = string.Empty;
                }
            }

            if (screenName != ScreenName.BUTTON_SCREEN)
            {
                SetDirectMystryCharacter(CurrentItemIndex);
            }
            CurrentItemIndex++;
        }
        CurrentItemIndex = 1;
    }

    public void onSelectCharacterButtonClick(int currentNumber)
    {
        SelectCharacter(currentNumber);

    }

    private void SelectCharacter(int itemNum)
    {
        currentCharacterNumber = itemNum;
    }


    private void SetMystryItemForCharacter(int characterNum)
    {
        if (guiCharacterList[characterNum].isunlock)
        {
                guiCharacterList[characterNum].MystryNguiSprite.SetActive(false);
                guiCharacterList[characterNum].charaterGameObject.SetActive(true);
        }
        else
        {
            guiCharacterList[characterNum].MystryNguiSprite.SetActive(true);
            guiCharacterList[characterNum].charaterGameObject.SetActive(false);
        }
    }
    #endregion

    private void SelectScreen()
    {
        switch (screenName)
        {
            case ScreenName.BUTTON_SCREEN:
                ActivatePanel(true, false, false);
                break;
            case ScreenName.SLIDER_SCREEN:
                ActivatePanel(false, true, false);
                break;
            case ScreenName.ONE_SCREEN:
                ActivatePanel(false, false, true);
                break;

        }
    }

    private void ActivatePanel(bool isButtonScreen,bool isSliderScreen,bool isOneScreen)
    {
        if (panelButtonScreen != null)
        {
            panelButtonScreen.SetActive(isButtonScreen);
        }
        if (panelSliderScreen != null)
        {
            panelSliderScreen.SetActive(isSliderScreen);
        }
        if (panelOneScreen != null)
        {
            panelOneScreen.SetActive(isOneScreen);
        }
    }

    public void OnNextButtonClick()
    {
        if (currentCharacterNumber < guiCharacterList.Count -1)
        {
            PreviousCharacterNumber = currentCharacterNumber;
            currentCharacterNumber++;
            SetValueForButtonScreen();
        }
    }
    public void OnPreviousButtonClick()
    {
        if (currentCharacterNumber >= 1)
        {
            PreviousCharacterNumber = currentCharacterNumber;
            currentCharacterNumber--;
            SetValueForButtonScreen();

        }
    }


    private void SetValueForButtonScreen()
    {
        if (guiCharacterList.Count>0)
        {
            if (guiCharacterList[PreviousCharacterNumber].isMystricDisableItem && !guiCharacterList[PreviousCharacterNumber].isunlock)
            {
                guiCharacterList[PreviousCharacterNumber].MystryNguiSprite.SetActive(false);

            }
            else
            {
                guiCharacterList[PreviousCharacterNumber].charaterGameObject.SetActive(false);
            }

            if (guiCharacterList[currentCharacterNumber].isMystricDisableItem && !guiCharacterList[currentCharacterNumber].isunlock)
            {
                guiCharacterList[currentCharacterNumber].charaterGameObject.SetActive(false);
                guiCharacterList[currentCharacterNumber].MystryNguiSprite.SetActive(true);
            }
            else
            {
                guiCharacterList[currentCharacterNumber].charaterGameObject.SetActive(true);
                if (guiCharacterList[currentCharacterNumber].MystryNguiSprite != null)
                {
                    guiCharacterList[currentCharacterNumber].MystryNguiSprite.SetActive(false);
                }
            }
            SetCharacterForButtonScreen();
        }
    }

    private void SetCharacterForButtonScreen()
    {
        
    }






    #region    Sub Classes

    [System.Serializable]
    public class GUICharacter
    {
        public string CharacterName;
        public GameObject charaterGameObject;
        public GameObject firstBuyButton;
        public GameObject SecondBuyButton;
        public int characterPrice;
        public int bulletPrice;
        public bool isSecodBuyButton;
        public bool isFree;
        public bool isMystric;
        public bool isMystricDisableItem;
        public bool isunlock;
        public bool isBuyBullet;
        public bool isProgressBars;
        public bool isSliderMenu;
        public bool isSliderAdvanveMenu;
        public bool isButtonSlideMenu;
        public bool isDisplayName;
        public bool isDisplayPrice;
        public Texture2D MystryTexture;
        public GameObject MystryNguiSprite;
        public float demageValue;
        public float AccValue;
        public float fireRateValue;
        public float reloadValue;
        public Vector3 characterRotation;
        public bool isplaceReview;
        public GameObject ReviewSprite;
        public string reviewPlaceId;
        public Material[] defaultCharaterMaterial= new Material[0];
        public Texture2D[] DefaultTexture=new Texture2D[0];
        public Text textItemName;
        public Text textItemPrice;
        public bool isFoldmenu;
        public bool isItemInfo;
        public TMPro.TextMeshProUGUI textItemInfo;
        public bool isItemSelected = false;





    }
    #endregion

}
