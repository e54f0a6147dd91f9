/*
 * Opens the shop from the main menu with a given saved balance and steps through its planes,
 * numbered 0 to 6, with the arrow buttons. Step presses next for a positive count and back for a
 * negative one, then waits 0.6 s for the move to finish. The tests check which panel elements show
 * for each plane, what purchase spends and saves, and that owned items and the selected plane come
 * back on a fresh visit.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Scene
{
    store shop;

    void Open(float money)
    {
        PlayerPrefs.SetFloat("money", money);
        Engine.Load("mainmenu");
        Get<uisecene>("Menu").shop();
        // Three seconds let the menu and shop animations finish before the shop is read.
        Wait(3);
        shop = Get<store>("Shop");
    }

    void Step(int planes)
    {
        for (int i = 0; i < planes; i++) shop.nextbut();
        for (int i = 0; i < -planes; i++) shop.backbut();
        Wait(0.6f);
    }

    [Fact]
    public void Arrows_step_through_the_planes_and_hide_at_either_end()
    {
        Open(0);
        Assert.True(shop.next.shown && shop.planes[0].activeSelf);
        Assert.False(shop.back.shown);
        Step(1);
        Assert.True(shop.planes[1].activeSelf && shop.Planes[1].shown && shop.back.shown);
        Assert.False(shop.planes[0].activeSelf);
        Step(6);
        Assert.Equal(6, shop.CurrentPlane);
        Assert.False(shop.next.shown);
        Step(-6);
        Assert.Equal(0, shop.CurrentPlane);
        Assert.True(shop.next.shown && shop.planes[0].activeSelf);
        Assert.False(shop.back.shown);
    }

    [Fact]
    public void Panel_offers_buy_insta_select_or_a_price_tag_for_real_money()
    {
        Open(0);
        Step(1);
        // Plane 1 is free, and its button reads "insta".
        Assert.Equal(("free", "insta", true), (shop.cost.text, shop.BuyButtonLabel.text, shop.buybotton.activeSelf));
        Step(1);
        Assert.Equal(("200", "BUY", true), (shop.cost.text, shop.BuyButtonLabel.text, shop.buybotton.activeSelf));
        Step(3);
        // Planes 5 and 6 cost real money, so the buy button gives way to a dollar tag.
        Assert.Equal(("2", false), (shop.cost.text, shop.buybotton.activeSelf));
        Assert.True(shop.DollarTag.activeSelf && shop.gold.activeSelf);
        Step(1);
        Assert.True(shop.DollarTag.activeSelf && shop.noads.activeSelf);
        Assert.False(shop.buybotton.activeSelf);
        Step(-6);
        Assert.False(shop.buybotton.activeSelf || shop.costtag.activeSelf);
    }

    [Fact]
    public void Purchase_spends_saved_money_says_not_enough_and_selects_owned_planes()
    {
        Open(250);
        Step(2);
        shop.purchase();
        // 250 - 200 leaves 50. The owned flag for index 2 is saved as "planes3", and the bought
        // plane becomes the selected one.
        Assert.Equal((50f, 1, 2), (Money, PlayerPrefs.GetInt("planes3"), PlayerPrefs.GetInt("plane")));
        Assert.False(shop.buybotton.activeSelf);
        Step(1);
        shop.purchase();
        // With only 50 left, the next plane is not bought and the selection stays at 2.
        Assert.Equal((50f, 0, 2), (Money, PlayerPrefs.GetInt("plane4"), PlayerPrefs.GetInt("plane")));
        Step(-3);
        // Plane 0 is owned from the start, so it offers select instead of a price.
        Assert.Equal("select", shop.BuyButtonLabel.text);
        shop.purchase();
        Assert.Equal(0, PlayerPrefs.GetInt("plane"));
        Assert.False(shop.buybotton.activeSelf);
    }

    [Fact]
    public void Free_plane_follows_the_link_and_real_money_items_are_kept_for_the_next_visit()
    {
        Open(0);
        Step(1);
        shop.purchase();
        Assert.Contains("opens https://social.example/follow", said);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("planes2"), PlayerPrefs.GetInt("plane")));
        Step(4);
        // Step(4) goes from plane 1 to 5, where silpl buys the gold plane and selects it. BuyNoAds
        // is then pressed on plane 6.
        shop.silpl();
        Step(1);
        shop.BuyNoAds();
        Assert.Equal((1, 1, 5), (PlayerPrefs.GetInt("golpl"), PlayerPrefs.GetInt("noads"), PlayerPrefs.GetInt("plane")));
        Assert.Equal("buyed", shop.cost.text);
        Open(0);
        // A fresh shop opens on the saved selection 5 and marks plane 6 bought from the saved
        // noads value.
        Assert.Equal((5, 5, 1), (shop.CurrentPlane, shop.selectedplane, shop.purchased[6]));
    }
}
