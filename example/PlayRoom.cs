/*
 * Registers a builder for the level rm_PlayRoom and, when the engine runs it, creates every object
 * the play-room scripts look up, with their components and field values set. The engine calls
 * Build on the step after Application.LoadLevel("rm_PlayRoom"), once it has destroyed the previous
 * scene, so the new behaviours wake on the following step. Build wires shared references between
 * objects, such as the one panel every menu button points at and the ball prefab the hurt screen
 * uses. The helpers Make, Sounding, Effect, Spider and Limb keep the placement, parenting and
 * active state of each object in one call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level rm_PlayRoom as its scene would: the objects with the components and inspector
/// values the play-room scripts read. There is no art: the objects are blank. Prefabs stay inactive.
/// </summary>
public static class PlayRoom
{
    public static void Register()
    {
        // Only the builder is stored here; nothing is created until a load is pending and
        // Engine.Step runs. Calling Register again overwrites the same dictionary entry.
        Application.levels["rm_PlayRoom"] = Build;
    }

    /// <summary>
    /// Coordinates are world coordinates: the position is set before the parent, and the new object
    /// has no children yet, so no offset is applied and nothing else moves. The door's stone
    /// buttons therefore sit at z 79 although the door is at z 80. Objects made with active false
    /// are skipped by FindGameObjectWithTag, Camera.main, Raycast and the engine's Awake, Start and
    /// Update passes.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, z);
        obj.transform.parent = parent == null ? null : parent.transform;
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Gives the object both an Animator and an AudioSource; the tests read trigger lists and
    /// isPlaying from these.
    /// </summary>
    static GameObject Sounding(GameObject obj)
    {
        obj.AddComponent<Animator>();
        obj.AddComponent<AudioSource>();
        return obj;
    }

    static void Build()
    {
        // Made first, so it is the first active object with a Camera, and Camera.main resolves to
        // this player.
        var playerObj = Make("player", tag: "Player");
        var game = playerObj.AddComponent<player>();
        playerObj.AddComponent<AudioSource>();
        playerObj.AddComponent<Camera>();
        // The counter starts at "25" in this blue, and the counter test expects this exact colour
        // back once the count rises above ten.
        game.ballNo = Make("ballNo").AddComponent<Text>();
        game.ballNo.text = "25";
        game.ballNo.color = new Color(0.16f, 0.55f, 0.85f, 1f);
        game.roboCover = Make("roboCover");
        game.roboCover.AddComponent<Animator>();
        game.ballNumNoti = Make("ballNumNoti");
        game.ballNumNoti.AddComponent<Animator>();
        game.pannel = Sounding(Make("pannel"));
        game.roboCoverGameOver = Make("roboCoverGameOver");
        game.roboCoverGameOver.AddComponent<AudioSource>();
        game.BGM = Make("BGM");

        // The tag is how the tests find the particle creator.
        game.particleBall = Make("particleCreator", tag: "ParticleCreator");
        var particles = game.particleBall.AddComponent<particleBall>();
        // Both effect prefabs are inactive; the particle type is 1 for a gained ball and -1 for a
        // lost one.
        particles.earnBall = Effect("earnBall", 1);
        particles.loseBall = Effect("loseBall", -1);

        // The ball prefab is inactive, so FindGameObjectWithTag("Ball") only ever returns a thrown
        // copy.
        game.ball = Make("ball", tag: "Ball", active: false);
        game.ball.AddComponent<Rigidbody>();
        game.ball.AddComponent<BoxCollider>();
        // The ball's clip is half a second long.
        game.ball.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
        game.ball.AddComponent<spider_ball>();

        var buttons = new Buttons[4];
        string[] names = { "pauseButton", "quitButton", "musicButton", "creditButton" };
        // Four buttons in a column at x 4 and y 3, 2, 1 and 0; buttonType is the index into names,
        // so 0 is pause and 3 is credit.
        for (int i = 0; i < 4; i++)
        {
            buttons[i] = Sounding(Make(names[i], x: 4, y: 3 - i)).AddComponent<Buttons>();
            buttons[i].buttonType = i;
            // Pause and quit show their backgrounds when they come out.
            buttons[i].BKG = Make(names[i] + "BKG", active: i >= 2);
        }
        game.pauseBut = buttons[0].gameObject;
        game.quitBut = buttons[1].gameObject;
        game.musicVolBut = buttons[2].gameObject;
        game.creditBut = buttons[3].gameObject;
        foreach (var button in buttons)
        {
            // Every button gets the same panel, both as pannel and as hatchOpenObj.
            button.pannel = button.hatchOpenObj = game.pannel;
            button.quitBut = game.quitBut;
            button.creditBut = game.creditBut;
            button.roboCover = game.roboCover;
            button.ballNumNoti = game.ballNumNoti;
        }

        // A child of the player, so moving the player moves the hurt screen by the same amount.
        // Its red material starts at alpha 0.
        var hurtObj = Make("hurtScreen", tag: "HurtScreen", parent: playerObj);
        var hurt = hurtObj.AddComponent<HurtScreen>();
        hurtObj.AddComponent<AudioSource>();
        hurtObj.AddComponent<MeshRenderer>().material.color = new Color(1f, 0.1f, 0.1f, 0f);
        hurtObj.AddComponent<BoxCollider>();
        hurt.hurtLight = Make("hurtLight", parent: hurtObj).AddComponent<Light>();
        hurt.Ball = game.ball;

        // The title spider is at z 10, and with a scale of 2 its box spans z 9 to 11, straight
        // ahead of the camera. The second spider stands at z 45.
        Spider("titleSpider", 1, 3, 10);
        Spider("spider", 0, 0, 45);

        // The door and its six buttons, at x -2.5 to 2.5, are built inactive under it.
        var door = Sounding(Make("door", z: 80)).AddComponent<Door>();
        door.Buttons = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            door.Buttons[i] = Sounding(Make("stoneButton" + i, x: i - 2.5f, z: 79, parent: door.gameObject, active: false));
            door.Buttons[i].AddComponent<Stone_button>().door = door.gameObject;
        }

        Make("gameOverButton").AddComponent<AudioSource>().gameObject.AddComponent<gameOverBut>();
        Make("back").AddComponent<BackButton>();
        Make("title", y: 3, z: 10).AddComponent<TitleDestroy>();

        // The marker is at z 120, with the left door beside it and the next room kept as an
        // inactive prefab.
        var turn = Make("turnMarker", z: 120).AddComponent<turnCamera>();
        turn.leftDoor = Sounding(Make("leftDoor", x: -2, z: 120));
        turn.newRoom = Make("nextRoom", active: false);

        var roomEnd = Make("roomEnd", z: -10).AddComponent<destroyRoom>();
        // The room to remove sits at z -50. The spider prefab is an inactive copy of a spider at z
        // 0.
        roomEnd.deletRoom = Make("room", z: -50);
        roomEnd.spiderTest = Spider("spiderPrefab", 0, 0, 0, false);

        Make("promo0", x: -4, y: -3).AddComponent<Promo_icon>();
        // Only the second icon gets studio_index 1; the first keeps its default value.
        Make("promo1", x: 4, y: -3).AddComponent<Promo_icon>().studio_index = 1;
    }

    static GameObject Effect(string name, int particleType)
    {
        var effect = Make(name, active: false).AddComponent<kill_particles>();
        effect.particleType = particleType;
        // Each effect counts down from one second.
        effect.countDown = 1f;
        return effect.gameObject;
    }

    /// <summary>A hanging spider: its body, pieces, walking leg, ball label and, for the title
    /// spider, its strings.</summary>
    static GameObject Spider(string name, int titleSpider, int pos, float z, bool active = true)
    {
        var root = Make(name, z: z, active: active);
        // The scale of 2 also sets the size of the raycast box, 2 by 2 by 2 around the root.
        root.transform.localScale = new Vector3(2, 2, 2);
        var box = root.AddComponent<spider_box>();
        box.titleSpider = titleSpider;
        box.pos = pos;
        root.AddComponent<AudioSource>();
        root.AddComponent<Rigidbody>();
        root.AddComponent<BoxCollider>();
        box.body = Make(name + "Body", z: z, parent: root);
        // Pieces at x -0.5 and 0.5, kept still by Limb; their renderers are switched off until the
        // spider is broken apart.
        box.pieces = new[] { Limb(name + "Piece", -0.5f, z, root), Limb(name + "Piece", 0.5f, z, root) };
        foreach (var piece in box.pieces)
        {
            piece.AddComponent<MeshRenderer>().enabled = false;
        }
        box.leg = Make(name + "Leg", z: z, parent: root);
        box.leg.AddComponent<Animator>();
        // Two legs at x -1 and 1 under the leg object. Their colliders start disabled.
        box.leg.AddComponent<spider_leg_walk>().legs = new[] { Limb(name + "Limb", -1, z, box.leg), Limb(name + "Limb", 1, z, box.leg) };
        foreach (var limb in box.leg.GetComponent<spider_leg_walk>().legs)
        {
            limb.AddComponent<BoxCollider>().enabled = false;
        }

        // The ball label is 2 units above the spider and starts hidden, along with its four
        // inactive text slots. Its Light is the value the fade lowers.
        box.BallNoNoti = Make(name + "BallNo", y: 2, z: z, parent: root, active: false);
        var label = box.BallNoNoti.AddComponent<BallNo_noti>();
        label.parent = root;
        label.textPos = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            label.textPos[i] = Make(name + "Text" + i, parent: box.BallNoNoti, active: false);
        }
        box.BallNoNoti.AddComponent<Animator>();
        box.BallNoNoti.AddComponent<Light>();

        // Only the title spider hangs from a hinge and gets two strings, at y 6 and y 7, each with
        // its own hinge.
        if (titleSpider == 1)
        {
            root.AddComponent<HingeJoint>();
            box.SpiderString = Make(name + "Strings", y: 5, z: z, parent: root);
            box.SpiderString.AddComponent<spiderStrings>().strings = new[] { Make("string", y: 6, parent: box.SpiderString), Make("string", y: 7, parent: box.SpiderString) };
            foreach (var str in box.SpiderString.GetComponent<spiderStrings>().strings)
            {
                str.AddComponent<HingeJoint>();
            }
        }
        return root;
    }

    /// <summary>A loose part held still until the spider breaks apart.</summary>
    static GameObject Limb(string name, float x, float z, GameObject parent)
    {
        var limb = Make(name, x: x, z: z, parent: parent);
        var body = limb.AddComponent<Rigidbody>();
        // Kinematic and without gravity, the part stays where it is until a script changes these
        // flags.
        body.isKinematic = true;
        body.useGravity = false;
        return limb;
    }
}
