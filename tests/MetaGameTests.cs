using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MetaGameTests : SceneTest
{
    [Fact]
    public void ParallaxDriftsAgainstTheCameraAndLinesUpAtAnEdge()
    {
        CameraController camera = Host.Create<CameraController>("Camera");
        Renderer sprite = null;
        // A 40-unit-wide renderer is written straight into the private m_Renderer field through
        // Host.Set.
        ParallaxEffect background = Host.Create<ParallaxEffect>("Background", p =>
        {
            sprite = p.gameObject.AddComponent<Renderer>();
            sprite.size = new Vector3(40.0f, 10.0f, 0.0f);
            Host.Set(p, "m_Renderer", sprite);
        });
        Host.Step();
        // Moving the camera one unit right is expected to shift the background to -Host.step
        // within one frame, opposite to the camera.
        camera.transform.position = new Vector3(1.0f, 0.0f, 0.0f);
        Host.Step();
        Assert.Equal(-Host.step, background.transform.position.x);

        // At x 14 the background's right edge is expected to line up exactly with the camera
        // bounds' right edge.
        camera.transform.position = new Vector3(14.0f, 0.0f, 0.0f);
        Host.Step();
        Assert.Equal(camera.cameraBounds.max.x, sprite.bounds.max.x);
    }

    [Fact]
    public void ParallaxWithoutCameraControllerTurnsItselfOff()
    {
        // No CameraController exists, so after its first frame the effect is expected to disable
        // itself.
        ParallaxEffect background = Host.Create<ParallaxEffect>("Background");
        Host.Step();
        Assert.False(background.enabled);
    }

    /// <summary>
    /// calls is reset because it accumulates across steps. The step must leave only its own button
    /// interactable, and its click must give one callback and destroy the step within a frame.
    /// </summary>
    void ClickThrough(TutorialClickButton step)
    {
        calls = 0;
        Assert.Equal(new[] { step.button }, Object.FindObjectsOfType<Button>().Where(b => b.interactable));
        Host.Click(step.button);
        Host.Step();
        Assert.Equal(1, calls);
        Assert.True(!step);
    }

    [Fact]
    public void ClickStepsLeaveOnlyTheirButtonClickableUntilClicked()
    {
        DemoScene.Build();
        Button pause = UIGamePlay.instance.pauseButton;
        // The pause button is off from the start, so the final check, where it must be the only
        // non-interactable button, shows that every step turned the other buttons back on.
        pause.interactable = false;
        ClickThrough(Place<Task_Click_AddBox>());
        ClickThrough(Place<Task_Click_Casino>());
        Assert.True(UIWindowCasino.instance);
        ClickThrough(Place<Task_Click_Home>());
        ClickThrough(Place<Task_Click_Shop>());
        Assert.True(UIWindowShop.instance);
        ClickThrough(Place<Task_Click_Shop2>());
        // Shop2 is expected to move the camera to x 6 to three decimals, and SellBottles to x 20
        // with the girl-talk window placed there too.
        Assert.Equal(6.0f, CameraController.instance.cameraPosition.x, 3);
        ClickThrough(Place<Task_Click_SellBottles>());
        Assert.Equal(20.0f, CameraController.instance.cameraPosition.x);
        Assert.Equal(20.0f, Object.FindObjectOfType<UIWindowGirlTalk>().transform.position.x);
        Assert.Equal(new[] { pause }, Object.FindObjectsOfType<Button>().Where(b => !b.interactable));
    }

    [Fact]
    public void ClickPlayShootsThenIdlesAndStartsTheBattle()
    {
        DemoScene.Build();
        var arrow = new GameObject("Arrow");
        Host.Create<Task_Click_Play>("TutorialPlay", t =>
        {
            t.arrow = arrow;
            t.callBack = () => calls++;
        });
        Host.Step();
        UIWindowGirlTalk girl = Object.FindObjectOfType<UIWindowGirlTalk>();
        Button play = UIMetaGame.instance.buttonPlay;
        // Clicking Play hides the arrow and starts Shoot at once. After timeShoot the girl returns
        // to Idle, and half a second later the callback fires and the battle spawns.
        Host.Click(play);
        Assert.False(arrow.activeSelf);
        Assert.Equal("Shoot", girl.animGirl.animation.lastAnimationName);
        Host.Run(girl.timeShoot + Host.step);
        Assert.Equal("Idle", girl.animGirl.animation.lastAnimationName);
        Host.Run(0.5f);
        Assert.Equal(1, calls);
        Host.Run(Spawner.instance.interval);
        Assert.Single(SceneObjectsRegistry.instance.zombies);

        // With the spawner's coroutines stopped, a second zombie can come only from the Play
        // button starting the battle again after the step is gone.
        Spawner.instance.StopAllCoroutines();
        Host.Click(play);
        Host.Run(Spawner.instance.interval);
        Assert.Equal(2, SceneObjectsRegistry.instance.zombies.Count);
    }

    [Fact]
    public void RotateLandsOnOneMineAndCallsBackAfterTheSpin()
    {
        DemoScene.Build();
        Host.Click(UIMetaGame.instance.buttonToCasino);
        UIWindowCasino casino = UIWindowCasino.instance;
        Place<Task_Click_Rotate>();
        Host.Click(casino.buttonExecuteRotate);
        // The callback must not arrive one frame before timeRotate, and the spin must award one
        // Mine and no TNT.
        Host.Run(casino.timeRotate - Host.step);
        Assert.Equal(0, calls);
        Host.Step();
        Assert.Equal(1, calls);
        Assert.Equal(1, UserSaves.instance.GetCountSpells(ID_Spell.Mine));
        Assert.Equal(0, UserSaves.instance.GetCountSpells(ID_Spell.TNT));
    }

    [Fact]
    public void Shop3OpensTheShopWindowOnTabOne()
    {
        DemoScene.Build();
        Host.Click(UIMetaGame.instance.buttonToCasino);
        Place<Task_Click_Shop3>();
        Host.Click(UIWindowCasino.instance.buttonToShop);
        // Only the second of the shop's three tabs is expected active.
        Assert.Equal(new[] { false, true, false }, UIWindowShop.instance.tabs.Select(t => t.activeSelf));
    }

    [Fact]
    public void UpFactoryRaisesTheFactoryOnceThenItsOwnListenerIsBack()
    {
        DemoScene.Build();
        Place<Task_Click_UpFactory>();
        FactoryUI factory = FactoryUI.instance;
        // The step's click raises the factory once and fires the callback. After a frame the
        // button's own upgrade handler works again and raises the level without another callback.
        Host.Click(factory.buttonUpgrade);
        Assert.Equal(1, factory.level);
        Host.Step();
        Host.Click(factory.buttonUpgrade);
        Assert.Equal(2, factory.level);
        Assert.Equal(1, calls);
    }
}
