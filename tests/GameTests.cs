using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Scene
{
    plane_control control;
    raysight gun;

    void Open()
    {
        Engine.Load("game");
        control = Get<plane_control>("normal plane green");
        gun = Get<raysight>("normal plane green");
    }

    Transform Ship => control.transform;

    // Moves the ship out of every trigger, then to height y, where it flies on.
    void Put(float y)
    {
        Ship.position = new Vector3(0, -50);
        // The ship holds the off-map point for one engine frame, so each Put passes through it
        // before reaching the new height.
        Wait(Engine.frameTime);
        Ship.position = new Vector3(0, y);
    }

    [Fact]
    public void Saved_plane_picks_the_ship_that_flies_up_steers_and_stays_in_bounds()
    {
        // Saved index 4 is expected to pick sprite "plane5", so the saved index counts from zero
        // while sprite names count from one. Saving noads is why the banner stays off.
        PlayerPrefs.SetInt("plane", 4);
        PlayerPrefs.SetInt("noads", 1);
        Open();
        Assert.Equal("plane5", control.lplane.sprite.name);
        Assert.True(control.p2.enabled);
        Assert.False(control.p1.enabled);
        Wait(1);
        // Climbing about ten units in one second puts the ship's starting speed near 10.
        Assert.InRange(Ship.position.y, 9.5f, 10.5f);
        Assert.False(Enhance.banner);
        control.lbo();
        Wait(1);
        // Held left for a full second, the ship stops between -4.2 and -4, which is the bound the
        // test name refers to.
        Assert.InRange(Ship.position.x, -4.2f, -4);
        control.lfal();
        control.rbo();
        Wait(0.5f);
        Assert.InRange(Ship.position.x, -0.7f, -0.3f);
        control.rfal();
        Wait(0.5f);
        // After rfal the ship keeps the x reached by the right press, so releasing stops sideways
        // motion.
        Assert.InRange(Ship.position.x, -0.7f, -0.3f);
    }

    [Fact]
    public void Ship_shoots_an_alien_ahead_with_both_lasers_and_its_death_scores_a_point()
    {
        Open();
        Wait(1.2f);
        Assert.Equal(1, One<score>().ap);
        Assert.True(procedual_map.alien_ok);
        Assert.DoesNotContain(Engine.Live<enemy_health>(), a => a.transform.position.y == 30);
        // Both laser ends stop near y 29, one unit short of the alien at 30. The precision of 1
        // allows a difference of up to 0.05.
        Assert.Equal(29, gun.r1.lazer.points[1].y, 1);
        Assert.Equal(29, gun.r2.lazer.points[1].y, 1);
        Assert.NotNull(Engine.Find("laser effect(Clone)"));
        Assert.True(control.GetComponentInChildren<Animator>().values["shoot"]);
        // One shot sound, and nothing on the second source while the alien was still alive.
        Assert.Equal((1, 0), (gun.sha.plays, gun.ads.plays));
    }

    [Fact]
    public void Shots_come_at_the_planes_fire_rate_and_damage_and_a_dead_alien_only_sounds()
    {
        // alien_health is static and Scene sets it back to 1 before each test. It is set before
        // Open so the spawned alien starts with 3. Two shots in 1.5 s leave it at 1, so each shot
        // takes one point.
        procedual_map.alien_health = 3;
        Open();
        Wait(1.5f);
        Assert.Equal(2, gun.sha.plays);
        Assert.Equal(1, Engine.Live<enemy_health>().First(a => a.transform.position.y == 30).health);
        procedual_map.alien_health = 0;
        Open();
        Wait(1.5f);
        // With health 0 the alien counts as dead from the start. The two shots sound only on ads,
        // and no point is scored.
        Assert.Equal((0, 2), (gun.sha.plays, gun.ads.plays));
        Assert.Equal(0, One<score>().ap);
    }

    [Fact]
    public void End_of_the_map_sends_the_ship_back_faster_and_aliens_grow_tougher_after_a_kill()
    {
        Open();
        // The flag is set only before the first lap. That lap raises alien_health to 2, and the
        // second lap leaves it there while speed still goes from 12 to 14.
        procedual_map.alien_ok = true;
        Put(105);
        Wait(1);
        Assert.Equal(2, Engine.Live<Transform>().Count(t => t.name == "environment(Clone)"));
        Wait(1.5f);
        Assert.InRange(Ship.position.y, 0, 2);
        Assert.Equal((12f, 2), (control.speed, procedual_map.alien_health));
        Put(105);
        Wait(2.5f);
        Assert.Equal((14f, 2), (control.speed, procedual_map.alien_health));
        // The space backdrop is expected to stay 189 units above the ship, to three decimal
        // places.
        Assert.Equal(Ship.position.y + 189, Engine.Find("space").transform.position.y, 3);
        Assert.InRange(Engine.Find("planet").transform.eulerZ, 40, 60);
    }

    [Fact]
    public void Each_wave_shows_its_round_and_the_tenth_brings_a_boss_that_the_ship_shoots_and_dies_on()
    {
        Open();
        var waves = One<waves>();
        Wait(0.1f);
        Assert.True(waves.wave.activeSelf && waves.RoundBanner.shown);
        Assert.Equal("1", waves.Round.text);
        Wait(4);
        Assert.False(waves.wave.activeSelf || waves.RoundBanner.shown);
        Put(113);
        Wait(0.5f);
        Assert.Equal("2", waves.Round.text);
        Assert.True(waves.RoundBanner.shown);
        Assert.Null(GameObject.FindGameObjectWithTag("boss"));
        // Round 9 makes the next wave the tenth, which brings the boss.
        waves.round = 9;
        Put(113);
        Wait(0.5f);
        Assert.Equal("BOSS", waves.Round.text);
        var boss = GameObject.FindGameObjectWithTag("boss").GetComponent<boss_alien>();
        Assert.Same(waves.Balien, boss.transform.parent);
        // At 75 the ship sits under the boss: a second of fire brings it from full to 16–18, and
        // one more second kills the ship.
        Put(75);
        Wait(1);
        Assert.InRange(boss.health, 16, 18);
        Wait(1);
        Assert.True(destroy.dead);
        // Taking the boss's whole health removes it within one frame.
        boss.takedamage(boss.health);
        Wait(Engine.frameTime);
        Assert.Null(GameObject.FindGameObjectWithTag("boss"));
    }

    [Fact]
    public void Score_rises_while_alive_and_beating_the_high_score_saves_reports_and_shows_it()
    {
        PlayerPrefs.SetInt("highscore", 10);
        Open();
        var counter = One<score>();
        Wait(1);
        // Score after one second, between 6 and 9, is still below the saved 10, so nothing is
        // saved or reported yet.
        Assert.InRange(counter.sc, 6, 9);
        Assert.Equal(10, PlayerPrefs.GetInt("highscore"));
        Assert.False(counter.go.IsNewHighScore);
        Wait(1);
        Assert.InRange(counter.sc, 11, 17);
        Assert.Equal(counter.sc, PlayerPrefs.GetInt("highscore"));
        Assert.Equal(counter.sc, Social.boards[gpg_manager.leaderboard]);
        Assert.Equal(counter.sc.ToString(), counter.highscore.text);
        Assert.Equal("1", counter.alienpoint.text);
        Assert.True(counter.go.IsNewHighScore);
    }

    [Fact]
    public void Death_adds_the_runs_alien_points_to_money_once_and_game_over_says_new_highscore()
    {
        PlayerPrefs.SetFloat("money", 5);
        Open();
        Wait(1.2f);
        // Aliens with health 100 can't be shot down, so the ship runs into one. Only the alien
        // point scored in the first 1.2 s counts: 5 + 1 = 6.
        foreach (var alien in Engine.Live<enemy_health>()) alien.health = 100;
        Wait(4);
        Assert.True(destroy.dead);
        Assert.Equal(6, Money);
        Wait(1);
        // Money stays at 6 a second later, so the points are added once per death.
        Assert.Equal(6, Money);
        var over = One<gameover>();
        Assert.Equal("new highscore", over.HighScoreTag.text);
        Assert.True(over.rate.activeSelf);
        Assert.Equal(1, over.CheerSource.plays);
    }

    [Fact]
    public void Touching_an_alien_ends_the_run_shakes_the_camera_and_game_over_comes_in_and_out()
    {
        procedual_map.alien_health = 100;
        // A high score of 1000 can't be beaten here, so the tag reads "highscore" and the rate
        // prompt stays hidden.
        PlayerPrefs.SetInt("highscore", 1000);
        Open();
        Wait(2);
        Assert.True(Enhance.banner);
        Wait(1.5f);
        Assert.True(destroy.dead);
        Assert.False(Enhance.banner);
        Assert.InRange(Ship.position.y, 0, 0.5f);
        Assert.Equal(1, One<shake>().sh.impulses);
        var over = One<gameover>();
        Wait(1.5f);
        Assert.Equal("highscore", over.HighScoreTag.text);
        Assert.False(over.rate.activeSelf);
        Assert.True(over.gameov.shown && over.highsco.shown && over.ScoreBanner.shown && over.RestartButton.shown && over.manu.shown);
        over.HideGameOver();
        Wait(1);
        Assert.False(over.gameov.shown || over.highsco.shown || over.ScoreBanner.shown || over.RestartButton.shown || over.manu.shown);
    }

    [Fact]
    public void Share_captures_the_screen_at_the_end_of_the_frame_and_rate_opens_the_store()
    {
        Open();
        var share = Get<share>("Share");
        share.ShareSocialMedia();
        Assert.DoesNotContain(said, s => s.StartsWith("share sheet"));
        // The capture waits for the end of the frame; its size comes from the stub Screen.
        Wait(Engine.frameTime);
        Assert.Contains(said, s => s.StartsWith("share sheet") && s.EndsWith("1080x1920"));
        share.rate();
        Assert.Contains("opens https://play.google.com/store/apps/details?id=com.AlraRel.saceshooter", said);
    }

    [Fact]
    public void Reward_panel_reveals_with_its_sound_and_hides()
    {
        Open();
        var reward = Get<RewardUi>("Reward");
        reward.Show();
        Assert.True(reward.HeaderPanel.shown);
        Assert.False(reward.skip.shown);
        // The skip button and reveal panel come in after a delay of up to 0.8 s, while Hide clears
        // all three at once.
        Wait(0.8f);
        Assert.True(reward.skip.shown && reward.RevealPanel.shown);
        Assert.Equal(1, reward.RevealSound.plays);
        reward.Hide();
        Assert.False(reward.HeaderPanel.shown || reward.skip.shown || reward.RevealPanel.shown);
    }
}
