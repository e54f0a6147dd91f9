using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : Scene
{
    [Fact]
    public void Bar_follows_the_load_then_the_menu_opens_once_it_is_full()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Load("loading");
        var bar = Get<Slider>("slider");
        Wait(0.5f);
        // Past 0.9 the load is waiting on activation, and the menu isn't built yet.
        Assert.InRange(bar.value, 0.9f, 2.99f);
        Assert.Null(Engine.Find("Menu"));
        Wait(1.5f);
        Assert.NotNull(Engine.Find("Menu"));
    }

    [Fact]
    public void Offline_shows_try_again_and_the_menu_opens_once_a_retry_finds_the_network()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Load("loading");
        var loading = Get<stagame>("Loading");
        Wait(3);
        Assert.False(loading.ali.activeSelf);
        Assert.True(loading.tryagain.activeSelf);
        loading.tre();
        Wait(0.1f);
        // A retry while still offline leaves the try-again screen up.
        Assert.True(loading.tryagain.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        loading.tre();
        // Once online, a retry brings the loading animation back at once and the menu within 0.1
        // s.
        Assert.True(loading.ali.activeSelf);
        Wait(0.1f);
        Assert.NotNull(Engine.Find("Menu"));
    }
}

public class MenuTests : Scene
{
    uisecene ui;

    void Open()
    {
        Engine.Load("mainmenu");
        ui = Get<uisecene>("Menu");
    }

    [Fact]
    public void Entry_moves_buttons_in_scales_up_then_plays_the_music_and_exit_reverses()
    {
        Open();
        Wait(0.3f);
        Assert.True(ui.manu.shop.shown && ui.manu.prize.shown);
        // Shop and prize are in after 0.3 s, but the play button comes later, about 3.8 s into the
        // scene.
        Assert.False(ui.manu.play.shown);
        Wait(3.5f);
        Assert.True(ui.manu.play.shown);
        Assert.Equal(1, ui.manu.ascale.localScale.x);
        Assert.Same(ui.alst, ui.MusicSource.clip);
        Assert.True(ui.MusicSource.isPlaying && ui.MusicAnimator.values["taking"]);
        ui.stopmu();
        Wait(Engine.frameTime);
        // stopmu clears the music animator's flag within one frame.
        Assert.False(ui.MusicAnimator.values["taking"]);
        ui.manu.emai();
        Wait(1.5f);
        Assert.False(ui.manu.play.shown || ui.manu.shop.shown);
        Assert.Equal(0, ui.manu.ascale.localScale.x);
        ui.manu.smai();
        Wait(3.5f);
        Assert.True(ui.manu.play.shown);
        Assert.Equal(1, ui.manu.ascale.localScale.x);
        // smai brings the buttons back but does not restart the music.
        Assert.False(ui.MusicSource.isPlaying);
    }

    [Fact]
    public void Shop_prize_and_play_swap_the_panels_around_the_animations()
    {
        Open();
        Wait(4);
        ui.shop();
        Wait(2);
        Assert.False(ui.MainMenuPanel.activeSelf);
        Assert.True(ui.ShopPanel.activeSelf && ui.Shop.buy.shown);
        ui.exitshop();
        Wait(2);
        Assert.True(ui.MainMenuPanel.activeSelf && ui.manu.shop.shown);
        Assert.False(ui.ShopPanel.activeSelf || ui.Shop.buy.shown);
        ui.ShowPrize();
        Wait(2.5f);
        Assert.True(ui.PrizePanel.activeSelf && ui.PrizeController.lil.shown);
        Assert.False(ui.MainMenuPanel.activeSelf);
        ui.ExitPrize();
        Wait(1);
        Assert.False(ui.PrizePanel.activeSelf || ui.PrizeController.priz.shown);
        Assert.True(ui.MainMenuPanel.activeSelf);
        ui.StartGame();
        Wait(0.1f);
        // Starting the game swaps the menu music to alend within 0.1 s. The game scene is loaded
        // about 4.3 s after the press.
        Assert.Same(ui.alend, ui.MusicSource.clip);
        Wait(4.2f);
        Assert.NotNull(Engine.Find("normal plane green"));
    }

    [Fact]
    public void Prize_pays_a_granted_ad_and_the_first_share_only()
    {
        Open();
        ui.ShowPrize();
        Wait(2.5f);
        var prize = ui.PrizeController;
        // With the default Enhance answer the ad is granted and pays 10. "declined" and
        // "unavailable" pay nothing.
        prize.bonus();
        Assert.Equal(10, Money);
        Enhance.answer = "declined";
        prize.bonus();
        Enhance.answer = "unavailable";
        prize.bonus();
        Assert.Equal(10, Money);
        prize.ShareSheet();
        prize.ShareSheet();
        // The second share shows the sheet again but pays nothing: 10 from the ad plus 10 from the
        // first share.
        Assert.Equal(20, Money);
        Assert.Equal(2, said.FindAll(s => s.StartsWith("share sheet") && s.EndsWith("512x512")).Count);
        prize.insta();
        Assert.Contains("opens https://social.example/instagram", said);
        prize.ep();
        Wait(1);
        Assert.False(prize.priz.shown || prize.bu.shown || prize.lil.shown);
    }

    [Fact]
    public void Board_opens_only_for_a_signed_in_player_and_shows_the_reported_score()
    {
        Open();
        PlayerPrefs.SetInt("highscore", 42);
        ui.PrizeController.showboard();
        // Asked at once, before the first frame, the board is not shown. After one frame the same
        // call shows it.
        Assert.Empty(said.FindAll(s => s.StartsWith("leaderboard")));
        Wait(Engine.frameTime);
        gpg_manager.reportscore();
        ui.PrizeController.showboard();
        // The reported value is the saved 42 under the board named "highscore".
        Assert.Contains("leaderboard: highscore 42", said);
    }
}
