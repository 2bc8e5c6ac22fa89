/*
 * Checks the prototype level's scripts by building each scene in code with Make, stepping frames
 * with Run and faking contacts with Touch, then asserting on positions, velocities, label text,
 * animator triggers and whether objects were destroyed. Player() builds the shared player and
 * fills the player and game fields that Runner and most tests need, so it has to run first. The
 * static test_player.ballNumber carries the ball count, and the tests read and set it directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The prototype level's scripts, on just the objects they reference.</summary>
public class PrototypeTests : Frames
{
    /// <summary>
    /// Filled in by Player(); Runner wires new spiders to these, so they stay null until Player()
    /// has run.
    /// </summary>
    GameObject player, score;
    test_player game;

    /// <summary>The prototype player with its labels, score popups and a ball prefab.</summary>
    test_player Player()
    {
        // The ball prefab and the score popup start inactive, so a later active state or a
        // "(Clone)" object shows that a script acted on them.
        Load();
        player = Make("player", 0, "Player");
        player.AddComponent<Camera>();
        game = player.AddComponent<test_player>();
        game.gameOver = Make("gameOver").AddComponent<Text>();
        game.ballNo = Make("ballNo").AddComponent<Text>();
        game.pScore = Make("pScore");
        game.mScore = Make("mScore");
        game.ball = Make("ball", 0, "Ball");
        game.ball.AddComponent<Rigidbody>();
        game.ball.SetActive(false);
        score = Make("score");
        score.SetActive(false);
        Run();
        return game;
    }

    [Fact]
    public void TestPlayerThrowsFreeAndLosesFiveUntilGameOver()
    {
        Player();
        // The label starts at 200, written with two spaces after the colon.
        Assert.Equal("Ball:  200", game.ballNo.text);
        // The test places a collider at z 10 in front of the player before clicking at 400,300.
        Make("target", 10).AddComponent<BoxCollider>();
        Input.mousePosition = new Vector3(400, 300, 0);
        Input.PressMouse(0);
        Run();
        var thrown = GameObject.FindGameObjectWithTag("Ball");
        // The thrown ball sits at z 2 and moves at 40 along z, and the count stays at 200, so a
        // throw costs no ball.
        Assert.Equal(2, thrown.transform.position.z);
        Assert.Equal(40, thrown.rigidbody.velocity.z, 3);
        Assert.Equal(200, test_player.ballNumber);

        // Touch returns the other object, which lets the test check that the barrier was removed.
        // Unity's == reports a destroyed object as null.
        var barrier = Touch(player, "Barrier");
        Run();
        Assert.Equal("Ball:  195", game.ballNo.text);
        Assert.True(game.mScore.activeSelf);
        Assert.True(barrier == null);

        // Starting from 5, two RunningS contacts must leave exactly 0 and switch both labels to
        // their end-of-game text.
        test_player.ballNumber = 5;
        Touch(player, "RunningS");
        Touch(player, "RunningS");
        Assert.Equal(0, test_player.ballNumber);
        Assert.Equal("No More Balls", game.ballNo.text);
        Assert.Equal("Game Over", game.gameOver.text);
        // After game over a click spawns no new ball, so only the clone from the first throw
        // remains.
        Input.PressMouse(0);
        Run();
        Assert.Equal(1, Count("ball(Clone)"));
    }

    /// <summary>
    /// Builds a running spider at depth z with a Rigidbody, linked to the player and the score
    /// popup. It needs Player() to have run, because player is read here.
    /// </summary>
    running_spider Runner(float z)
    {
        var spider = Make("spider", z);
        spider.AddComponent<Rigidbody>();
        var running = spider.AddComponent<running_spider>();
        running.player = player;
        running.score_Text = score;
        return running;
    }

    [Fact]
    public void RunningSpiderLeapsOncePaysAndLeavesAfterTouchingThePlayer()
    {
        Player();
        var spider = Runner(10).gameObject;
        Run();
        // At z 10 the spider stays still. Moved to z 4, it is expected to leap toward the player
        // at -14 along z.
        Assert.Equal(0, spider.rigidbody.velocity.z);
        spider.transform.position = new Vector3(0, 0, 4);
        Run(2);
        Assert.Equal(-14, spider.rigidbody.velocity.z, 3);

        // A ball hit pays 3, 200 to 203, shows the popup and removes the spider.
        Touch(spider, "Ball");
        Run();
        Assert.Equal("Ball:  203", game.ballNo.text);
        Assert.True(score.activeSelf);
        Assert.True(spider == null);

        spider = Runner(10).gameObject;
        Run();
        // After touching the player, the spider survives 14 more frames and is gone on the 15th.
        Touch(spider, "Player");
        Run(14);
        Assert.False(spider == null);
        Run();
        Assert.True(spider == null);
    }

    [Fact]
    public void SpiderTreeTurnsNearThePlayerAndPaysForABall()
    {
        Player();
        var tree = Make("tree", 40);
        tree.AddComponent<spider_tree_rotate>().player = player;
        var collide = tree.AddComponent<spider_tree_collide>();
        collide.player = player;
        collide.score_Text = score;
        Run();
        // At z 40 the tree does not turn. At z 30, over 60 frames, it should turn to 90 degrees
        // about y and rise to a height of 1.
        Assert.Equal(0, tree.transform.eulerAngles.y);
        tree.transform.position = new Vector3(0, 0, 30);
        Run(60);
        Assert.Equal(90, System.Math.Abs(tree.transform.eulerAngles.y), 1);
        Assert.Equal(1, System.Math.Abs(tree.transform.position.y), 1);

        Touch(tree, "Ball");
        Run();
        Assert.Equal(203, test_player.ballNumber);
        Assert.True(score.activeSelf);
        Assert.True(tree == null);
    }

    [Fact]
    public void BombSpiderIsFreedByABallAndGoesWithTheBarrier()
    {
        Player();
        var box = Make("box", 20);
        var bomb = box.AddComponent<bombspider_box>();
        bomb.player = player;
        bomb.score_Text = score;
        bomb.Line = Make("line");
        bomb.spider = Make("spider", 20);
        bomb.spider.transform.parent = box.transform;
        bomb.spider.AddComponent<Rigidbody>().isKinematic = true;
        var barrier = Make("barrier");
        bomb.spider.AddComponent<bomb_spider_collide>().barrier = barrier;
        var swing = bomb.spider.AddComponent<bomb_sipder_rotate>();
        Run(60);
        // With the spider still held, the box tilts to 45 degrees about x.
        Assert.Equal(45, box.transform.eulerAngles.x, 1);

        // A ball hit hides the line, pays 3 and destroys the box. The spider stays behind,
        // unparented and no longer kinematic, so physics can act on it.
        Touch(box, "Ball");
        Run();
        Assert.False(bomb.Line.activeSelf);
        Assert.Equal("Ball:  203", game.ballNo.text);
        Assert.True(box == null);
        Assert.False(bomb.spider == null);
        Assert.Null(bomb.spider.transform.parent);
        Assert.False(bomb.spider.rigidbody.isKinematic);

        // Samples the spider's z angle over 240 frames. Its swing must peak near +20 and -20
        // degrees.
        var turns = Enumerable.Range(0, 240).Select(_ => { Run(); return bomb.spider.transform.eulerAngles.z; }).ToList();
        Assert.InRange(turns.Max(), 19.5f, 20.5f);
        Assert.InRange(turns.Min(), -20.5f, -19.5f);

        // A contact with the barrier removes both the spider and the barrier.
        Touch(bomb.spider, "Barrier");
        Run();
        Assert.True(bomb.spider == null && barrier == null);
    }

    [Fact]
    public void BigSpiderComesToZ459OnceTheCameraIsPast440()
    {
        Load();
        var camera = Make("camera");
        var big = Make("big", 500);
        big.AddComponent<big_spider>().camera = camera;
        Run();
        Assert.Equal(500, big.transform.position.z);
        camera.transform.position = new Vector3(0, 0, 440);
        Run();
        // Once the camera reaches z 440, the spider steps from 500 to 498. At that 2 per frame, 30
        // more frames would carry it to 438, so the 459 result shows it stops there.
        Assert.Equal(498, big.transform.position.z);
        Run(30);
        Assert.Equal(459, big.transform.position.z);
    }

    [Fact]
    public void SpiderLegGoesInNearAndOutWhenItsThreeBoxesAreHit()
    {
        Load();
        var player = Make("player");
        var leg = Make("leg", 20);
        var anime = leg.AddComponent<Animator>();
        leg.AddComponent<spider_leg>().player = player;
        var boxes = Enumerable.Range(0, 3).Select(_ => Make("box")).ToList();
        boxes.ForEach(b => b.AddComponent<rotate_box>().Leg = leg);
        Run();
        // With the player at z 0 the leg fires no trigger. At z 5 it fires LegIn once.
        Assert.Empty(anime.triggers);
        player.transform.position = new Vector3(0, 0, 5);
        Run(2);
        Assert.Equal(new[] { "LegIn" }, anime.triggers);

        // Two hit boxes are destroyed but add no trigger. The third hit fires LegOut.
        Touch(boxes[0], "Ball");
        Touch(boxes[1], "Ball");
        Run();
        Assert.Equal(new[] { "LegIn" }, anime.triggers);
        Assert.True(boxes[0] == null);
        Touch(boxes[2], "Ball");
        Run();
        Assert.Equal("LegOut", anime.triggers.Last());
    }

    [Fact]
    public void SpiderRedWalksScoreTextHidesAndTestPrintsTouched()
    {
        Load();
        var red = Make("red").AddComponent<spider_red>();
        red.leg = Make("leg");
        red.body = Make("body");
        var legAnime = red.leg.AddComponent<Animator>();
        var bodyAnime = red.body.AddComponent<Animator>();
        var score = Make("score").AddComponent<scoreText>();
        score.countdown = 2;
        Run();
        // Both animators receive spider_walk.
        Assert.Equal(new[] { "spider_walk" }, legAnime.triggers);
        Assert.Equal(new[] { "spider_walk" }, bodyAnime.triggers);
        // With countdown 2, the score text stays visible for one frame, hides on the second and
        // resets its countdown to 30.
        Assert.True(score.gameObject.activeSelf);
        Run();
        Assert.False(score.gameObject.activeSelf);
        Assert.Equal(30, score.countdown);

        // Console output is captured while the mouse-enter message is sent, then restored before
        // the assert, so a failure does not leave later output going into the StringWriter.
        var console = System.Console.Out;
        var printed = new System.IO.StringWriter();
        System.Console.SetOut(printed);
        Make("test").AddComponent<test>().gameObject.SendMessage("OnMouseEnter");
        System.Console.SetOut(console);
        Assert.Equal("touched", printed.ToString().Trim());
    }
}
