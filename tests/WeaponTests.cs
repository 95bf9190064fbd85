/*
 * Works the weapon screen: switching among three weapons, buying with the score, starting play,
 * going back, and the camera orbit and turntable. Most checks run half a second after a button,
 * once its transition has finished.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    [Fact]
    public void NextAndPreviousWrapAndShowOneWeaponWithItsPriceAndButton()
    {
        Game.Open("Inventory");
        var weapons = Game.Find<WeaponSwitch>();
        // From weapon 0, previous fires the Exit trigger and, half a second later, wraps to weapon
        // 2, which alone is shown, priced 1500 with lock and buy buttons.
        weapons.preVehicle();
        Assert.Equal("Exit", weapons.weapon[0].GetComponent<Animator>().trigger);
        Host.Run(0.5f);
        Assert.Equal(2, weapons.current);
        Assert.Equal(new[] { false, false, true }, weapons.weapon.Select(w => w.activeSelf));
        Assert.Equal("1500", weapons.priceText.text);
        Assert.True(weapons.lockButton.activeSelf && weapons.buy.activeSelf && !weapons.playButton.activeSelf);

        // Next wraps from 2 back to 0, which is owned and playable.
        weapons.nextVehicle();
        Host.Run(0.5f);
        Assert.Equal(0, weapons.current);
        Assert.Equal("Owned", weapons.priceText.text);
        Assert.True(weapons.playButton.activeSelf && weapons.Unloced.activeSelf && !weapons.lockButton.activeSelf);
    }

    [Theory]
    [InlineData(500, true)]
    [InlineData(499, false)]
    public void BuyingTakesTheScoreOrShowsNotEnough(int score, bool bought)
    {
        Game.Open("Inventory");
        var weapons = Game.Find<WeaponSwitch>();
        // Weapon 1 costs 500 here: 500 buys it and leaves a saved score of 0, while 499 shows
        // NotEnough and keeps 499 saved.
        Game.Find<ScoreManager>().score = score;
        weapons.nextVehicle();
        weapons.BuyObject();
        Host.Step();
        Assert.Equal(bought, PlayerPrefs.HasKey("currentWeapon1"));
        Assert.Equal(!bought, weapons.NotEnough.activeSelf);
        Assert.Equal(bought ? 0 : score, PlayerPrefs.GetInt("HightScore"));
        Assert.Equal(bought, weapons.playButton.activeSelf);
    }

    [Theory]
    [InlineData("TropicalStorm", "TropicalStorm")]
    [InlineData("Savanna", "Inventory")]
    public void PlayStoresTheWeaponAndLoadsThePickedMap(string picked, string loaded)
    {
        Game.Open("Inventory");
        // Weapon 1 is saved either way; TropicalStorm loads with an interstitial, while Savanna
        // leaves the weapon screen loaded and shows none.
        PlayerPrefs.SetString("scene", picked);
        var weapons = Game.Find<WeaponSwitch>();
        weapons.nextVehicle();
        weapons.Play();
        Assert.True(weapons.loadingSplash.activeSelf);
        string log = Game.Log(() => Host.Run(0.5f));
        Assert.Equal(1, PlayerPrefs.GetInt("currentWeapon"));
        Assert.Equal(loaded, Host.scene);
        Assert.Equal(picked == loaded, log.Contains("AdsManager: interstitial, AppLovin then Unity Ads"));
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Game.Open("Inventory");
        var weapons = Game.Find<WeaponSwitch>();
        weapons.back();
        Assert.True(weapons.loadingSplash.activeSelf);
        Host.Run(0.5f);
        Assert.Equal("MainMenu", Host.scene);
    }

    [Fact]
    public void CameraOrbitsFromTheMouseClampedAndDamped()
    {
        Game.Open("Inventory");
        var orbit = Game.Find<CamerOrbit>();
        var target = Game.Find<WeaponSwitch>().weapon[0].transform;
        Host.axes["Mouse X"] = 1;
        Host.axes["Mouse Y"] = -100;
        orbit._slider.value = 100;
        Host.Step();
        // 13.2 is the start distance of 10 plus one 0.02 s frame closing the 40-unit gap to the 50
        // limit at rate 4; after 5 seconds distance and pitch sit at their limits, 50 and 80
        // degrees.
        Assert.Equal(10 + 40 * 4 * 0.02f, Vector3.Distance(orbit.transform.position, target.position), 2);
        Host.Run(5);
        Assert.Equal(50, Vector3.Distance(orbit.transform.position, target.position), 2);
        Assert.Equal(80, orbit.transform.eulerAngles.x, 1);

        Host.axes["Mouse Y"] = 100;
        // Pulling the other way with the slider at 1 settles at the near limit of 5 and a pitch of
        // 340, that is -20 degrees.
        orbit._slider.value = 1;
        Host.Run(5);
        Assert.Equal(5, Vector3.Distance(orbit.transform.position, target.position), 2);
        Assert.Equal(340, orbit.transform.eulerAngles.x, 1);

        Host.axes["Mouse Y"] = 0;
        // Re-enabling the object keeps the pitch it had.
        orbit.gameObject.SetActive(false);
        orbit.gameObject.SetActive(true);
        Host.Run(5);
        Assert.Equal(340, orbit.transform.eulerAngles.x, 1);
    }

    [Fact]
    public void TurntableTurnsEachFrame()
    {
        Game.Open("Inventory");
        var turntable = Game.Find<rotateCar>().transform;
        float before = turntable.eulerAngles.y;
        Host.Run(0.2f);
        // 0.2 seconds turn it 10 degrees, so 50 degrees a second.
        Assert.Equal(before + 10, turntable.eulerAngles.y, 2);
    }
}
