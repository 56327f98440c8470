/*
 * Tests the gun store in scene 1: its price and coin labels, buying with and without enough coins,
 * equipping, and paging between the four guns. Guns are indexed from 0, while the purchase pref
 * keys count from 1, so gun index 1 is saved as "gun2". The progress and purchases that the tests
 * expect to unlock guns are set through prefs before loading.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : TestBase
{
    [Fact]
    public void Prices_and_coins_are_shown()
    {
        Host.Load(1);
        var store = Find<StoreUIController>();
        // The price labels must match gunPrices in order. A frame refreshes the coin label after
        // the pref changes.
        Assert.Equal(store.gunPrices.Select(price => price.ToString()),
            new[] { store.gun1_price.text, store.gun2_price.text, store.gun3_price.text, store.gun4_price.text });
        PlayerPrefs.SetInt("totalCoins", 70);
        Host.Frame();
        Assert.Equal("70", store.totalScore.text);
    }

    [Fact]
    public void Buying_takes_the_price_when_there_are_enough_coins_and_shows_the_popup_when_not()
    {
        Host.Load(1);
        var store = Find<StoreUIController>();
        // With no coins saved, buying gun 1 shows the popup and keeps its lock. Then, with the
        // price plus 10, exactly 10 coins must remain.
        store.nextGun();
        store.purchaseGun();
        Assert.True(store.notEnoughCoins.activeSelf);
        Assert.True(store.lockImg[1].gameObject.activeSelf);
        store.okPressed();
        Assert.False(store.notEnoughCoins.activeSelf);
        PlayerPrefs.SetInt("totalCoins", store.gunPrices[1] + 10);
        store.purchaseGun();
        Assert.Equal(10, PlayerPrefs.GetInt("totalCoins"));
        Assert.False(store.lockImg[1].gameObject.activeSelf || store.buyImg[1].gameObject.activeSelf);
        Assert.Equal("purchased", PlayerPrefs.GetString("gun2"));
    }

    [Fact]
    public void Equipping_saves_the_gun_and_offers_the_others_by_progress()
    {
        // selectGun(int) picks a gun and selectGun() equips it. The equip buttons are hidden by
        // hand so the test sees which ones equipping gun 0 turns back on: those for guns 1 and 3.
        PlayerPrefs.SetInt("MaxLevels", 6);
        Host.Load(1);
        var store = Find<StoreUIController>();
        store.selectGun(3);
        store.selectGun();
        Assert.Equal(3, PlayerPrefs.GetInt("curGun"));
        Assert.Equal("true", PlayerPrefs.GetString("equipped"));
        Assert.True(store.equipped[3].gameObject.activeSelf);
        foreach (var button in store.equip)
        {
            button.gameObject.SetActive(false);
        }
        store.selectGun(0);
        store.selectGun();
        Assert.Equal(new[] { false, true, false, true }, store.equip.Select(button => button.gameObject.activeSelf));
        Assert.Equal(0, PlayerPrefs.GetInt("curGun"));
    }

    [Fact]
    public void Next_and_previous_stop_at_the_ends_and_show_the_gun()
    {
        // previousGun at gun 0 stays there. With MaxLevels 6, gun 1 is unlocked and gun 2 is not,
        // and the gun4 pref shows index 3 as owned. Three more nextGun calls from gun 1 reach gun
        // 3 and no further. The slider values are the ones expected for gun 1's magazine and gun
        // 2's damage.
        PlayerPrefs.SetInt("MaxLevels", 6);
        PlayerPrefs.SetString("gun4", "purchased");
        Host.Load(1);
        var store = Find<StoreUIController>();
        store.previousGun();
        Assert.True(store.gunImages[0].gameObject.activeSelf);
        store.nextGun();
        Assert.False(store.gunImages[0].gameObject.activeSelf);
        Assert.True(store.gunImages[1].gameObject.activeSelf);
        Assert.False(store.lockImg[1].gameObject.activeSelf);
        Assert.True(store.lockImg[2].gameObject.activeSelf);
        Assert.Equal(0.3f, store.MagzineSize.value);
        store.nextGun();
        store.nextGun();
        store.nextGun();
        Assert.True(store.gunImages[3].gameObject.activeSelf);
        Assert.False(store.lockImg[3].gameObject.activeSelf || store.buyImg[3].gameObject.activeSelf);
        store.previousGun();
        Assert.False(store.gunImages[3].gameObject.activeSelf);
        Assert.True(store.gunImages[2].gameObject.activeSelf);
        Assert.Equal(0.8f, store.Damage.value);
    }
}
