/*
 * Credits bought gold bars or coins from PlayHaven purchase callbacks, switches and reapplies the
 * UI language, shows and animates the tutorial overlays, fills the top and bottom bars, swaps
 * localized logos, pages the help and info sub-screens, builds the language popup buttons and
 * fills the statistics screen. Init runs once on entering the menu: it applies the stored
 * language, builds every screen, then opens level selection or the main menu. Update is the
 * per-frame hub. It reads the shared CurrentPopUp string and one-shot flags such as changeLang and
 * the scroll-to-equipped flags, which other methods set and Update clears after acting on them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PlayHaven;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class MenuController : MonoBehaviour
{
    #region PLAYHAVEN
 
    //IAP
    public void UpdateGoldAndCoin_OnPlayHavenPurchase(string productIdentifier, string receipt, int packCount)
    {
        // The in-progress flag is cleared before anything else, so every later exit leaves it
        // false, including the early return for an unmapped index.
        IsDoingPlayphoneInApp = false;

        Globals.DEBUG_LOG("**********************************ANDRIOD IN APP " + productIdentifier);
        //replacing IAP identifiers and converting to Upper case , to prevent wrong identifying
        productIdentifier = productIdentifier.Replace("_and", string.Empty);
        // After both steps an identifier such as "abc_and" becomes "ABC". Enum.Parse throws
        // ArgumentException when the result matches no member name of eBankItemsIndexForPlayHaven.
        productIdentifier = productIdentifier.ToUpper();

        Globals.DEBUG_LOG("productIdentifier :  " + productIdentifier);

        eBankItemsIndexForPlayHaven currentInappIndex = (eBankItemsIndexForPlayHaven)System.Enum.Parse(typeof(eBankItemsIndexForPlayHaven), productIdentifier);

        Globals.DEBUG_LOG("currentInappIndex :  " + currentInappIndex + "MappingArray length : " + MappingArray.Length + " obj_bank.m_BankData length " + obj_bank.m_BankData.Length);

        // MappingArray is indexed by the enum's ordinal and holds a 1-based position in
        // obj_bank.m_BankData, or -1 when the product has no bank entry. It must have an element
        // for every enum value.
        int currentIndex = MappingArray[((int)currentInappIndex)];
        Globals.DEBUG_LOG("index is " + currentIndex);

        // With -1 nothing is credited and no analytics or CompleteVGP call is made.
        if (currentIndex == -1)
        {
            Globals.DEBUG_LOG("index is not valid " + productIdentifier);
            return;
        }

        // Subtracting 1 turns the 1-based mapping value into an array index, so a mapping of 1
        // selects m_BankData[0].
        BankData data = obj_bank.m_BankData[currentIndex - 1];

        // The base quantity is multiplied by the number of packs bought.
        int qty = data.GetQuantity() * packCount;

        int bonusPer = data.GetBonusPercentage();
        if (bonusPer > 0)
        {
            // Integer arithmetic truncates. With quantity 100, packCount 2 and 10 percent: qty is
            // 200, bonus is 200*10/100 = 20, and qty becomes 200 + 20*2 = 240, since the bonus is
            // taken from the already multiplied quantity and then multiplied by packCount again.
            int bonus = (qty * bonusPer / 100);
            qty += bonus * packCount;
            Globals.DEBUG_LOG("bonus : " + bonus * packCount);
        }

        eBankDataTypes dataType = data.GetBankDataType();
        string purchasedItem = "COINS";
        // Only GOLD_BAR and COINS credit anything. Any other bank data type skips crediting but
        // still reaches the HUD refresh, the save, analytics and CompleteVGP.
        switch (dataType)
        {
            case eBankDataTypes.GOLD_BAR:
                {
                    obj_playerData.IncrementGoldBarOwnedByValue(qty);
                    purchasedItem = "GOLD BAR";
                    break;
                }
            case eBankDataTypes.COINS:
                {
                    // Coins count toward both the lifetime earned total and the spendable balance.
                    // Gold bars only raise the owned count.
                    obj_playerData.IncrementCoinsEarnedByValue(qty);
                    obj_playerData.IncrementCoinsOwnedByValue(qty);
                    purchasedItem = "COINS";
                    break;
                }
        }
        // The HUD is refreshed first, then the new totals are written to persistent storage.
        updateHUD();
        obj_playerData.SaveCoinAndGoldBarData();

        Globals.DEBUG_LOG("********* playhaven temp>>" + productIdentifier + " , " + purchase_names[(int)currentInappIndex]);
        //clarities
        ClariticsManager.Instance.NotifyPayment(ClariticsManager.Instance.SessionId, 10, "AppStore", true, 0f, "inApp", 0f, purchase_names[(int)currentInappIndex], 1, 0f);
        //flurry
        if (Globals.gFlurry)
        {
            // The Flurry event carries a single parameter under the key " " whose value is the
            // purchase name.
            Dictionary<string, string> objDict = new Dictionary<string, string>();
            objDict.Add(" ", purchase_names[(int)currentInappIndex]);
            FlurryAndroid.logEvent("InappPurchase", objDict);
        }

        // The virtual goods promotion is reported as resolved with Buy, after the currency has
        // been credited and saved.
        CompleteVGP(PlayHaven.PurchaseResolution.Buy);

    }

    /// <summary>
    /// Failure and cancel only reset the in-progress flag and log. No currency, save or analytics
    /// call is made.
    /// </summary>
    public void PlayhavenPurchaseFail()
    {
        IsDoingPlayphoneInApp = false;
        Globals.DEBUG_LOG("PlayhavenPurchaseFail : ");
    }

    public void PlayhavenPurchaseCancel()
    {
        IsDoingPlayphoneInApp = false;
        Globals.DEBUG_LOG("PlayhavenPurchaseCancel : ");
    }
    #endregion

    #region LANGUAGE:METHODS

    /// <summary>
    /// The choice is stored as an int under "Language", which Init reads back on the next start.
    /// The text table is reloaded before ChangSpriteTextObject runs, because that method reads
    /// labels from Globals.gtxtRresources. The loading overlay is shown and hidden within this one
    /// synchronous call, and the language popup is closed last.
    /// </summary>
    private void ChangeLangauge(Languages obj)
    {
        ShowLoading();
        PlayerPrefs.SetInt("Language", (int)obj);
        Globals.LoadTextResource(obj);
        ChangSpriteTextObject(gameObject, obj);
        HideLoading();

        HideLanguageSelectionPop();
    }

    #endregion

    #region TUTORIAL LOGIC :METHODS

    /// <summary>
    /// Nothing is set up when this object has no child named "TutorialScreens", and the other
    /// tutorial handles then keep their previous values.
    /// </summary>
    private void LoadTutorial()
    {
        hTutorialScreen = transform.FindChild("TutorialScreens");
        if (hTutorialScreen != null)
        {
            m_TutorialScreen = eTutorialScreens.TUTORIAL_MAINMENU;

            hTutorialScreen = transform.FindChild("TutorialScreens");
            hTutorialScreenBg = Utility.FindTransform(hTutorialScreen, "Tutorialbg", false);
            hTutorialScreen1 = Utility.FindTransform(hTutorialScreen, "TutorialScreen1", false);
            hTutorialScreen2 = Utility.FindTransform(hTutorialScreen, "TutorialScreen2", false);
            hTutorialScreen3 = Utility.FindTransform(hTutorialScreen, "TutorialScreen3", false);
            hTutorialScreen4 = Utility.FindTransform(hTutorialScreen, "TutorialScreen4", false);
            hTutorialScreen5 = Utility.FindTransform(hTutorialScreen, "TutorialScreen5", false);
            hTutorialScreen6 = Utility.FindTransform(hTutorialScreen, "TutorialScreen6", false);
            hTutorialScreenDialog2 = Utility.FindTransform(hTutorialScreen2, "DialogBox2", false);
            hTutorialScreenDialog3 = Utility.FindTransform(hTutorialScreen3, "DialogBox3", false);
            hTutorialScreenDialog4 = Utility.FindTransform(hTutorialScreen4, "DialogBox4", false);
            hTutorialSlider1 = Utility.FindTransform(hTutorialScreen4, "slider_bar", false);
            hTutorialSlider2 = Utility.FindTransform(hTutorialScreen5, "slider_bar", false);

            // In tutorial mode the background and first screen keep their current state, screens 2
            // to 6 are hidden, and the three dialog boxes are collapsed to zero size so Update's
            // zoom can grow them. Outside tutorial mode every screen is hidden, background
            // included.
            if (obj_playerData.m_TutorialModeActive)
            {
                hTutorialScreen2.gameObject.SetActiveRecursively(false);
                hTutorialScreen3.gameObject.SetActiveRecursively(false);
                hTutorialScreen4.gameObject.SetActiveRecursively(false);
                hTutorialScreen5.gameObject.SetActiveRecursively(false);
                hTutorialScreen6.gameObject.SetActiveRecursively(false);

                hTutorialScreenDialog2.localScale = new Vector3(0.0f, 0.0f, 1.0f);
                hTutorialScreenDialog3.localScale = new Vector3(0.0f, 0.0f, 1.0f);
                hTutorialScreenDialog4.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            }

            else
            {
                hTutorialScreenBg.gameObject.SetActiveRecursively(false);
                hTutorialScreen1.gameObject.SetActiveRecursively(false);
                hTutorialScreen2.gameObject.SetActiveRecursively(false);
                hTutorialScreen3.gameObject.SetActiveRecursively(false);
                hTutorialScreen4.gameObject.SetActiveRecursively(false);
                hTutorialScreen5.gameObject.SetActiveRecursively(false);
                hTutorialScreen6.gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Resets the tutorial to its first screen when the language changes during tutorial mode. It
    /// dereferences the handles found by LoadTutorial, so that method must have run and found every
    /// child.
    /// </summary>
    private void InitialiseTutorial()
    {
        if (obj_playerData.m_TutorialModeActive)
        {
            hTutorialScreenBg.gameObject.SetActiveRecursively(true);
            hTutorialScreen1.gameObject.SetActiveRecursively(true);
            hTutorialScreen2.gameObject.SetActiveRecursively(false);
            hTutorialScreen3.gameObject.SetActiveRecursively(false);
            hTutorialScreen4.gameObject.SetActiveRecursively(false);
            hTutorialScreen5.gameObject.SetActiveRecursively(false);
            hTutorialScreen6.gameObject.SetActiveRecursively(false);


            // Update overwrites these scales every frame from m_TutorialZoomScale while tutorial
            // mode is on, so the zero scale lasts only until the next frame.
            hTutorialScreenDialog2.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            hTutorialScreenDialog3.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            hTutorialScreenDialog4.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        }
    }

    #endregion

    #region HEADER_FOOTER LOGO :METHODS
    // This function shows/hides Mani Menu logo and free play text
    private void ShowHidemainMenuLogo(bool bHide)
    {
        // Despite its name, bHide goes straight to SetActiveRecursively, so true shows the title
        // and false hides it.
        GameObject go = null;
        go = Utility.FindTransform(transform, "tr_title", false).gameObject;
        go.SetActiveRecursively(bHide);
    }

    // This function shows/hides the top and bottom bars
    private void ShowHidebottomBar(bool bHide)
    {
        // As with the logo, true activates both bars and false deactivates them.
        GameObject bottomBar = null;
        bottomBar = Utility.FindTransform(transform, "Bottom_bar", false).gameObject; 

        GameObject Upper_bar = Utility.FindTransform(transform, "Upper_bar", false).gameObject;
        // On the 1024_600 layout both bars are stretched to double width and 0.8 height. Other
        // layouts leave the scale as it already is, so it is never set back here.
        if (ResolutionProcessor.resolution_suffix.Equals("1024_600"))
        {
            bottomBar.transform.localScale = new Vector3(2.0f, 0.8f, 1f);
            Upper_bar.transform.localScale = new Vector3(2.0f, 0.8f, 1f);

        }

        bottomBar.SetActiveRecursively(bHide);
        Upper_bar.SetActiveRecursively(bHide);

        // Tip text is only chosen when the bars are shown. The key depends on CurrentPopUp, and
        // for level selection it also depends on GetFantasyNo, where 0 selects the story tip and
        // any other value the survival tip.
        if (bHide)
        {
            string txtTipString = string.Empty;
            SpriteText tempspriteText = Utility.FindTransform(bottomBar.transform, "bottombarText", false).gameObject.GetComponent<SpriteText>();
            // Without a SpriteText the text is left alone, but the label is still activated below.
            if (tempspriteText != null)
            {
                rollingLabel roll =  Utility.FindTransform(bottomBar.transform, "bottombarText", false).gameObject.GetComponent<rollingLabel>();
                roll.bRollingEnabled = true;
                if (CurrentPopUp == "Equipscreen")
                {
                    // When a key is missing, TryGetValue sets txtTipString to null, and
                    // string.Empty + null gives "", so the label becomes blank.
                    Globals.gtxtRresources.TryGetValue("tap_to_change_text", out txtTipString);
                    tempspriteText.Text = string.Empty + txtTipString;
                    roll.setLength();
                    // On the equip screen the label is measured with setLength, then rolling is
                    // switched off, so this tip stays still while the other tips scroll.
                    roll.bRollingEnabled = false;
                }

                else if (CurrentPopUp == "LevelSelcetionscreen")
                {
                    if (obj_playerData.GetFantasyNo() == 0)
                    {
                        Globals.gtxtRresources.TryGetValue("Story_mode_tip", out txtTipString);
                        tempspriteText.Text = string.Empty + txtTipString;
                        roll.setLength();
                    }

                    else
                    {
                        Globals.gtxtRresources.TryGetValue("survivel_mode_tip", out txtTipString);
                        tempspriteText.Text = string.Empty + txtTipString;
                        roll.setLength();
                    }
                }

                else
                {
                    txtTipString = string.Empty;
                    Globals.gtxtRresources.TryGetValue("common_tip", out txtTipString);
                    tempspriteText.Text = string.Empty + txtTipString;
                    roll.setLength();
                }
            }
            Utility.FindTransform(bottomBar.transform, "bottombarText", false).gameObject.SetActiveRecursively(true);
        }
        // The rolling label's position is reset on every call, whether the bars were shown or
        // hidden. The bar must have a "bottombarText" child with a rollingLabel.
        Utility.FindTransform(bottomBar.transform, "bottombarText", false).gameObject.GetComponent<rollingLabel>().resetPos();
    }
    #endregion

    #region COMMON_LOGIC:METHODS

    // This function updates the texture of the named logo to respective localisation
    private void ChangeLogo(Languages lang, string logoname)
    {
        // The named logo parent is always activated first, then exactly the children matching the
        // language suffix are switched on. English and Language1 to Language5 all use "_en".
        GameObject tempGameObject = null;
        tempGameObject = Utility.FindTransform(transform, logoname, false).gameObject;
        tempGameObject.SetActiveRecursively(true);

        int iTempChildCount = tempGameObject.transform.GetChildCount();
        for (int counter = 0; counter < iTempChildCount; counter++)
        {
            switch (lang)
            {
                case Languages.English:
                case Languages.Language1:
                case Languages.Language2:
                case Languages.Language3:
                case Languages.Language4:
                case Languages.Language5:
                    {
                        // For example, with French and logoname "tr_title", only the child
                        // "tr_title_fr" stays active. If no child has the expected name, every
                        // child ends up hidden while the parent stays active.
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_en"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }
                case Languages.French:
                    {
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_fr"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }
                case Languages.German:
                    {
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_ge"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }
                case Languages.Italian:
                    {
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_it"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }
                case Languages.Spanish:
                    {
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_es"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }

                case Languages.Portuguese:
                    {
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_pt"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }

                case Languages.Japnese:
                    {
                        if (!tempGameObject.transform.GetChild(counter).gameObject.name.Equals(logoname + "_ja"))
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(false);
                        }

                        else
                        {
                            tempGameObject.transform.GetChild(counter).gameObject.SetActiveRecursively(true);
                        }
                        break;
                    }
            }
        }
    }

    //This function updates all the spritetext object to respective localisation
    private void ChangSpriteTextObject(GameObject root, Languages eLang)
    {
        // Passing true includes inactive children, so labels on hidden screens are localized too.
        SpriteText[] tempSpriteTextList = root.GetComponentsInChildren<SpriteText>(true);
        foreach (SpriteText tempSpriteText in tempSpriteTextList)
        {
            switch (eLang)
            {
                case Languages.English:
                case Languages.French:
                case Languages.Italian:
                case Languages.German:
                case Languages.Spanish:
                case Languages.Portuguese:
                    {
                        break;
                    }

                case Languages.Japnese:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // Each label's key is its GameObject name. When the key is missing, TryGetValue leaves
            // txtValue null and the existing text is kept.
            string txtValue = string.Empty;
            Globals.gtxtRresources.TryGetValue(tempSpriteText.gameObject.name, out txtValue);
            if (txtValue != null)
            {
                tempSpriteText.Text = txtValue;
            }

            // Every label is placed 0.5 below its parent's world z while keeping its own x and y.
            // A parent at z 10 puts the text at 9.5. Each SpriteText needs a parent transform.
            float fZAxisValue = ((tempSpriteText.transform.parent).transform.position).z - 0.5f;
            Vector3 temp = new Vector3(tempSpriteText.transform.position.x, tempSpriteText.transform.position.y, fZAxisValue);
            tempSpriteText.transform.position = temp;
        }
    }

    //this function change the sub-links page NO in info screen
    private void ChangeInfoSubScreenLeftBtn()
    {
        // With only ABOUT and CREDITS, both arrows simply toggle between the two. The page counter
        // moves independently and wraps within 1 to infoMaxNoPages.
        if (m_InfoScreenIndex == eInfoScreen.INFO_ABOUT)
        {
            m_InfoScreenIndex = eInfoScreen.INFO_CREDITS;
        }

        else
        {
            m_InfoScreenIndex = eInfoScreen.INFO_ABOUT;
        }
        infoCurrentPageNo--;
        // With infoMaxNoPages 2, going left from page 1 gives 0, which wraps to 2 and shows "2/2".
        if (infoCurrentPageNo < 1)
        {
            infoCurrentPageNo = infoMaxNoPages;
        }
        infoPageNo.Text = infoCurrentPageNo.ToString() + "/" + infoMaxNoPages;
        ShowInfoSubScreen(m_InfoScreenIndex);
    }

    private void ChangeInfoSubScreenRightBtn()
    {
        if (m_InfoScreenIndex == eInfoScreen.INFO_ABOUT)
        {
            m_InfoScreenIndex = eInfoScreen.INFO_CREDITS;
        }

        else
        {
            m_InfoScreenIndex = eInfoScreen.INFO_ABOUT;
        }
        infoCurrentPageNo++;
        if (infoCurrentPageNo > infoMaxNoPages)
        {
            // Going right from the last page wraps back to 1, so with 2 pages, page 2 becomes
            // "1/2".
            infoCurrentPageNo = 1;
        }
        infoPageNo.Text = infoCurrentPageNo.ToString() + "/" + infoMaxNoPages;
        ShowInfoSubScreen(m_InfoScreenIndex);
    }

    private void ChangeHelpSubScreenRightBtn()
    {
        // Only CONTROLS and RULES toggle. Any other value of m_HelpScreenIndex is left unchanged,
        // while the page counter still moves and wraps.
        if (m_HelpScreenIndex == eHelpScreen.HELP_CONTROLS)
        {
            m_HelpScreenIndex = eHelpScreen.HELP_RULES;
        }

        else if (m_HelpScreenIndex == eHelpScreen.HELP_RULES)
        {
            m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
        }

        helpCurrentPageNo++;
        if (helpCurrentPageNo > helpMaxNoPages)
        {
            helpCurrentPageNo = 1;
        }
        helpPageNo.Text = helpCurrentPageNo.ToString() + "/" + helpMaxNoPages;
        ShowHelpSubScreen(m_HelpScreenIndex);
    }

    private void ChangeHelpSubScreenLeftBtn()
    {
        if (m_HelpScreenIndex == eHelpScreen.HELP_CONTROLS)
        {
            m_HelpScreenIndex = eHelpScreen.HELP_RULES;
        }

        else if (m_HelpScreenIndex == eHelpScreen.HELP_RULES)
        {
            m_HelpScreenIndex = eHelpScreen.HELP_CONTROLS;
        }
        // Going left from page 1 wraps to helpMaxNoPages, in the same way as the info counter.
        helpCurrentPageNo--;
        if (helpCurrentPageNo < 1)
        {
            helpCurrentPageNo = helpMaxNoPages;
        }
        helpPageNo.Text = helpCurrentPageNo.ToString() + "/" + helpMaxNoPages;
        ShowHelpSubScreen(m_HelpScreenIndex);
    }

    // this functions is responsible for initialising the required data
    // on entry to the main menu
    private void Init()
    {
        // With PlayPhone enabled, shop pack information is requested before any screen is built.
        if (Globals.gPlayPhone)
        {
            CPlayphone.GetShopPackInformation();
        }
        // PlayerPrefs.GetInt returns 0 when the key has never been set, and 0 is handled as
        // English in both branches below.
        int iCurrLang = PlayerPrefs.GetInt("Language");
        if (Globals.gIsLocalizationSupported == false)
        {
            // Without localization support the default case also switches "tr_title" to its
            // English child. The localized branch never touches the logo here.
            if (iCurrLang == 0)
            {
                ChangeLangauge(Languages.English);
                ChangeLogo(Languages.English,"tr_title");
            }

            else
            {
                ChangeLangauge((Languages)iCurrLang);
            }
        }

        else
        {
            if (iCurrLang != 0)
            {
                ChangeLangauge((Languages)iCurrLang);
            }

            else
            {
                ChangeLangauge(Languages.English);
            }
        }

        // The screen initialisers run after the first language change. Several of them create or
        // prepare objects, such as the language buttons InitLanguagePopUp instantiates.
        InitLoading();
        InitNotificationMenu();
        InitLanguagePopUp();
        InitMainMenu();
        InitStorePopUp();
        InitInfoScreen();
        InitSettingsScreen();
        InitLevelSelcetionScreen();
        InithAboutUsscreen();
        InitEquipScreen();
        InitHelpScreen();
        initStatisticsScreen();
        InitGameCenterScreen();
        obj_playerData.SetFantasyNo(0); // this call is to set the current NO to Story Mode 
        obj_playerData.SetMissionNo(Globals.gLevelsUnlocked - 1); // work around to show the final unlocked mission always
        ShowLoading();
        // The language is applied a second time, now from the raw stored value, so labels present
        // after the initialisers ran get localized text and the z offset. Globals.gCurrentLanguage
        // also starts out equal to the stored value, which Update later reads.
        Globals.gCurrentLanguage = iCurrLang;
        ChangeLangauge((Languages)Globals.gCurrentLanguage);
        // When returning from gameplay straight to level selection, the list is repositioned and
        // then scrolled with zero duration to the last unlocked item. With 5 levels unlocked that
        // is index 4, matching the mission number set above and the selected radio button.
        if (Globals.moveToLevelSectionScreen)
        {
            ShowLevelSelcetionPopUp();
            if (hLevelListContainer != null)
            {
                hLevelListContainer.RepositionItems();
                hLevelListContainer.ScrollToItem((Globals.gLevelsUnlocked - 1), 0.0f);
            }

            selectLevelselectionRadioButton(Globals.gLevelsUnlocked - 1);
        }

        else
        {
            ShowMainMenu();
        }
        // Player and weapon preferences are saved once the screens are built. PlayHaven is set up
        // last, and only when enabled.
        obj_playerData.SavePlayerPrefData();
        obj_weapon.SaveWeaponPrefData();

        if (Globals.gPlayheaven)
        {
            InitPlayHaven();
        }
    }

    /// <summary>
    /// Runs every frame. Apart from the polled settings and the back key, it mostly acts on state
    /// set elsewhere: CurrentPopUp, changeLang, the tutorial zoom and the scroll-to-equipped flags.
    /// </summary>
    void Update()
    {
        if (Globals.gPlayPhone)
        {
            if (CurrentPopUp == "MainMenu")
            {
                // bShowPlayphoneIcon remembers what was last requested, so ShowPlayPhoneicon and
                // HidePlayPhoneicon are called once per transition into or out of the main menu,
                // not every frame.
                if (bShowPlayphoneIcon == false)
                {
                    Globals.DEBUG_LOG("bShowPlayphoneIcon :" + bShowPlayphoneIcon);
                    CPlayphone.ShowPlayPhoneicon();
                    bShowPlayphoneIcon = true;
                }
            }

            else
            {
                if (bShowPlayphoneIcon == true)
                {
                    Globals.DEBUG_LOG("bShowPlayphoneIcon :" + bShowPlayphoneIcon);
                    CPlayphone.HidePlayPhoneicon();
                    bShowPlayphoneIcon = false;
                }
            }
        }


        // While LeftAlt and R are both held, the stored preferences are deleted again on every
        // frame.
        if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.R))
        {
            Globals.DeletePlayerPrefs();
        }

        // changeLang is set by LangButtonClick and handled here on a later frame. The language is
        // applied, reported to Claritics (event 10002 with the language name) and to Flurry when
        // enabled, then the main menu is shown and the flag cleared so this runs once per
        // selection.
        if (changeLang)
        {
            ChangeLangauge((Languages)Globals.gCurrentLanguage);
            Hashtable hPara = new Hashtable();
            hPara.Add("Language", ((Languages)Globals.gCurrentLanguage).ToString());
            ClariticsManager.Instance.NotifyCustomEvent(ClariticsManager.Instance.SessionId, 10, 10002, hPara);

            if (Globals.gFlurry)
            {
                Globals.DEBUG_LOG("Labguage selected is := " + ((Languages)Globals.gCurrentLanguage).ToString());
                Dictionary<string, string> objDict = new Dictionary<string, string>();
                objDict.Add(" ", ((Languages)Globals.gCurrentLanguage).ToString());
                FlurryAndroid.logEvent("Language", objDict);
            }

            ShowMainMenu();
            changeLang = false;
        }

        // While the store is open, all four lists are repositioned every frame. Each is skipped
        // when null.
        if (CurrentPopUp.Equals("StorePopUp"))
        {
            if (scrollListWeapons != null)
            {
                scrollListWeapons.RepositionItems();
            }

            if (scrollListItems != null)
            {
                scrollListItems.RepositionItems();
            }

            if (scrollListBank != null)
            {
                scrollListBank.RepositionItems();
            }

            if (scrollListPackage != null)
            {
                scrollListPackage.RepositionItems();
            }
        }


        if (obj_playerData.m_TutorialModeActive)
        {
            // The dialog zoom grows by 0.05 per frame and is clamped at 1. Starting from 0 it
            // reaches full size after about 20 frames, and stays clamped until something else
            // lowers m_TutorialZoomScale.
            if (m_TutorialZoomScale >= 1.0f)
            {
                m_TutorialZoomScale = 1.0f;
            }

            else
            {
                m_TutorialZoomScale += 0.05f;
            }

            // Only x and y follow the zoom. z keeps whatever m_tutorialZoomValue already holds.
            m_tutorialZoomValue.x = m_TutorialZoomScale;
            m_tutorialZoomValue.y = m_TutorialZoomScale;
            hTutorialScreenDialog2.localScale = m_tutorialZoomValue;
            hTutorialScreenDialog3.localScale = m_tutorialZoomValue;
            hTutorialScreenDialog4.localScale = m_tutorialZoomValue;
        }

        if (hNext_bt != null)
        {
            // The glow is set from bGlowNextButton every frame. hNext_bt must carry a
            // GlowingButton when non-null.
            GlowingButton hgBtn = hNext_bt.GetComponent<GlowingButton>();
            if (bGlowNextButton)
                hgBtn.enable = true;
            else
                hgBtn.enable = false;

        }
        UpdateSoundVolume();
        UpdateMusicVolume();
        UpdateMouseSensitivity();

        // Escape also covers the Android back key. It quits from the main menu, dismisses an open
        // notification popup via its No handler, and otherwise goes back one screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CurrentPopUp == "MainMenu")
            {
               Application.Quit();
            }

            else if (bInShowPopup == true)
            {
                NotificationPopupNoClick();
            }
            else
            {
                onTapBack();
            }
        }

        if (scrollToequipPostion)
        {
            // The counter is the position of a weapon among primary weapons only, in menu order.
            // That position is what ScrollToItem needs, because the list shows only that category.
            // If the second primary in m_WeaponsMenuSequence is equipped, the list scrolls to item
            // 1.
            int iCntPrimary_equip = 0;
            for (int i = 0; i < (int)eWeapons.COUNT; i++)
            {
                if ((obj_weapon.m_Weapons[m_WeaponsMenuSequence[i]]).GetWeaponCategory() == eWeaponCategory.PRIMARY)
                {
                    if ((obj_weapon.m_Weapons[m_WeaponsMenuSequence[i]]).GetWeaponStatus() == eStatus.EQUIPPED)
                    {
                        Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!iCntPrimary_equip" + iCntPrimary_equip);
                        scrollListWeapons.ScrollToItem(iCntPrimary_equip, 0.2f);
                        // Each equipped primary issues its own scroll over 0.2 seconds. The flag
                        // is cleared afterwards, so this runs once per request.
                        scrollListWeapons.positionItemsImmediately = true;
                    }
                    iCntPrimary_equip++;
                }
            }
            scrollToequipPostion = false;
        }

        if (scrollToequipPostionForSec)
        {
            int iCntSecondary = 0;
            // Same counting as above, but over secondary weapons, using the separate
            // scrollToequipPostionForSec flag.
            for (int i = 0; i < (int)eWeapons.COUNT; i++)
            {
                if ((obj_weapon.m_Weapons[m_WeaponsMenuSequence[i]]).GetWeaponCategory() == eWeaponCategory.SECONDARY)
                {
                    if ((obj_weapon.m_Weapons[m_WeaponsMenuSequence[i]]).GetWeaponStatus() == eStatus.EQUIPPED)
                    {
                         Globals.DEBUG_LOG("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!iCntSecondary" + iCntSecondary);
                        scrollListWeapons.ScrollToItem(iCntSecondary, 0.2f);
                        scrollListWeapons.positionItemsImmediately= true;
                    }
                    iCntSecondary++;
                }
            }
            scrollToequipPostionForSec = false;
        }
    }

    #endregion

    #region LANGUAGE:METHODS
    private void InitLanguagePopUp()	// builds the language popup from the 'lang_name' resource, one language per line
    {
        TextAsset txtAsset = (TextAsset)Utility.LoadResource("ConfigData/lang/lang_name", LoadAssetBundles.abMenuPrefabs);
        // Lines beginning with '#' and empty lines are skipped, both in the count and when
        // creating buttons.
        string[] languageArray = txtAsset.ToString().Split('\n');
        int index = 0;
        // HD screens double the spacing, and the 854_480 layout replaces both values with 50 and
        // 70.
        int yIncreament = ((Globals.isHDScreen) ? 60 : 30);
        int xIncreament = ((Globals.isHDScreen) ? 140 : 70);

        if (ResolutionProcessor.resolution_suffix.Equals("854_480"))
        {
            yIncreament = 50;
            xIncreament = 70;
        }

        int totalLanguageCount = System.Array.FindAll(languageArray, line => !line.StartsWith("#") && line != string.Empty).Length;
        // languageCnt counts down from total-1 to 0 as buttons are made, so the first language
        // line gets the highest value. The row offsets below are derived from it.
        int languageCnt = totalLanguageCount - 1;

        foreach (string language in languageArray)
        {
            if (!language.StartsWith("#") && language != string.Empty)
            {
                GameObject btnObject = null;
                btnObject = (GameObject)Object.Instantiate(Utility.LoadResource(Menubg + "lang_Btn", LoadAssetBundles.abMenuPrefabs));
                btnObject.name = language;
                EZScreenPlacement screen = btnObject.GetComponent<EZScreenPlacement>();

                //Multiple column language popup Logic
                if (totalLanguageCount <= 6) // max number of items to display in a single column 
                {
                    // With at most six entries there is one centred column. For 5 entries,
                    // languageCnt 4..0 gives actualCounter 2..-2 and y from 2 to -2 row heights.
                    // For 4 entries, 3..0 gives 1..-2 plus half a row, so y is 1.5, 0.5, -0.5 and
                    // -1.5 rows.
                    int actualCounter = languageCnt - (totalLanguageCount / 2);
                    screen.screenPos.x = 0;
                    if (totalLanguageCount % 2 == 0)
                    {
                        screen.screenPos.y = (actualCounter * yIncreament) + (yIncreament / 2);
                    }

                    else
                    {
                        screen.screenPos.y = (actualCounter * yIncreament);
                    }
                    languageCnt--;
                }
                else
                {
                    // More than six entries form two columns, the first half on the left at
                    // -xIncreament. For 8 entries, left 7..4 and right 3..0 both map to 1..-2, and
                    // since 8 is divisible by 4 half a row is added (1.5 to -1.5). For 10 entries,
                    // both columns map to 2..-2 with no extra half row.
                    if (totalLanguageCount % 2 == 0)//if no of items are even
                    {
                        int actualCounter;

                        if (languageCnt >= (totalLanguageCount / 2))
                        {
                            actualCounter = languageCnt - (totalLanguageCount / 2 + totalLanguageCount / 4);
                            screen.screenPos.x = -xIncreament;
                        }

                        else
                        {
                            actualCounter = languageCnt - (totalLanguageCount / 4);
                            screen.screenPos.x = xIncreament;
                        }

                        if (totalLanguageCount % 4 == 0)//is item count is divisble by 4 exaclty than add half item height
                        {
                            screen.screenPos.y = (actualCounter * yIncreament) + (yIncreament / 2);
                        }

                        else
                        {
                            screen.screenPos.y = (actualCounter * yIncreament);
                        }
                    }
                    else
                    {
                        // For an odd count, for example 7, languageCnt 6..4 goes left with
                        // actualCounter 1..-1. 3..0 goes right with 1..-2, except languageCnt 0,
                        // which is centred at x 0. Since 7 is not divisible by 4, half a row is
                        // added to every entry, so the centred last entry sits at -1.5 rows.
                        int actualCounter;

                        if (languageCnt > (totalLanguageCount / 2))
                        {
                            actualCounter = languageCnt - (totalLanguageCount / 2 + totalLanguageCount / 4) - 1;
                            screen.screenPos.x = -xIncreament;
                        }

                        else
                        {
                            actualCounter = languageCnt - (totalLanguageCount / 4) - 1;
                            if (languageCnt == 0)
                            {
                                screen.screenPos.x = 0;
                            }

                            else
                            {
                                screen.screenPos.x = xIncreament;
                            }
                        }


                        if (totalLanguageCount % 4 != 0)
                        {
                            screen.screenPos.y = (actualCounter * yIncreament) + (yIncreament / 2);
                        }

                        else
                        {
                            screen.screenPos.y = (actualCounter * yIncreament);
                        }
                    }
                    languageCnt--;
                }
                //end multi column language pop logic

                UIButton tempButton = btnObject.GetComponent<UIButton>();
                // Every button calls LangButtonClick on this MenuController. The methodIndex is
                // chosen by the lower-cased line text ("portugal", not "portuguese"). A line
                // matching no case keeps the prefab's methodIndex.
                tempButton.scriptWithMethodToInvoke = gameObject.GetComponent<MenuController>();
                tempButton.methodToInvoke = "LangButtonClick";
                switch (language.ToLower())
                {
                    case "english":
                        tempButton.methodIndex = 1;
                        break;
                    case "french":
                        tempButton.methodIndex = 2;
                        break;
                    case "italian":
                        tempButton.methodIndex = 3;
                        break;
                    case "german":
                        tempButton.methodIndex = 4;
                        break;
                    case "spanish":
                        tempButton.methodIndex = 5;
                        break;
                    case "portugal":
                        tempButton.methodIndex = 6;
                        break;
                    case "japanese":
                        tempButton.methodIndex = 7;
                        break;
                    case "language1":
                        tempButton.methodIndex = 8;
                        break;
                    case "language2":
                        tempButton.methodIndex = 9;
                        break;
                    case "language3":
                        tempButton.methodIndex = 10;
                        break;
                    case "language4":
                        tempButton.methodIndex = 11;
                        break;
                    case "language5":
                        tempButton.methodIndex = 12;
                        break;
                }

                // The label shows the line text exactly as written in the resource file.
                btnObject.transform.parent = hLanguagePopUpName.transform;
                SpriteText txt_name = btnObject.GetComponentInChildren<SpriteText>();
                txt_name.Text = language;
            }
            index++;
        }

        // The popup starts hidden and is opened by ShowLanguageSelectionPop.
        hLanguagePopUpName.gameObject.SetActiveRecursively(false);
    }

    //method to hide language selction menu again 
    private void HideLanguageSelectionPop()
    {
        // Hiding tolerates a missing popup, but showing it does not, so InitLanguagePopUp must run
        // before ShowLanguageSelectionPop.
        if (hLanguagePopUpName != null)
        {
            hLanguagePopUpName.gameObject.SetActiveRecursively(false);
        }
    }

    private void ShowLanguageSelectionPop()
    {
        hLanguagePopUpName.gameObject.SetActiveRecursively(true);
        SetGlobleButtons();
    }

    /// <summary>
    /// The index becomes Globals.gCurrentLanguage, which Update later casts to Languages when
    /// changeLang is set. The current screen is hidden and the "LoadingScreen" coroutine is started
    /// by name with 0, before Update applies the change on a later frame.
    /// </summary>
    private void LangButtonClick(int langIndex)
    {
        Globals.DEBUG_LOG("Here in langButtonClick.......!" + langIndex);
        Globals.gCurrentLanguage = langIndex;
        sm.PlaySound(eSound.ButtonClick);
        HideCurrentScreen();
        StartCoroutine("LoadingScreen", 0);
        changeLang = true;
        // In tutorial mode the tutorial goes back to its first screen, so it restarts after the
        // language change.
        if (obj_playerData.m_TutorialModeActive)
        {
            InitialiseTutorial();
        }
    }
    #endregion

    #region statistics screen:methods

    private void initStatisticsScreen()
    {
        // The statistics screen starts hidden and is filled by updateStatisticsScreen.
        hStatisticsScreen.gameObject.SetActiveRecursively(false);
    }

    private void updateStatisticsScreen()
    {
        // Labels are matched by GameObject name, and hidden ones are included. Labels with other
        // names, including any "StatisticsValue13", are left unchanged.
        Transform statScreen = hStatisticsScreen.FindChild("StatisticsList");
        UIScrollList statScreen_scrollelist = statScreen.GetComponent<UIScrollList>();
        SpriteText[] spriteTxt = statScreen_scrollelist.GetComponentsInChildren<SpriteText>(true);

        for (int i = 0; i < spriteTxt.Length; i++)
        {
            switch (spriteTxt[i].name)
            {
                case "StatisticsValue":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalMedkitUsedInMission();
                    break;

                case "StatisticsValue1":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalNoOfBoosterUsed();
                    break;

                case "StatisticsValue2":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetNoOfTimesArmorEquipped();
                    break;

                case "StatisticsValue3":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalPlayerCoin();
                    break;

                case "StatisticsValue4":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalPlayerGold();
                    break;

                case "StatisticsValue5":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalEnemiesKilledInAllMission();
                    break;

                case "StatisticsValue6":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalHeadShotInARowInAllMission();
                    break;

                case "StatisticsValue7":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalHeadShotInAllMission();
                    break;

                case "StatisticsValue8":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalBulletsFiredInAllMission();
                    break;

                case "StatisticsValue9":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetAllMissionAccuracy() + "%";
                    break;

                case "StatisticsValue10":
                    {
                        // -1 means no most-used weapon is recorded, which shows "--". Otherwise
                        // the value indexes obj_weapon.m_Weapons.
                        if (obj_playerData.GetMostUsedWeaponInMission() != -1)
                        {
                            spriteTxt[i].Text = string.Empty + obj_weapon.m_Weapons[obj_playerData.GetMostUsedWeaponInMission()].GetWeaponName();
                        }
                        else
                        {
                            spriteTxt[i].Text = "--";
                        }
                        break;
                    }

                case "StatisticsValue11":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetNoOfDeathsInAllMissions();
                    break;

                case "StatisticsValue12":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetTotalMissionsCompleted();
                    break;
       
                case "StatisticsValue14":
                    spriteTxt[i].Text = string.Empty + obj_playerData.TotalObjectivesCompleted();
                    break;

                case "StatisticsValue15":
                    {
                        // Total seconds become h:mm:ss. For 3725 seconds: hours = 1, minutes = 62
                        // % 60 = 2, seconds = 5, giving "01:02:05". "#00" pads to two digits, and
                        // hours above 99 print in full.
                        int totalPlayTime = obj_playerData.GetTotalGamePlayTime();
                        int hours = totalPlayTime / 3600;
                        int minutes = (totalPlayTime / 60);
                        minutes = minutes % 60;
                        int seconds = totalPlayTime % 60;

                        spriteTxt[i].Text = string.Empty + hours.ToString("#00") + ":" + minutes.ToString("#00") + ":" + seconds.ToString("#00");
                        break;
                    }

                case "StatisticsValue16":
                    spriteTxt[i].Text = string.Empty + obj_playerData.GetNoOfWeaponOwned();
                    break;
            }
        }
    }
    #endregion
}
