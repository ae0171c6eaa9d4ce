/*
 * Drives the arrow, coin, hint and lives stores, the info panel and the settings menu through
 * their public methods, then checks the PlayFabManager account, labels and animator integers. Coin
 * prices are paid from the 200 coins a fresh account holds. Real-money buttons grant only after
 * BillingStore.setPaidForTest(true), which is why each such button is pressed once unpaid and once
 * paid. SettingsTests checks that sound, control, HUD alpha, joystick placement and unlocks go
 * into PlayerPrefs and come back after restart. It also checks that the joystick preview is held
 * inside a rectangle.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
    [Fact]
    public void theArrowStoreSellsForCoinsAndRefusesRealMoney()
    {
        newGame();
        press("MenuGetArrow", "show");
        // Showing a store pauses the inventory, and closing it unpauses it.
        Assert.True(inventory.isPaused);
        Assert.Equal(("100", "500", ""), (text("arrowPrice1"), text("arrowPrice2"), text("arrowPrice3")));
        Assert.Equal(("+3", "+20", "+500"), (text("arrowCount1"), text("arrowCount2"), text("arrowCount3")));
        Assert.Equal("Remove ads", text("arrowRemoveAds3"));

        // Costs 100 of the starting 200 coins and adds 3 arrows: 200 − 100 = 100 coins and 3 + 3 =
        // 6 arrows, with the labels matching.
        press("MenuGetArrow", "pressedBtnPurch1");
        Assert.Equal((100, 6), (account.coinsCount, account.arrowCount));
        Assert.Equal(("100", "6"), (text("arrowMenuCoins"), text("arrowMenuArrows")));
        // With 100 coins against a price of 500, nothing changes, and MenuGetCoins' intPar goes to
        // 1 instead.
        press("MenuGetArrow", "pressedBtnPurch2");
        Assert.Equal((100, 6), (account.coinsCount, account.arrowCount));
        Assert.Equal(1, anim("MenuGetCoins"));
        // The third slot shows no price and is paid with real money, so while unpaid the arrows
        // stay at 6.
        press("MenuGetArrow", "pressedBtnPurch3");
        Assert.Equal(6, account.arrowCount);

        press("MenuGetArrow", "pressedBtnCloze");
        Assert.False(inventory.isPaused);
        Assert.Equal(2, anim("MenuGetArrow"));
    }

    [Fact]
    public void theCoinStoreGrantsOnlyWhatTheStorePaid()
    {
        press("MenuGetCoins", "show");
        Assert.Equal(("+50", "+500", "+3000"), (text("coinsCount1"), text("coinsCount2"), text("coinsCount3")));
        Assert.Equal("Remove ads", text("coinsRemoveAds2"));

        // Unpaid, the coins stay at 200. Paid, the same button adds 3000, which gives 3200 on the
        // account and the label.
        press("MenuGetCoins", "pressedBtnPurch3");
        Assert.Equal(200, account.coinsCount);
        BillingStore.setPaidForTest(true);
        press("MenuGetCoins", "pressedBtnPurch3");
        Assert.Equal(3200, account.coinsCount);
        Assert.Equal("3200", text("coinsMenuCoins"));
        press("MenuGetCoins", "pressedBtnCloze");
        Assert.Equal(2, anim("MenuGetCoins"));
    }

    [Fact]
    public void theHintStoreShowsCountsAndUnlimitedHints()
    {
        press("MenuGetHints", "show");
        Assert.Equal(("+ 2", "+ 6", "Unlimited hints", "hints"), (text("hintsAdd1"), text("hintsAdd2"), text("hintsAdd3"), text("hintsWord1")));
        Assert.Equal("2", text("hintsMenuCount"));

        // Hints start at 2. The unpaid press adds nothing, the paid one adds 6 to make 8, and
        // pressedHints3 sets infinityHints to 1.
        press("MenuGetHints", "pressedHints2");
        Assert.Equal(2, account.hintsCount);
        BillingStore.setPaidForTest(true);
        press("MenuGetHints", "pressedHints2");
        press("MenuGetHints", "pressedHints3");
        Host.frame();

        Assert.Equal((8, 1), (account.hintsCount, account.infinityHints));
        // After a frame the infinity icon replaces the count label.
        Assert.True(shown("hintsInfinity"));
        Assert.False(shown("hintsMenuCount"));
    }

    [Fact]
    public void theLivesStoreShowsTheRewardSlotOnlyWhileWaiting()
    {
        press("MenuGetLives", "show");
        // With waitLives at 0, the reward button and slot stay hidden, livesSlots sits at y 195
        // and the timer text is empty.
        Assert.False(shown("livesBtnReward") || shown("livesSlotReward"));
        Assert.Equal(195f, find("livesSlots").transform.localPosition.y);
        Assert.Equal("", text("livesTimeToAdd"));
        Assert.Equal(("- 10 min", "+5", "+25"), (text("livesRewardVideo"), text("livesCount1"), text("livesCount2")));
        press("MenuGetLives", "pressedBtnCloze");

        // Setting waitLives to 1 before show brings up the reward button and slot, moves
        // livesSlots to y 100 and fills the timer with 600.
        account.waitLives = 1;
        press("MenuGetLives", "show");
        Assert.True(shown("livesBtnReward") && shown("livesSlotReward"));
        Assert.Equal(100f, find("livesSlots").transform.localPosition.y);
        Assert.Equal("600", text("livesTimeToAdd"));

        press("MenuGetLives", "pressedBtnRewardVideo");
        Assert.Equal((5, 1, 600), (account.livesCount, account.waitLives, account.timeToAddLive));
        // Unpaid, purch1 leaves 5 lives. Paid, purch2 adds 25 to make 30.
        press("MenuGetLives", "pressedBtnPurch1");
        Assert.Equal(5, account.livesCount);
        BillingStore.setPaidForTest(true);
        press("MenuGetLives", "pressedBtnPurch2");
        Assert.Equal(30, account.livesCount);
        Assert.Equal("30", text("livesMenuCount"));
    }

    [Fact]
    public void theInfoPanelShowsHidesAndDropsTheGdprButton()
    {
        press("MenuInfo", "show");
        Assert.Equal(1, anim("MenuInfo"));
        // hideGdprBtn hides gdprCont while the panel is open.
        press("MenuInfo", "hideGdprBtn");
        Assert.False(shown("gdprCont"));
        press("MenuInfo", "hide");
        Assert.Equal(2, anim("MenuInfo"));
    }
}

public class SettingsTests : SceneTest
{
    [Fact]
    public void theSettingsShowStoredValuesAndPlaceTheJoystick()
    {
        // The values are set before show, so the sliders reading 0.3 for sound, 2 for sensitivity
        // and 1 for music and transparency show that show loads stored settings.
        press("SoundManager", "setSoundVolume", "0.3");
        GameSettings.Instance.setSensitivityControl(2f);
        press("MenoConfig", "show");
        Assert.Equal((0.3f, 1f, 2f, 1f), (find("soundSlider").GetComponent<UnityEngine.UI.Slider>().value,
            find("musicSlider").GetComponent<UnityEngine.UI.Slider>().value,
            find("sensitivitySlider").GetComponent<UnityEngine.UI.Slider>().value,
            find("transparenceSlider").GetComponent<UnityEngine.UI.Slider>().value));

        press("MenoConfig", "pressedLangPanel");
        Assert.True(shown("langPanel") && !shown("soundPanel") && !shown("controlPanel") && shown("backLangActive"));
        // Muting through SoundManager and then calling changeMuted on the menu makes the icons
        // show sound off and music on.
        press("SoundManager", "changeSoundMuted");
        press("MenoConfig", "changeMuted");
        Assert.True(shown("soundOff") && !shown("soundOn") && shown("musicOn"));
        press("MenoConfig", "setAlphaHud", "0.5");
        Assert.Equal(0.5f, find("configStickBack").GetComponent<UnityEngine.UI.Image>().color.a);

        // A drag of (50, 20) from the default (-200, -100) is scaled by 1.453066. The same point
        // reaches the joystick and is still there after restart.
        Player.drag(find("stick"), 50f, 20f);
        Vector3 placed = new Vector3(-200f + 50f * 1.453066f, -100f + 20f * 1.453066f, 0f);
        Assert.Equal(placed, find("stick").transform.localPosition);
        Assert.True(shown("tittleRT"));
        Assert.Equal(placed, find("joystick").transform.localPosition);
        press("MenoConfig", "hide");
        restart();
        Assert.Equal(placed, find("stick").transform.localPosition);
        Assert.Equal(placed, find("joystick").transform.localPosition);
    }

    [Fact]
    public void theJoystickPreviewStaysInsideItsCorners()
    {
        press("MenoConfig", "show");

        // Large drags are clamped to ±300 on x and 200 on y, and the corner marker that shows
        // changes with the side.
        Player.drag(find("stick"), 1000f, 1000f);
        Assert.Equal(new Vector3(300f, 200f, 0f), find("stick").transform.localPosition);
        Assert.True(shown("tittleLB"));
        Player.drag(find("stick"), -2000f, 10f);
        Assert.Equal(new Vector3(-300f, 200f, 0f), find("stick").transform.localPosition);
        Assert.True(shown("tittleRB"));
    }

    [Fact]
    public void soundsPlayUnlessMutedAndTheSettingsPersist()
    {
        newGame();
        press("SoundManager", "setSoundVolume", "0.4");
        silence();
        press("SoundManager", "PlaySound", "3");
        Assert.Equal("sound3", playing());
        Assert.Equal(0.4f, SoundManager.Instance.soundSource.volume);

        // With both muted, PlaySound plays nothing and the music stops. A restart reloads both
        // mute flags and the 0.4 volume.
        press("SoundManager", "changeSoundMuted");
        press("SoundManager", "changeMusicMuted");
        press("SoundManager", "PlaySound", "3");
        Assert.Null(playing());
        Assert.False(SoundManager.Instance.musicSource.isPlaying);

        restart();
        Assert.True(SoundManager.GetSoundMuted() && SoundManager.GetMusicMuted());
        Assert.Equal(0.4f, SoundManager.GetSoundVolume());
        Assert.False(SoundManager.Instance.musicSource.isPlaying);
    }

    [Fact]
    public void controlSettingsAreStoredAndLoaded()
    {
        // Fresh prefs report a stick position of (-200, -100).
        Assert.True(GameSettings.Instance.isStickPos());
        Assert.Equal(new Vector3(-200f, -100f, 0f), GameSettings.Instance.getStickPos());
        GameSettings.Instance.setSensitivityControl(2f);
        GameSettings.Instance.setAlphaHud(0.5f);
        GameSettings.Instance.setStickPos(new Vector3(10f, 20f, 0f));
        GameSettings.Instance.setGameControlToPlayerPrefs();

        // Restarting at 2048×1536 gives screenK 0.5. The finally puts Screen back to 1024×576 even
        // if restart throws, so later tests start there.
        Screen.width = 2048;
        Screen.height = 1536;
        try
        {
            restart();
        }
        finally
        {
            Screen.width = 1024;
            Screen.height = 576;
        }

        Assert.Equal((2f, 0.5f, 0.5f), (GameSettings.Instance.getSensitivityControl(), GameSettings.Instance.getAlphaHud(), GameSettings.Instance.screenK));
        Assert.Equal(new Vector3(10f, 20f, 0f), GameSettings.Instance.getStickPos());
        Assert.Equal(0.5f, find("sitHud").GetComponent<UnityEngine.UI.Image>().color.a);
    }

    [Fact]
    public void unlocksKeepTheirFixedEnds()
    {
        // Enemy 6 and zone 1 read 1 right after unlocking but 2 again after restart, while enemy 2
        // keeps its unlock, so the values stored at those indices are not replaced.
        Assert.Equal((1, 0, 2), (GameSettings.Instance.getUnlockEnemies(0), GameSettings.Instance.getUnlockEnemies(2), GameSettings.Instance.getUnlockEnemies(6)));
        GameSettings.Instance.unlockEnemie(2);
        GameSettings.Instance.unlockEnemie(6);
        GameSettings.Instance.unlockZone(1);
        Assert.Equal((1, 1), (GameSettings.Instance.getUnlockEnemies(6), GameSettings.Instance.getUnlockZoneState(1)));

        restart();

        Assert.Equal((1, 2), (GameSettings.Instance.getUnlockEnemies(2), GameSettings.Instance.getUnlockEnemies(6)));
        Assert.Equal((1, 2), (GameSettings.Instance.getUnlockZoneState(0), GameSettings.Instance.getUnlockZoneState(1)));
    }
}
