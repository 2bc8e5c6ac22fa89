using UnityEngine;
using Xunit;

/// <summary>The play room's jobs.</summary>
public class PlayRoomTests : Frames
{
    [Fact]
    public void BackKeyQuitsOrLoadsTheNextScene()
    {
        Load();
        var back = Make("back").AddComponent<BackButton>();
        Application.quitRequested = false;
        Input.PressKey(KeyCode.Escape);
        Run();
        Assert.True(Application.quitRequested);

        back.nextScene = "next";
        Input.PressKey(KeyCode.Backspace);
        Run();
        Assert.Equal("next", Application.loadedLevelName);
    }

    [Fact]
    public void TitleSinksOnMoveUpAndGoes20BehindThePlayer()
    {
        Load();
        var player = Make("player", 0, "Player");
        var title = Make("title");
        title.AddComponent<TitleDestroy>();
        Run();
        title.SendMessage("moveUp");
        Run(60);
        Assert.Equal(-1, title.transform.position.y, 1);
        player.transform.position = new Vector3(0, 0, 19.9f);
        Run();
        Assert.False(title == null);
        player.transform.position = new Vector3(0, 0, 20);
        Run();
        Assert.True(title == null);
    }

    [Fact]
    public void ThrownBallSoundsOnContactAndGoesOnAWallOrBehindThePlayer()
    {
        Load();
        var player = Make("player", 0, "Player");
        var ball = Make("ball", 1);
        var sound = ball.AddComponent<AudioSource>();
        ball.AddComponent<spider_ball>();
        Run();
        Touch(ball, "Untagged");
        Run();
        Assert.True(sound.isPlaying);
        Assert.False(ball == null);
        Touch(ball, "inviWall");
        Run();
        Assert.True(ball == null);

        ball = Make("ball", 1);
        ball.AddComponent<spider_ball>();
        Run();
        player.transform.position = new Vector3(0, 0, 6.1f);
        Run();
        Assert.True(ball == null);
    }

    [Fact]
    public void PromoIconsSpinByStudioAndOpenTheirAddress()
    {
        Load();
        var first = Make("first").AddComponent<Promo_icon>();
        var second = Make("second").AddComponent<Promo_icon>();
        second.studio_index = 1;
        Run(2);
        Assert.Equal(2, first.transform.eulerAngles.y);
        Assert.Equal(-2, second.transform.eulerAngles.y);
        second.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("http://promo-second.example/", Application.openedURL);
    }
}
