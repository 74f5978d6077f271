// The host's part: builds the scene as its scene file would (the meta game and the battle, with
// the zombie and window prefabs under Resources), places the tutorial's Play step, clicks the
// highlighted Play button as a player would and lets the battle run.
using System;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;

public static class DemoScene
{
    public static void Build()
    {
        Host.Create<Zombie>("Walker", asset: "Zombies/Walker");
        Host.Create<Zombie>("Runner", asset: "Zombies/Runner");
        Host.Create<UIWindowCasino>("WindowCasino", w =>
        {
            w.buttonExecuteRotate = Host.Create<Button>("Rotate", parent: w.transform);
            w.buttonToShop = Host.Create<Button>("ToShop", parent: w.transform);
            w.prizes = new[] { new UIWindowCasino.Prize { id_spell = ID_Spell.TNT, count = 2 } };
        }, asset: "UI/Casino");
        Host.Create<UIWindowShop>("WindowShop", w =>
        {
            w.tabs = new GameObject[3];
            for (int i = 0; i < w.tabs.Length; i++)
            {
                w.tabs[i] = new GameObject("Tab" + i);
                w.tabs[i].transform.SetParent(w.transform);
            }
        }, asset: "UI/Shop");

        Host.Create<ResourcesLoader>("ResourcesLoader", r =>
        {
            r.prefabs = new[]
            {
                Entry(new ZombieLoadData { type = ID_Zombie.Walker }, "Zombies/Walker"),
                Entry(new ZombieLoadData { type = ID_Zombie.Runner }, "Zombies/Runner")
            };
            r.ui = new[] { Entry(new UILoadData { type = ID_Window.Casino }, "UI/Casino"), Entry(new UILoadData { type = ID_Window.Shop }, "UI/Shop") };
        });
        Host.Create<SceneObjectsRegistry>("SceneObjectsRegistry");
        Host.Create<UserSaves>("UserSaves");
        Host.Create<Spawner>("Spawner", s =>
        {
            s.points = new[] { SpawnPoint(-5), SpawnPoint(5) };
            s.programm = new[] { ID_Zombie.Walker, ID_Zombie.Runner, ID_Zombie.Walker };
        });
        Host.Create<GunBase>("Gun");
        Host.Create<UIGamePlay>("UIGamePlay", u => u.pauseButton = Host.Create<Button>("Pause"));
        Host.Create<UIMetaGame>("UIMetaGame", u =>
        {
            u.buttonPlay = Host.Create<Button>("Play");
            u.buttonShop = Host.Create<Button>("Shop");
            u.buttonToCasino = Host.Create<Button>("Casino");
        });
        Host.Create<FactoryUI>("Factory", f =>
        {
            f.buttonBuyBox = Host.Create<Button>("BuyBox");
            f.buttonSellBottels = Host.Create<Button>("SellBottles");
            f.buttonUpgrade = Host.Create<Button>("UpgradeFactory");
        });
        Host.Create<UIHome>("Home", h => h.buttonUpgrade = Host.Create<Button>("UpgradeHome"));
        Host.Create<Shop>("ShopBuilding", s => s.buttonShop = Host.Create<Button>("OpenShop"));
        Host.Create<CameraController>("Camera", c => c.maxX = 20.0f);
        Host.Create<ParallaxEffect>("Background", p =>
        {
            Renderer sprite = p.gameObject.AddComponent<Renderer>();
            sprite.size = new Vector3(60.0f, 12.0f, 0.0f);
            Host.Set(p, "m_Renderer", sprite);
        });
        Host.Create<UIWindowGirlTalk>("WindowGirlTalk", g => g.animGirl = Host.Create<UnityArmatureComponent>("Girl"));
    }

    public static T Entry<T>(T entry, string path) where T : LoadedPrefab
    {
        Host.Set(entry, "path", path);
        return entry;
    }

    static PointSpawnConfig SpawnPoint(float x)
    {
        Transform point = new GameObject("SpawnPoint").transform;
        point.position = new Vector3(x, 0.0f, 0.0f);
        return new PointSpawnConfig { point = point };
    }

    static void Main()
    {
        Build();
        SceneObjectsRegistry.OnChangeCountZombie += count => Console.WriteLine("Zombies on the field: " + count);
        Host.Create<Task_Click_Play>("TutorialPlay", t =>
        {
            t.arrow = new GameObject("Arrow");
            t.callBack = () => Console.WriteLine("Tutorial step done: the battle starts");
        });
        Host.Step();
        Console.WriteLine("The player clicks Play");
        Host.Click(UIMetaGame.instance.buttonPlay);
        Host.Run(5.0f);
        Console.WriteLine("Zombies on the field at the end: " + SceneObjectsRegistry.instance.zombies.Count);
    }
}
