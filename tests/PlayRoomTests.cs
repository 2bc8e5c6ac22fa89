using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The play room's jobs, in the level rm_PlayRoom as the example builds it.</summary>
public class PlayRoomTests : Frames
{
    /// <summary>
    /// The player component of the most recent load; Room replaces it.
    /// </summary>
    player game;

    /// <summary>Loads rm_PlayRoom; its objects wake on the next frame.</summary>
    void Room()
    {
        PlayRoom.Register();
        Load("rm_PlayRoom");
        // Load has already destroyed the previous scene, so this is the new player, not yet awake.
        game = Find("player").GetComponent<player>();
    }

    void Click(float x = 400, float y = 300)
    {
        // (400, 300) is the centre of the stub camera's 800 by 600 pixels, so the ray goes
        // straight along +z from the player.
        Input.mousePosition = new Vector3(x, y, 0);
        // The press lasts for one Step, whose Input.Clear drops it, so exactly one frame's Updates
        // see the click.
        Input.PressMouse(0);
        Run();
    }

    /// <summary>Throws a ball at the title spider and hands it the ball's contact.</summary>
    void StartGame()
    {
        Room();
        // Waits two seconds of frames so the start-up has finished before the click.
        Run(120);
        Click();
        // The first active Ball is the copy the click just threw.
        Find("titleSpider").SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Ball").GetComponent<Collider>());
        Run();
    }

    static List<string> Triggers(GameObject obj) => obj.GetComponent<Animator>().triggers;

    [Fact]
    public void StartUpOpensTheCoverAndBringsOutTheButtons()
    {
        // Set before the load so the start-up reads a muted volume.
        PlayerPrefs.SetInt("MusicVolume", 0);
        Room();
        // With the loading step this makes 90 frames, so the cover has not opened yet; two more
        // frames pass the moment.
        Run(89);
        Assert.True(AudioListener.pause);
        Assert.Empty(Triggers(game.roboCover));
        Assert.False(Find("pauseButtonBKG").activeSelf);
        Run(2);
        Assert.Equal(new[] { "Opened" }, Triggers(game.roboCover));
        Assert.Equal(new[] { "Show" }, Triggers(game.ballNumNoti));
        Assert.True(game.pannel.GetComponent<AudioSource>().isPlaying);
        // Pause and quit each get one ToOne, while music and credit each get one ToTwo.
        Assert.Equal(new[] { "ToOne", "ToOne", "ToTwo", "ToTwo" },
            new[] { game.pauseBut, game.quitBut, game.musicVolBut, game.creditBut }.Select(b => Triggers(b).Single()));
        Assert.All(new[] { "pause", "quit", "music", "credit" }, b => Assert.True(Find(b + "ButtonBKG").activeSelf));
        // Restores the volume because PlayerPrefs is shared with later tests.
        PlayerPrefs.SetInt("MusicVolume", 1);
    }

    [Fact]
    public void ClickThrowsABallFromBelowTheCameraTowardWhatItHits()
    {
        Room();
        Run(120);
        Click();
        var ball = GameObject.FindGameObjectWithTag("Ball");
        // 25 less the one ball thrown.
        Assert.Equal(24, player.ballNumber);
        // The ball starts 1.5 below and 1 ahead of the camera at the origin.
        Assert.Equal((0f, -1.5f, 1f), (ball.transform.position.x, ball.transform.position.y, ball.transform.position.z));
        // Aimed at the title spider's face at z 9: (0, 1.5, 8) scaled up to 20, times 100.
        var velocity = ball.rigidbody.velocity;
        Assert.Equal(0, velocity.x);
        // With the stub's AddForce in Force mode a push is scaled by 0.02 / mass, so 20 × 100 ×
        // 0.02 with mass 1 gives a speed of 40.
        Assert.Equal(20 * 100 * 0.02f, velocity.magnitude, 3);
        // The ray enters the title spider's box at (0, 0, 9); from the ball at (0, -1.5, 1) that
        // is (0, 1.5, 8), a z to y ratio of about 5.33.
        Assert.Equal(8 / 1.5f, velocity.z / velocity.y, 3);
    }

    [Fact]
    public void NoThrowWhenTheRayMissesWhilePausedOrAfterTheEnd()
    {
        Room();
        Run(120);
        // The top-left pixel gives a ray leaning up and to the left, which enters no enabled box
        // ahead of the camera.
        Click(0, 600);
        Assert.Equal(25, player.ballNumber);
        // First press pauses, so the centre click that follows throws nothing.
        game.pauseBut.SendMessage("OnMouseDown");
        Click();
        Assert.Equal(25, player.ballNumber);
        game.pauseBut.SendMessage("OnMouseDown");
        Run(15);
        // A barrier from 5 leaves 0, and the click afterwards must not throw or go below it.
        player.ballNumber = 5;
        Touch(GameObject.FindGameObjectWithTag("HurtScreen"), "Barrier");
        Click();
        Assert.Equal(0, player.ballNumber);
    }

    [Fact]
    public void ThrowingTheLastBallEndsTheGameOnlyIfStillAtZero()
    {
        Room();
        Run(120);
        player.ballNumber = 1;
        Click();
        // The count is back above zero before the delayed check, so the panel never gets GameOver.
        player.ballNumber += 3;
        Run(100);
        Assert.Empty(Triggers(game.pannel));

        Room();
        Run(120);
        player.ballNumber = 1;
        Click();
        // GameOver arrives between 85 and 95 frames after the last ball is thrown.
        Run(85);
        Assert.DoesNotContain("GameOver", Triggers(game.roboCover));
        Run(10);
        Assert.Equal("GameOver", Triggers(game.roboCover).Last());
        Assert.Equal(new[] { "GameOver" }, Triggers(game.pannel));
        Assert.False(game.BGM.activeSelf);
    }

    [Fact]
    public void CounterStepsEveryTwoFramesBlackWhileFallingRedAtTenOrFewer()
    {
        Room();
        Run(2);
        player.ballNumber = 8;
        // From 25 the counter moves one step every two frames, so two frames show "24" in black
        // while it falls.
        Run(2);
        Assert.Equal("24", game.ballNo.text);
        Assert.Equal(Color.black, game.ballNo.color);
        // 32 more frames make 16 steps, from 24 down to 8, shown in red at ten or fewer.
        Run(32);
        Assert.Equal("8", game.ballNo.text);
        Assert.Equal(Color.red, game.ballNo.color);
        player.ballNumber = 12;
        // Rising from 8, seven frames reach 11, still red. One frame later the count is above ten
        // and the colour is back to the build's blue.
        Run(7);
        Assert.Equal("11", game.ballNo.text);
        Assert.Equal(Color.red, game.ballNo.color);
        Run();
        Assert.Equal(new Color(0.16f, 0.55f, 0.85f, 1f), game.ballNo.color);
    }

    [Fact]
    public void BallInTheTitleSpiderStartsTheGameAndBreaksItApart()
    {
        Room();
        Run(120);
        var spider = Find("titleSpider");
        var box = spider.GetComponent<spider_box>();
        var limb = box.leg.GetComponent<spider_leg_walk>().legs[0];
        Click();
        spider.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Ball").GetComponent<Collider>());
        Assert.False(limb.GetComponent<BoxCollider>().enabled);
        Run();
        Assert.True(player.gameStart);
        // 0.3 is two 1/60 s frames at the movespeed of 9 that the door test reads.
        Assert.Equal(2 * 9 / 60f, game.transform.position.z, 3);
        // 24 after the throw plus 3 for the spider.
        Assert.Equal(27, player.ballNumber);
        Assert.Null(spider.GetComponent<HingeJoint>());
        Assert.All(box.SpiderString.GetComponent<spiderStrings>().strings, s => Assert.Null(s.GetComponent<HingeJoint>()));
        Assert.True(box.BallNoNoti.activeSelf);
        Assert.Equal(1, Count("earnBall(Clone)"));
        Assert.True(box.body == null);
        Assert.All(box.pieces, p => Assert.True(p.GetComponent<MeshRenderer>().enabled && p.rigidbody.useGravity && !p.rigidbody.isKinematic));
        Assert.All(box.pieces, p => Assert.NotEqual(0, p.rigidbody.velocity.magnitude));
        Assert.True(limb.GetComponent<BoxCollider>().enabled && limb.rigidbody.useGravity && !limb.rigidbody.isKinematic);

        // A second ball in the broken spider pays nothing.
        Touch(spider, "Ball", "OnTriggerEnter");
        Assert.Equal(27, player.ballNumber);
    }

    [Fact]
    public void SpiderWalksUpJumpsAndHurtsOnce()
    {
        StartGame();
        var spider = Find("spider");
        var leg = spider.GetComponent<spider_box>().leg;
        while (spider.transform.position.z - game.transform.position.z >= 40) Run();
        Assert.Equal(45, spider.transform.position.z);
        Run();
        Assert.Equal(44.9f, spider.transform.position.z, 3);
        Assert.Equal(new[] { "spi_walk" }, Triggers(leg));
        while (Triggers(leg).Count == 1) Run();
        // It stops and stands when about 10 units from the player.
        Assert.Equal(10, (spider.transform.position - game.transform.position).magnitude, 0);
        Assert.Equal(new[] { "spi_walk", "spi_stand" }, Triggers(leg));
        Assert.Equal(45, spider.transform.eulerAngles.x);
        Assert.True(spider.rigidbody.useGravity && !spider.rigidbody.isKinematic && spider.rigidbody.velocity.z < 0);

        var screen = GameObject.FindGameObjectWithTag("HurtScreen");
        spider.SendMessage("OnTriggerEnter", screen.GetComponent<Collider>());
        // 27 less 5 for the hurt, matched by five ball copies.
        Assert.Equal(22, player.ballNumber);
        Run(6);
        Assert.Equal(5, Count("ball(Clone)"));
        Assert.Equal(1, Count("loseBall(Clone)"));
        Assert.InRange(screen.GetComponent<Renderer>().material.color.a, 0.6f, 0.7f);
        Touch(spider, "Ball", "OnTriggerEnter");
        spider.SendMessage("OnTriggerEnter", screen.GetComponent<Collider>());
        Assert.Equal(22, player.ballNumber);
    }

    [Fact]
    public void BarrierCostsTenAndAHurtToZeroEndsTheGame()
    {
        StartGame();
        Run(60);
        var screen = GameObject.FindGameObjectWithTag("HurtScreen");
        Touch(screen, "Barrier");
        Run(10);
        // 27 less 10 for the barrier, matched by ten ball copies.
        Assert.Equal(17, player.ballNumber);
        Assert.Equal(10, Count("ball(Clone)"));
        Assert.InRange(screen.GetComponent<Renderer>().material.color.a, 0.6f, 0.7f);
        game.pauseBut.SendMessage("OnMouseDown");
        // While paused the barrier costs nothing.
        Touch(screen, "Barrier");
        Assert.Equal(17, player.ballNumber);
        game.pauseBut.SendMessage("OnMouseDown");
        Run(15);

        player.ballNumber = 5;
        // 5 less 10 stops at 0 and ends the game.
        Touch(screen, "Barrier");
        Assert.InRange(screen.GetComponent<HurtScreen>().hurtLight.intensity, 0.98f, 1f);
        Assert.Equal(0, player.ballNumber);
        Assert.True(player.gameEnd);
        float z = game.transform.position.z;
        // The player stops moving, and the BGM goes between 85 and 95 frames later.
        Run(85);
        Assert.Equal(z, game.transform.position.z);
        Assert.True(game.BGM.activeSelf);
        Run(10);
        Assert.False(game.BGM.activeSelf);
        Assert.True(game.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("GameOver", Triggers(game.pannel).Last());
        Assert.Equal("GameOver", Triggers(game.roboCover).Last());
        Touch(screen, "Barrier");
        Assert.Equal(0, player.ballNumber);
    }

    [Fact]
    public void DoorsTakeTheNextPlanAndOpenWhenTheirButtonsAreHit()
    {
        Room();
        Run();
        var door = Find("door").GetComponent<Door>();
        Assert.Equal(0, door.ButtonPlan);
        Assert.Equal(9, player.movespeed);
        // Plan 0 shows only the first of the six buttons.
        Assert.Equal(new[] { true, false, false, false, false, false }, door.Buttons.Select(b => b.activeSelf));
        Run();
        Touch(door.Buttons[0], "Ball");
        // The second hit on the same button adds no second Down.
        Touch(door.Buttons[0], "Ball");
        Assert.Equal(new[] { "Down" }, Triggers(door.Buttons[0]));
        Assert.True(door.Buttons[0].GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { "Open" }, Triggers(door.gameObject));
        Assert.True(door.GetComponent<AudioSource>().isPlaying);
        // Putting the player at the door's z of 80 costs nothing once the door is open.
        game.transform.position = new Vector3(0, 0, 80);
        Run();
        Assert.Equal(25, player.ballNumber);

        // The rooms ahead bring copies of the door.
        var doors = Enumerable.Range(0, 7).Select(_ => (GameObject)Object.Instantiate(door.gameObject, new Vector3(0, 0, 500), Quaternion.identity)).ToList();
        Run();
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 5, 5 }, doors.Select(d => d.GetComponent<Door>().ButtonPlan));
        Assert.Equal(15, player.movespeed);
    }

    [Fact]
    public void UnopenedDoorHurtsOnceAndAPlanSixDoorNever()
    {
        Room();
        Run();
        game.transform.position = new Vector3(0, 0, 80);
        Run(2);
        // An unopened door costs 10, so 25 becomes 15.
        Assert.Equal(15, player.ballNumber);

        Room();
        // Set before the next Run, when the door wakes and reads its plan.
        Find("door").GetComponent<Door>().ButtonPlan = 6;
        Run();
        Assert.Equal(8, player.movespeed);
        game.transform.position = new Vector3(0, 0, 80);
        Run(2);
        Assert.Equal(25, player.ballNumber);
    }

    [Fact]
    public void PauseStopsWalkingAndResumeGoesOnAndResetsTheOtherButtons()
    {
        StartGame();
        var hatch = game.pannel.GetComponent<AudioSource>();
        // Cleared so the assert below sees the sound of the pause press, not the start-up's.
        hatch.isPlaying = false;
        game.creditBut.SendMessage("OnMouseDown");
        game.quitBut.SendMessage("OnMouseDown");
        game.pauseBut.SendMessage("OnMouseDown");
        Assert.True(player.isPause);
        Assert.True(hatch.isPlaying);
        Assert.Equal("Up", Triggers(game.pannel).Last());
        Assert.Equal("Hide", Triggers(game.ballNumNoti).Last());
        Assert.Equal("Pause", Triggers(game.roboCover).Last());
        // On pause the background moves 15 back from its button.
        Assert.Equal(game.pauseBut.transform.position.z - 15, Find("pauseButtonBKG").transform.position.z);
        float z = game.transform.position.z;
        Run(10);
        Assert.Equal(z, game.transform.position.z);

        game.pauseBut.SendMessage("OnMouseDown");
        Assert.Equal("Down", Triggers(game.pannel).Last());
        Assert.Equal("Show", Triggers(game.ballNumNoti).Last());
        Assert.Equal("Resume", Triggers(game.roboCover).Last());
        Assert.Equal(game.pauseBut.transform.position.z, Find("pauseButtonBKG").transform.position.z);
        Assert.Equal("ToOne", Triggers(game.quitBut).Last());
        Assert.Equal("ToTwo", Triggers(game.creditBut).Last());
        // After resume the pause lasts between 11 and 13 frames.
        Run(11);
        Assert.True(player.isPause);
        Run(2);
        Assert.False(player.isPause);
        Assert.True(game.transform.position.z > z);
    }

    [Fact]
    public void QuitRollsBackAfterFiveSecondsAndASecondPressRestartsAfresh()
    {
        Room();
        Run(120);
        var quit = game.quitBut;
        quit.SendMessage("OnMouseDown");
        Assert.Equal("ToTwo", Triggers(quit).Last());
        // 295 and then 10 more frames bracket the 300 frames of five seconds.
        Run(295);
        Assert.Equal("ToTwo", Triggers(quit).Last());
        Run(10);
        Assert.Equal("ToOne", Triggers(quit).Last());

        quit.SendMessage("OnMouseDown");
        Run(60);
        player.ballNumber = 3;
        // Odd values, so the reload's reset of every static can be seen.
        player.gameStart = player.isPause = player.gameEnd = true;
        player.doorButNumer = 4;
        player.movespeed = 13;
        quit.SendMessage("OnMouseDown");
        Run();
        Assert.True(quit == null);
        Run();
        // The second press removed the button and reloaded the room with the counts back at their
        // start values.
        Assert.Equal(25, player.ballNumber);
        Assert.False(player.gameStart || player.isPause || player.gameEnd);
        Assert.Equal((1, 9), (player.doorButNumer, player.movespeed));
    }

    [Fact]
    public void MusicButtonFlipsAndIsReadAgainAtTheNextStart()
    {
        PlayerPrefs.SetInt("MusicVolume", 1);
        Room();
        Run(120);
        Assert.False(AudioListener.pause);
        game.musicVolBut.SendMessage("OnMouseDown");
        Assert.Equal(0, player.musicVolume);
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume", 1));

        // The reload reads the 0 stored by the first press.
        Room();
        Run(120);
        Assert.True(AudioListener.pause);
        Assert.Equal(new[] { "ToTwo" }, Triggers(game.musicVolBut));
        game.musicVolBut.SendMessage("OnMouseDown");
        Assert.False(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume", 0));
    }

    [Fact]
    public void CreditsShowAndReturn()
    {
        Room();
        Run(120);
        game.creditBut.SendMessage("OnMouseDown");
        Assert.Equal("Credit", Triggers(game.roboCover).Last());
        game.creditBut.SendMessage("OnMouseDown");
        Assert.Equal("Return", Triggers(game.roboCover).Last());
    }

    [Fact]
    public void GameOverButtonReloadsThePlayRoom()
    {
        Room();
        Run();
        var button = Find("gameOverButton");
        button.SendMessage("OnMouseDown");
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        // The button is destroyed between the 18th and 19th frame after the press, and the reload
        // builds a new one.
        Run(17);
        Assert.False(button == null);
        Run(2);
        Assert.True(button == null);
        Assert.NotNull(Find("gameOverButton"));
    }

    [Fact]
    public void BackKeyQuitsOrLoadsTheNextScene()
    {
        Room();
        Run();
        // Reset, since the static flag may be left set by an earlier test.
        Application.quitRequested = false;
        Input.PressKey(KeyCode.Escape);
        Run();
        Assert.True(Application.quitRequested);

        var back = Find("back");
        back.GetComponent<BackButton>().nextScene = "rm_PlayRoom";
        Input.PressKey(KeyCode.Backspace);
        Run();
        // Loading nextScene destroyed the old back object.
        Assert.True(back == null);
    }

    [Fact]
    public void GainAndLoseEffectsSpawnOnceCancelEachOtherAndExpire()
    {
        Room();
        Run();
        // 100 keeps the losses below from reaching zero.
        player.ballNumber = 100;
        var creator = GameObject.FindGameObjectWithTag("ParticleCreator").GetComponent<particleBall>();
        var screen = GameObject.FindGameObjectWithTag("HurtScreen");
        Touch(Find("titleSpider"), "Ball", "OnTriggerEnter");
        Touch(Find("spider"), "Ball", "OnTriggerEnter");
        Assert.Equal(1, Count("earnBall(Clone)"));
        Touch(screen, "Barrier");
        Run();
        // A gain and a loss cancel each other, leaving neither effect.
        Assert.Equal((0, 0), (Count("earnBall(Clone)"), Count("loseBall(Clone)")));
        Touch(screen, "Barrier");
        Touch(screen, "Barrier");
        Assert.Equal(1, Count("loseBall(Clone)"));

        // Spiders copied from the room's prefab pay the same.
        void GainFromACopiedSpider()
        {
            // Placed at z -20, and woken by Run before it is touched.
            var spider = (GameObject)Object.Instantiate(Find("spiderPrefab"), new Vector3(0, 0, -20), Quaternion.identity);
            Run();
            Touch(spider, "Ball", "OnTriggerEnter");
        }
        GainFromACopiedSpider();
        Run();
        Assert.Equal((0, 0), (Count("earnBall(Clone)"), Count("loseBall(Clone)")));

        Touch(screen, "Barrier");
        // The one-second countdown keeps the effect for 59 frames and removes it by 61.
        Run(59);
        Assert.Equal(1, Count("loseBall(Clone)"));
        Run(2);
        Assert.Equal(0, Count("loseBall(Clone)"));
        Assert.True(creator.newL is null);
        GainFromACopiedSpider();
        Assert.Equal(1, Count("earnBall(Clone)"));
        Run(61);
        Assert.Equal(0, Count("earnBall(Clone)"));
        Assert.True(creator.newE is null);
    }

    [Fact]
    public void BallLabelBlinksOnTheSpiderAndFades()
    {
        Room();
        Run();
        var label = Find("titleSpiderBallNo");
        Touch(Find("titleSpider"), "Ball", "OnTriggerEnter");
        Run();
        Assert.Equal(new[] { "Blink" }, Triggers(label));
        // Only the last of the four text slots is shown.
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => Find("titleSpiderText" + i).activeSelf));
        Assert.Equal((0f, 180f, 0f), (label.transform.eulerAngles.x, label.transform.eulerAngles.y, label.transform.eulerAngles.z));
        Run(88);
        Assert.Equal(1, label.GetComponent<Light>().intensity);
        Run(2);
        // The fade starts after 90 frames, and the label is hidden 60 frames later.
        Assert.True(label.GetComponent<Light>().intensity < 1 && label.transform.localScale.x < 1);
        Assert.True(label.activeSelf);
        Run(60);
        Assert.False(label.activeSelf);
    }

    [Fact]
    public void RoomsArePlacedAheadAndRemovedBehind()
    {
        Room();
        Run();
        // At 4.9 the room stays; at 5 it goes, and the spider prefab is copied to roomEnd's z of
        // -10.
        game.transform.position = new Vector3(0, 0, 4.9f);
        Run();
        Assert.False(Find("room") == null);
        game.transform.position = new Vector3(0, 0, 5);
        Run();
        Assert.Null(Find("room"));
        Assert.Equal(-10, Find("spiderPrefab(Clone)").transform.position.z);

        game.transform.position = new Vector3(0, 0, 120);
        Run();
        var leftDoor = Find("leftDoor");
        Assert.Equal(new[] { "Open" }, Triggers(leftDoor));
        Assert.True(leftDoor.GetComponent<AudioSource>().isPlaying);
        var next = Find("nextRoom(Clone)").transform.position;
        // The copy of the next room is placed at (-18, -1, 281).
        Assert.Equal((-18f, -1f, 281f), (next.x, next.y, next.z));
        Run(30);
        // The marker turns to about 48 degrees in 30 frames and reaches 90 by 60.
        Assert.Equal(48, Find("turnMarker").transform.eulerAngles.y, 1);
        Run(30);
        Assert.Equal(90, Find("turnMarker").transform.eulerAngles.y);
    }

    [Fact]
    public void TitleSinksOnMoveUpAndGoes20BehindThePlayer()
    {
        Room();
        Run();
        var title = Find("title");
        title.SendMessage("moveUp");
        Run(60);
        Assert.Equal(2, title.transform.position.y, 1);
        // The title is at z 10, so it goes once the player reaches 30, 20 beyond it.
        game.transform.position = new Vector3(0, 0, 29.9f);
        Run();
        Assert.False(title == null);
        game.transform.position = new Vector3(0, 0, 30);
        Run();
        Assert.True(title == null);
    }

    [Fact]
    public void ThrownBallSoundsOnContactAndGoesOnAWallOrBehindThePlayer()
    {
        Room();
        Run(120);
        Click();
        Run();
        var ball = GameObject.FindGameObjectWithTag("Ball");
        Touch(ball, "Untagged");
        Run();
        Assert.True(ball.GetComponent<AudioSource>().isPlaying);
        Assert.False(ball == null);
        Touch(ball, "inviWall");
        Run();
        Assert.False(ball == null);
        // After an inviWall contact the ball lasts between 1 and 31 frames.
        Run(30);
        Assert.True(ball == null);

        Click();
        ball = GameObject.FindGameObjectWithTag("Ball");
        // Stub bodies do not move, so the ball is still at z 1, 5.1 behind the player.
        game.transform.position = new Vector3(0, 0, 6.1f);
        Run();
        Assert.True(ball == null);
    }

    [Fact]
    public void PromoIconsSpinByStudioAndOpenTheirAddress()
    {
        Room();
        Run(2);
        // Over two frames promo0 turns +2 and promo1, with studio_index 1, turns -2.
        Assert.Equal(2, Find("promo0").transform.eulerAngles.y);
        Assert.Equal(-2, Find("promo1").transform.eulerAngles.y);
        Find("promo1").SendMessage("OnMouseDown");
        Assert.Equal("http://promo-second.example/", Application.openedURL);
    }
}
