using System.Linq;
using System.Reflection;
using EaseTools;
using UnityEngine;

/// <summary>
/// Builds the three scenes that the scripts name, as their scene and prefab files would: objects,
/// the real scripts, the stand-in components and the fields that the editor sets. Art is blank.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("loading", Loading);
        Engine.Register("mainmenu", MainMenu);
        Engine.Register("game", Game);
    }

    static void Loading()
    {
        // Add has already filled tryagain with a child object, so hiding it cannot meet a null.
        Add<stagame>(new GameObject("Loading")).tryagain.SetActive(false);
    }

    static void MainMenu()
    {
        var menu = new GameObject("Menu");
        var ui = menu.AddComponent<uisecene>();
        // Both panels are set before Fill(ui) further down, which leaves set fields alone, so the
        // shop and prize scripts go on these objects.
        ui.ShopPanel = new GameObject("Shop");
        ui.PrizePanel = new GameObject("Prize");
        ui.manu = Add<MAINMENUSTATER>(menu);
        ui.manu.al = ui;
        ui.manu.aiscale = new Vector2(1, 1);
        ui.Shop = ui.ShopPanel.AddComponent<store>();
        // Seven slots, matching the seven plane sprites and the seven-entry per-plane arrays in
        // Game; each plane starts hidden.
        ui.Shop.planes = new GameObject[7];
        ui.Shop.Planes = new EaseUI[7];
        for (int i = 0; i < 7; i++)
        {
            ui.Shop.planes[i] = Child(ui.ShopPanel, "plane" + (i + 1));
            ui.Shop.Planes[i] = ui.Shop.planes[i].AddComponent<EaseUI>();
            ui.Shop.planes[i].SetActive(false);
        }
        // Fill runs after the arrays are set so it keeps them, and it gives every remaining field
        // a child of the Shop panel; the next two lines then move two of those children under
        // others.
        Fill(ui.Shop);
        ui.Shop.BuyButtonLabel.transform.parent = ui.Shop.buybotton.transform;
        ui.Shop.cost.transform.parent = ui.Shop.costtag.transform;
        ui.PrizeController = Add<prizeui>(ui.PrizePanel);
        ui.PrizeController.img = new Texture2D(512, 512);
        ui.PlayButton = Add<buttonscript>(new GameObject("PlayButton"));
        // Filled last, once every field set by hand is in place; alst and alend, created by Fill,
        // are then given lengths of 30 and 3.
        Fill(ui);
        ui.alst.length = 30;
        ui.alend.length = 3;
        ui.ShopPanel.SetActive(false);
        ui.PrizePanel.SetActive(false);
        menu.AddComponent<gpg_manager>();
    }

    static void Game()
    {
        var start = new GameObject("start point").transform;
        var ship = new GameObject("normal plane green");
        ship.AddComponent<Rigidbody2D>();
        Child(ship, "body").AddComponent<Animator>();
        var control = ship.AddComponent<plane_control>();
        control.pos = start;
        control.speed = 10;
        control.xleft = -4;
        control.xright = 4;
        control.planes = Enumerable.Range(1, 7).Select(i => new Sprite { name = "plane" + i }).ToArray();
        control.Turnsped = new float[] { 5, 6, 6, 7, 7, 8, 8 };
        control.p1 = Box(ship, 1, 2);
        control.p2 = Box(ship, 2, 2);
        // Both boxes start disabled, so Engine.Live and the physics step ignore them until a
        // script enables one.
        control.p1.enabled = control.p2.enabled = false;
        Fill(control);

        var gun = Add<raysight>(ship);
        gun.ps = control;
        gun.dis = 20;
        gun.Startime = new[] { 0.4f, 0.35f, 0.3f, 0.3f, 0.25f, 0.2f, 0.2f };
        gun.Dam = new[] { 1, 1, 2, 2, 3, 3, 4 };
        var effect = Engine.Prefab(new GameObject("laser effect"));
        foreach (var side in new[] { "left laser", "right laser" })
        {
            var laser = Child(ship, side).AddComponent<rayof>();
            laser.ray_tar = gun;
            laser.feff = effect;
            Fill(laser).lazer.enabled = false;
            if (gun.r1 == null) gun.r1 = laser; else gun.r2 = laser;
        }

        var over = Add<gameover>(new GameObject("GameOver"));
        over.rate.SetActive(false);
        var death = ship.AddComponent<destroy>();
        death.go = over;
        death.sh = Add<shake>(new GameObject("camera"));
        var counter = new GameObject("score").AddComponent<score>();
        counter.ds = death;
        counter.go = over;
        Fill(counter);

        var env = new GameObject("environment");
        // Three aliens at y 30, 50 and 70, each a 2 by 2 box tagged enemy, the tag that destroy
        // checks on contact.
        foreach (var y in new[] { 30, 50, 70 })
        {
            var alien = Child(env, "alien");
            alien.tag = "enemy";
            alien.transform.position = new Vector3(0, y);
            alien.AddComponent<enemy_health>();
            Box(alien, 2, 2);
        }
        // The environment becomes a prefab, so its aliens leave the scene; the copy made next at
        // the start point, here the origin, is what the ship meets, while satrtcreater receives
        // the prefab itself.
        Engine.Prefab(env);
        UnityEngine.Object.Instantiate(env, start.position, Quaternion.identity);

        var spawn = Trigger("spawn trigger", 110).AddComponent<satrtcreater>();
        spawn.inst = start;
        spawn.env = env;
        var wave = Trigger("wave trigger", 115).AddComponent<waves>();
        wave.set_bos = gun;
        wave.bosses = new[] { Boss("red boss"), Boss("green boss") };
        // Fill makes Balien a child transform of the wave trigger, and it is then moved to y 95.
        Fill(wave).Balien.position = new Vector3(0, 95);
        wave.Round.text = "1";
        var end = Trigger("end trigger", 120).AddComponent<procedual_map>();
        end.start_point = start;
        end.Speed = control;
        end.increase = 2;

        new GameObject("space").AddComponent<move_points>().pos = ship.transform;
        new GameObject("planet").AddComponent<planet_rotate>().speed = 10;
        new GameObject("Share").AddComponent<share>();
        Add<RewardUi>(new GameObject("Reward"));
    }

    static GameObject Boss(string name)
    {
        var boss = new GameObject(name) { tag = "boss" };
        boss.AddComponent<boss_alien>().health = 20;
        Box(boss, 3, 3);
        return Engine.Prefab(boss);
    }

    static GameObject Trigger(string name, float y)
    {
        var trigger = new GameObject(name);
        trigger.transform.position = new Vector3(0, y);
        Box(trigger, 10, 1);
        return trigger;
    }

    static Collider2D Box(GameObject o, float width, float height)
    {
        var box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Fill runs straight after AddComponent, so fields assigned after Add replace the filled
    /// values rather than prevent them.
    /// </summary>
    static T Add<T>(GameObject o) where T : MonoBehaviour, new() => Fill(o.AddComponent<T>());

    // Gives a script's unset object fields fresh objects: children named after the field, holding the
    // engine component that the field asks for (a sound gets a one-second clip).
    static T Fill<T>(T script) where T : Component
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var type = f.FieldType;
            // Skips fields that already hold a value, and private fields without SerializeField,
            // as the editor would.
            if (f.GetValue(script) != null || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            if (type == typeof(AudioClip))
                f.SetValue(script, new AudioClip { name = f.Name, length = 1 });
            else if (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component)) && type.Assembly == typeof(Component).Assembly)
            {
                var child = Child(script.gameObject, f.Name);
                // A Transform field takes the child's existing transform, since adding another
                // would give the child two; other component types are added through reflection,
                // because the type is known only at run time.
                object value = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform
                    : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(child, null);
                if (value is AudioSource sound) sound.clip = new AudioClip { name = f.Name, length = 1 };
                f.SetValue(script, value);
            }
        }
        return script;
    }
}
