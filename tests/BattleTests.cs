using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BattleTests : SceneTest
{
    [Fact]
    public void ObjectPoolReusesReleasedObjectsAndDisposeDestroysAll()
    {
        // Setup takes the template the pool hands out, and two Creates with nothing released must
        // give two distinct objects.
        var pool = new ObjectPool<GunBase>();
        pool.Setup(Host.Create<GunBase>("Gun", asset: "Guns/Gun"));
        GunBase first = pool.Create();
        GunBase second = pool.Create();
        Assert.NotSame(first, second);

        // Release deactivates the object instead of destroying it, and the next Create returns
        // that same object rather than a new one.
        pool.Release(first);
        Assert.False(first.gameObject.activeSelf);
        Assert.Same(first, pool.Create());

        // Both objects are in use when Dispose runs, since first was handed out again above, so
        // Dispose must destroy objects still in use. The step lets the deferred destroy run before
        // the lifetime check.
        pool.Dispose();
        Host.Step();
        Assert.True(!first && !second);
    }

    [Fact]
    public void SpawnerMakesTheProgrammeAtSpawnPointsThroughPerTypePools()
    {
        DemoScene.Build();
        Spawner spawner = Spawner.instance;
        // The registry list is held by reference, so later assertions see it grow and shrink.
        List<Zombie> zombies = SceneObjectsRegistry.instance.zombies;
        spawner.StartProgrammSpawn();
        // Two intervals give two spawns, expected as Walker then Runner, with the second zombie
        // standing on the second spawn point.
        Host.Run(2 * spawner.interval);
        Assert.Equal(new[] { ID_Zombie.Walker, ID_Zombie.Runner }, zombies.Select(z => z.zombieType));
        Assert.Equal(spawner.points[1].point.position, zombies[1].transform.position);

        // Releasing a zombie to its own pool deactivates it and removes it from the registry at
        // once, without a step. Its parent is kept so the test can later check that the pool's
        // container is destroyed too.
        Zombie walker = zombies[0];
        walker.pool.Release(walker);
        Transform container = walker.transform.parent;
        Assert.False(walker.gameObject.activeSelf);
        Assert.Single(zombies);
        // On the next spawn the Walker pool hands back the released object rather than making a
        // new one.
        Host.Run(spawner.interval);
        Assert.Same(walker, zombies.Last());

        // Destroying the spawner must tear down its pools: after the step the registry is empty
        // and the pooled zombie and its container are both gone.
        Object.Destroy(spawner.gameObject);
        Host.Step();
        Assert.Empty(zombies);
        Assert.True(!walker && !container);
    }

    [Fact]
    public void SpawnerLogsATypeWithNoPrefab()
    {
        DemoScene.Build();
        // Tank has no prefab in the demo scene, so spawning it must log the type name and add
        // nothing.
        Spawner.instance.programm = new[] { ID_Zombie.Tank };
        Spawner.instance.StartProgrammSpawn();
        string log = Logged(() => Host.Run(Spawner.instance.interval));
        Assert.Contains("not exist type of zombie : Tank", log);
        Assert.Empty(SceneObjectsRegistry.instance.zombies);
    }

    [Fact]
    public void ResourcesLoaderLoadsByKeyAndClearMakesItFetchAgain()
    {
        ResourcesLoader loader = Host.Create<ResourcesLoader>("ResourcesLoader", r =>
        {
            r.prefabs = new[] { DemoScene.Entry(new ZombieLoadData { type = ID_Zombie.Runner }, "zombie") };
            r.ui = new[] { DemoScene.Entry(new UILoadData { type = ID_Window.Shop }, "ui") };
            r.upgradesOfHome = new[] { DemoScene.Entry(new UpgradedObject { upgrade = 1 }, "home") };
            r.normalWalls = new[] { DemoScene.Entry(new UpgradedObject { upgrade = 2 }, "wall") };
            r.destoyedWalls = new[] { DemoScene.Entry(new UpgradedObject { upgrade = 3 }, "ruin") };
            r.weapons = new[] { DemoScene.Entry(new WeaponLoadData { type = ID_Weapon.Shotgun }, "weapon") };
        });
        // Each row pairs a resource path with its load call and the clear call for that cache; ui
        // has no clear call, so its row only checks caching.
        var entries = new (string path, Func<GameObject> load, Action clear)[]
        {
            ("zombie", () => loader.LoadZombiePrefabByType(ID_Zombie.Runner), () => loader.ClearLoadedZombie(new List<ID_Zombie> { ID_Zombie.Runner })),
            ("ui", () => loader.LoadUIPrefabByType(ID_Window.Shop), null),
            ("home", () => loader.LoadHomeUpgradePrefabByID(ID_HomeGrade.House), loader.ClearHomeGradesLoaded),
            ("wall", () => loader.LoadWallPrefabByNumber(2), loader.ClearWallGradeLoaded),
            ("ruin", () => loader.LoadDestoyedWallPrefabByNumber(3), loader.ClearDestoyedWallGradeLoaded),
            ("weapon", () => loader.LoadWeaponByType(ID_Weapon.Shotgun), loader.ClearWeaponLoaded)
        };
        // The first load returns the asset at the path. A second asset made at the same path is
        // not returned, which shows the result is cached. After clear the load fetches again and
        // gets the newer asset.
        foreach (var entry in entries)
        {
            GameObject first = Host.Create<GunBase>(entry.path, asset: entry.path).gameObject;
            Assert.Same(first, entry.load());
            GameObject second = Host.Create<GunBase>(entry.path, asset: entry.path).gameObject;
            Assert.Same(first, entry.load());
            if (entry.clear == null) continue;
            entry.clear();
            Assert.Same(second, entry.load());
        }

        // Walker has no prefab entry, so the load returns null and logs the type.
        string log = Logged(() => Assert.Null(loader.LoadZombiePrefabByType(ID_Zombie.Walker)));
        Assert.Contains("not exist type of zombie : Walker", log);
    }

    [Fact]
    public void RegistryCountsZombiesAndClearSceneRemovesAllAndRefundsSpells()
    {
        Host.Create<SceneObjectsRegistry>("SceneObjectsRegistry");
        Host.Create<UserSaves>("UserSaves");
        var counts = new List<int>();
        Action<int> listen = counts.Add;
        // OnChangeCountZombie is static, so the listener is removed after the destroy to keep
        // later events out of counts.
        SceneObjectsRegistry.OnChangeCountZombie += listen;
        Zombie first = Host.Create<Zombie>("Zombie");
        Zombie second = Host.Create<Zombie>("Zombie");
        Object.Destroy(first.gameObject);
        Host.Step();
        SceneObjectsRegistry.OnChangeCountZombie -= listen;
        // Each zombie reports the new total when it is created and again when it is destroyed: 1,
        // 2, then 1.
        Assert.Equal(new[] { 1, 2, 1 }, counts);

        Zombie_Bonus coin = Host.Create<Zombie_Bonus>("Coin");
        UserSaves.instance.AddCountSpell(ID_Spell.Mine, 1);
        // Placing a Mine is expected to spend the single Mine spell, taking the count from 1 to 0.
        TriggerInvoker mine = Host.Create<TriggerInvoker>("Mine", t => t.id = ID_Spell.Mine);
        Host.Step();
        Assert.Equal(0, UserSaves.instance.GetCountSpells(ID_Spell.Mine));

        // ClearScene refunds the placed Mine at once. The zombie, coin and mine are checked only
        // after half a second and one more frame, and the static bonus list must be empty by then.
        SceneObjectsRegistry.instance.ClearScene();
        Assert.Equal(1, UserSaves.instance.GetCountSpells(ID_Spell.Mine));
        Host.Run(0.5f + Host.step);
        Assert.True(!second && !coin && !mine);
        Assert.Empty(Zombie_Bonus.allZombies);
    }

    [Fact]
    public void ApplySpellHoldsTheBattleUntilTntIsPlaced()
    {
        DemoScene.Build();
        List<Zombie> zombies = SceneObjectsRegistry.instance.zombies;
        Spawner.instance.StartProgrammSpawn();
        UserSaves.instance.AddCountSpell(ID_Spell.TNT, 1);
        // The test expects two zombies, the visible hint and a stopped clock once deleyStartAnim
        // has passed.
        Task_Apply_Spell task = Host.Create<Task_Apply_Spell>("TutorialTnt", t =>
        {
            t.deleyStartAnim = 1.0f;
            t.animShowHowDoIt = new GameObject("Hint");
            t.prefabZombie = Resources.Load<GameObject>("Zombies/Walker");
            t.placeSpawnZombie = new[] { new GameObject("PlaceA").transform, new GameObject("PlaceB").transform };
            t.callBack = () => calls++;
        });
        // On its first frame the step pauses the gun's shooting and disables the pause button.
        Host.Step();
        GunBase gun = Object.FindObjectOfType<GunBase>();
        Assert.True(gun.isShootingPaused);
        Assert.False(UIGamePlay.instance.pauseButton.interactable);
        Host.Run(task.deleyStartAnim);
        Assert.Equal(2, zombies.Count);
        Assert.True(task.animShowHowDoIt.activeSelf);
        Assert.Equal(0.0f, Time.timeScale);

        // Changing the Mine count must not release the hold; only a placed TNT does.
        UserSaves.instance.AddCountSpell(ID_Spell.Mine, -1);
        Host.Step();
        Assert.Equal(0.0f, Time.timeScale);

        // Placing TNT restores the time scale within one frame. A second later the button and the
        // gun are back, the callback has fired once and the step has destroyed itself.
        Host.Create<TriggerInvoker>("Tnt", t => t.id = ID_Spell.TNT);
        Host.Step();
        Assert.Equal(1.0f, Time.timeScale);
        Host.Run(1.0f);
        Assert.True(UIGamePlay.instance.pauseButton.interactable);
        Assert.False(gun.isShootingPaused);
        Assert.Equal(1, calls);
        Assert.True(!task);
        // Once the hold ends the spawner resumes, adding one zombie in the next interval.
        Host.Run(Spawner.instance.interval);
        Assert.Equal(3, zombies.Count);
    }
}
