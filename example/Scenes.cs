// The scenes, built in code as the editor would: public fields set as the inspector does, serialized private ones by name.
using System.Linq;
using System.Reflection;
using StandInEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder only makes objects and sets their fields; the engine wakes them after the builder
/// returns.
/// </summary>
public static class Scenes
{
    // Name, weapon type, price, equipped at first start, ammo type and starting ammo; the ID is the place in this list
    static readonly (string name, string type, int price, bool equipped, string ammoType, int ammo)[] weapons =
    {
        ("M4", "Primary", 0, true, "Bullets", 60),
        ("AK47", "Primary", 50, false, "Bullets", 60),
        ("Pistol", "secondary", 0, true, "Bullets", 30),
        ("Magnum", "secondary", 300, false, "Bullets", 12),
        ("Grenade", "Grenade", 0, false, "Grenades", 2),
        ("Medikit", "Medikit", 0, false, "Midikits", 1),
        ("Sniper", "Primary", 5000, false, "Bullets", 10)
    };

    static readonly string[] weaponTypes = { "Primary", "secondary", "Grenade", "Medikit" };

    public static void Register()
    {
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("Gameplay", GameplayScene);
        // The LevelFail scene holds nothing but a camera.
        Engine.AddScene("LevelFail", () => Camera());
    }

    static void MainScene()
    {
        Camera();
        Make("EventSystem").AddComponent<EventSystem>();
        Make("Coin Manager").AddComponent<MyCoinManager>();
        Make("IAP Manager").AddComponent<IAPManager>();
        GameObject ads = Make("Ads Manager");
        ads.AddComponent<AdsManager>();
        ads.AddComponent<AudioSource>();
        GameObject coins = Make("Coins");
        // The coin label's Text sits on the same object as MyCoinUI.
        coins.AddComponent<MyCoinUI>().coinsText = coins.AddComponent<Text>();
        Make("IAP").AddComponent<MyIAPHelper>();

        GameObject menuObject = Make("Menu");
        MyMenuController menu = menuObject.AddComponent<MyMenuController>();
        menu.buttonClickSound = new AudioClip("click");
        // Index 0 is the inactive Sound Off object and index 1 the active Sound On object.
        menu.Sound_OnOff_Sprites = new[] { Make("Sound Off", menuObject, false), Make("Sound On", menuObject) };
        // Made at the root and then taken out of the scene's objects, so only copies made from it
        // ever appear in the scene.
        menu.creditsDlg = Engine.Prefab(Make("Credits Dlg"));

        GameObject selectionObject = Make("Level Selection");
        MyLevelSelectionManager selection = selectionObject.AddComponent<MyLevelSelectionManager>();
        // Two pages of 20 buttons each, with Page 2 inactive. Button names repeat across the
        // pages, so "Page 2/Level 5" is needed to reach a button on the second page.
        selection.Objects = new[] { Make("Page 1", selectionObject), Make("Page 2", selectionObject, false) };
        foreach (GameObject page in selection.Objects)
        {
            for (int i = 1; i <= 20; i++)
            {
                GameObject button = Make("Level " + i, page);
                button.AddComponent<Button>();
                Make("Text", button).AddComponent<Text>();
                Make("Lock", button);
            }
        }
        selection.levelLocked_Dlg = Make("Locked Level Dlg", selectionObject, false);
        selection.LoadingScreen = Make("Loading Screen", selectionObject, false);
        selection.buttonClickSound = menu.buttonClickSound;

        GameObject shop = Make("Shop");
        shop.AddComponent<AudioSource>();
        TabsController tabs = shop.AddComponent<TabsController>();
        string[] tabNames = { "Primary", "Secondary", "Grenade", "Medikit" };
        // Tabs are made in the order of weaponTypes, so index 1 is "Secondary Tab" even though the
        // weapon type is written "secondary".
        tabs.Tabs = tabNames.Select(n => Make(n + " Tab", shop)).ToArray();
        // Only the first model, the Primary one, starts active.
        tabs.linkedModels = tabNames.Select((n, i) => Make(n + " Model", shop, i == 0)).ToArray();
        tabs.loadingScreen = Make("Shop Loading Screen", shop);
        tabs.rifle_sound = new AudioClip("rifle");
        tabs.pistol_sound = new AudioClip("pistol");
        tabs.grenade_sound = new AudioClip("grenade");
        tabs.medikit_sound = new AudioClip("medikit");
        tabs.ButtonClickSound = menu.buttonClickSound;
        // A single Not Enough Coins dialog is shared by every weapon and ammo component.
        GameObject notEnoughCoins = Make("Not Enough Coins", shop, false);
        for (int i = 0; i < weapons.Length; i++)
        {
            var w = weapons[i];
            // Magnum's type "secondary" is at index 1 in weaponTypes, so the Magnum goes under
            // "Secondary Tab".
            GameObject item = Make(w.name, tabs.Tabs[System.Array.IndexOf(weaponTypes, w.type)]);
            MyWeapon weapon = item.AddComponent<MyWeapon>();
            // The type string goes through Enum.Parse in Set, which matches case, so it must be
            // spelled as the enum member is.
            Set(weapon, "_weaponType", w.type);
            Set(weapon, "weapon_Name", w.name);
            // A price of 0 counts as already bought: M4, Pistol, Grenade and Medikit start
            // Purchased, while AK47, Magnum and Sniper start NotPurchased.
            Set(weapon, "weapon_Status", w.price == 0 ? "Purchased" : "NotPurchased");
            Set(weapon, "weapon_ID", i + 1);
            Set(weapon, "weapon_Price", w.price);
            Set(weapon, "isEquiped", w.equipped);
            weapon.weaponPrice_Text = Make("Price", item).AddComponent<Text>();
            // Of the item's children, only Price and Buy start active.
            weapon.weaponEquiped_Text = Make("Equipped", item, false);
            weapon.weaponPurchased_Text = Make("Purchased", item, false);
            weapon.Buy_Button = Make("Buy", item);
            weapon.Buy_Dlg = Make("Buy Dlg", item, false);
            weapon.Equipe_Button = Make("Equip", item, false);
            weapon.NotEnoughCoins = notEnoughCoins;
            weapon.buttonClickSound = menu.buttonClickSound;
            MyWeaponAmmo ammo = item.AddComponent<MyWeaponAmmo>();
            Set(ammo, "_AmmoType", w.ammoType);
            Set(ammo, "Ammo_Amout", w.ammo);
            // Only the equipped-at-start weapons, M4 and Pistol, are marked as default weapons.
            Set(ammo, "isDefaultWeapon", w.equipped);
            ammo.NotEnoughCoins = notEnoughCoins;
            ammo.bulletsRemaining_Button = Make("Ammo", item, false);
            ammo.bulletsRemaining_Text = ammo.bulletsRemaining_Button.AddComponent<Text>();
            ammo.buyAmmo_Button = Make("Buy Ammo", item, false);
            ammo.buttonClickSound = menu.buttonClickSound;
        }
    }

    static void GameplayScene()
    {
        Camera();
        GameObject player = Make("Player");
        player.layer = 11;
        player.AddComponent<FPSPlayer>();
        Capsule(player);
        // Three slots, all left null.
        player.AddComponent<PlayerWeapons>().weaponOrder = new GameObject[3];
        MyWeaponHelper weaponHelper = player.AddComponent<MyWeaponHelper>();
        // One inactive child per table row, in table order, so Weapons[i] is the weapon with ID i
        // + 1.
        weaponHelper.Weapons = weapons.Select((w, i) => Make(w.name, player, false)).ToArray();
        for (int i = 0; i < weapons.Length; i++)
        {
            weaponHelper.Weapons[i].AddComponent<WeaponBehavior>().Weapoin_ID = i + 1;
        }

        GameObject canvas = Make("Player Canvas");
        // An inactive Health Bar with an Image on its Fill child, and an inactive damage label.
        Make("Fill", Make("Health Bar", canvas, false)).AddComponent<Image>();
        Make("Damage Text", canvas, false).AddComponent<Text>();

        GameObject ui = Make("UI");
        MyUIManager uiManager = ui.AddComponent<MyUIManager>();
        uiManager.pauseDlg = Make("Pause Dlg", ui, false);
        uiManager.LoadingScreen = Make("Loading Screen", ui, false);
        MyLevelManager levelManager = ui.AddComponent<MyLevelManager>();
        levelManager.levelCompleteDlg = Make("Level Complete Dlg", ui, false);
        MyRewardsManager rewards = Make("Rewards").AddComponent<MyRewardsManager>();
        // The reward labels are children of the inactive Level Complete Dlg, so they show only
        // when that dialog does.
        rewards.totalKillsText = Make("Total Kills", levelManager.levelCompleteDlg).AddComponent<Text>();
        rewards.headshotText = Make("Head Shots", levelManager.levelCompleteDlg).AddComponent<Text>();
        rewards.rewardText = Make("Reward", levelManager.levelCompleteDlg).AddComponent<Text>();

        GameObject timerObject = Make("Level Timer");
        MyTime timer = timerObject.AddComponent<MyTime>();
        timer.levelTime = 200;
        timer.timeUpDlg = Make("Time Up Dlg", ui, false);
        timer.timeDisplayText = timerObject.AddComponent<Text>();
        timer._3MinuteSound = new AudioClip("3 minutes left");
        timer._1MinuteSound = new AudioClip("1 minute left");
        timer._30SecondsSound = new AudioClip("30 seconds left");
        timer._timeOverSound = new AudioClip("time over");
        GameObject countdownObject = Make("Countdown");
        TimeCounter countdown = countdownObject.AddComponent<TimeCounter>();
        countdown.TimerText = countdownObject.AddComponent<Text>();
        countdown.Minutes = 4;

        GameObject covers = Make("Covers");
        // The tags let other code find these objects by tag.
        covers.tag = "Covers";
        covers.AddComponent<MyCover>();
        GameObject waypoints = Make("Waypoints");
        waypoints.tag = "Waypoints";
        for (int i = 0; i < 4; i++)
        {
            // Places the waypoints at x -6 or 6 and z 95 or 105, a square around (0, 0, 100): i 0
            // is (-6, 95), 1 is (6, 95), 2 is (-6, 105) and 3 is (6, 105).
            Make("Waypoint " + (i + 1), waypoints, true, i % 2 == 0 ? -6 : 6, i < 2 ? 95 : 105);
        }

        // The component is added after Prefab, so it goes on the prefab and on every copy of it.
        GameObject bullet = Engine.Prefab(Make("Slow Motion Bullet"));
        bullet.AddComponent<MySlowMotionBullet>();
        levelManager.levels = new GameObject[20];
        for (int level = 0; level < 20; level++)
        {
            // Twenty inactive root objects, one per level, with "Level 1" at index 0.
            levelManager.levels[level] = Make("Level " + (level + 1), null, false);
            for (int i = 0; i < 2; i++)
            {
                // Each level gets two enemies at x -3 and 3, z 100, inside the waypoint square.
                // Only level 1's "Enemy 2" (level 0, i 1) is given the bullet prefab.
                Enemy(Make("Enemy " + (i + 1), levelManager.levels[level], true, i == 0 ? -3 : 3, 100), level == 0 && i == 1 ? bullet : null);
            }
        }
    }

    // The one enemy with a bullet prefab has the slow-motion last shot
    static void Enemy(GameObject enemy, GameObject slowMotionBullet)
    {
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<UnityEngine.AI.NavMeshAgent>();
        enemy.AddComponent<Rigidbody>();
        Capsule(enemy);
        enemy.AddComponent<IKControl>();
        enemy.AddComponent<MyMovementBehaviour>();
        MyShooter shooter = enemy.AddComponent<MyShooter>();
        shooter.gunEnd = Make("Gun End", enemy).transform;
        shooter.gunEnd.localPosition = new Vector3(0, 1.4f, 0.5f);
        shooter.fireParticle = Make("Fire", enemy, false);
        shooter.gunSound = new AudioClip("enemy gun");
        enemy.AddComponent<MyCoverHelper>();
        // Starts disabled.
        enemy.AddComponent<MyRemoveBody>().enabled = false;
        MyEnemyDamage damage = enemy.AddComponent<MyEnemyDamage>();
        damage.headshotSound = new AudioClip("head shot");
        damage.bodyshotSound = new AudioClip("body shot");
        damage.deathSound = new AudioClip("death");
        // The slow-motion effect is on exactly when a bullet prefab is passed.
        damage.activeSlowMotionEffect = slowMotionBullet != null;
        damage.bulletPrefab = slowMotionBullet;
        Make("Head", enemy).transform.localPosition = new Vector3(0, 1.7f, 0);
    }

    static void Camera()
    {
        GameObject camera = Make("Main Camera");
        // The "MainCamera" tag is what Unity's Camera.main looks for, so every scene makes its own
        // tagged camera.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
    }

    /// <summary>
    /// The player and every enemy get the same capsule, 1.8 high with radius 0.3.
    /// </summary>
    static void Capsule(GameObject go)
    {
        CapsuleCollider capsule = go.AddComponent<CapsuleCollider>();
        capsule.height = 1.8f;
        capsule.radius = 0.3f;
    }

    /// <summary>
    /// x and z are local to the parent, with y always 0. A null parent makes a root object.
    /// Activity is set last, after the parent link and position.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, 0, z);
        go.SetActive(active);
        return go;
    }

    // A [SerializeField] private field, as Unity's serializer sets it
    static void Set(object component, string field, object value)
    {
        // Finds only non-public instance fields visible on the component's own type; a misspelled
        // name gives null and a NullReferenceException on the next line.
        FieldInfo f = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
        // A string bound for an enum field is parsed by name, as with "Purchased" for
        // weapon_Status; any other value is stored as it is, so int and bool fields take the
        // table's values directly.
        f.SetValue(component, value is string s && f.FieldType.IsEnum ? System.Enum.Parse(f.FieldType, s) : value);
    }
}
