using System;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part of a level scene: builds the objects the scripts look up, with their
/// components and Inspector fields, and steps frames.
/// </summary>
public static class Level
{
    public const float Frame = 1f / 60f;

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
            o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Ends the running level and builds the given one; returns the shark.
    /// </summary>
    public static GameObject Build(int level)
    {
        Engine.Clear();
        GameManager.Instance.currentLevel = level;
        Application.loadedLevel = level + 1;

        // The shark comes first, so its health bar is up to date when Controller checks it.
        GameObject shark = Obj("Shark");
        GameObject model = Obj("SharkModel", shark);
        model.AddComponent<My_AnimationHandler>();
        model.AddComponent<Animator>();
        model.AddComponent<SkinnedMeshRenderer>();
        FishAttackBehaviour fish = shark.AddComponent<FishAttackBehaviour>();
        shark.AddComponent<CollisionCheck>();
        shark.AddComponent<PlayerHealth>();
        Rigidbody body = shark.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        shark.AddComponent<BoxCollider>();
        fish.playerMouth = Obj("Mouth", shark);
        fish.pointToBeBody = Obj("BodyPoint", shark);
        fish.bloodParticle = Obj("Blood", shark, false);
        fish.boostParticle = Obj("BoostFx", shark, false);
        fish.raineffact = Obj("Rain", null, false);
        fish.fishMat_Obj = model;
        fish.fishMat = new[] { new Material { name = "SharkSkin" }, new Material { name = "BoostSkin" } };
        model.GetComponent<SkinnedMeshRenderer>().material = fish.fishMat[0];
        fish.bodyParts = Obj("BodyParts");
        fish.spawnEnemyOnBoat = Spawn("Enemy", "Crew");
        shark.transform.position = new Vector3(0, 80, 0);

        GameObject root = Obj("2DController");
        Controller controller = root.AddComponent<Controller>();
        LevelsTargetHandler target = root.AddComponent<LevelsTargetHandler>();
        target.target = 5 * level;
        target.scoreText = Add<Text>("KillScore");
        controller.LevelTime = 60f;
        controller.cameraArray = new[] { Obj("Camera1"), Obj("Camera2") };
        controller.cameraArray[0].AddComponent<Camera>();
        controller.cameraArray[1].AddComponent<Camera>();
        controller.SupportDialog = Obj("SupportDialog", null, false);
        controller.helpDiag = Obj("HelpDiag", null, false);
        Add<Text>("Timer");
        Add<Text>("killed");
        Add<Image>("playerLife");
        Obj("MiniMapCircle").transform.localScale = new Vector3(0, 0, 0);
        Obj("Pin");
        GameObject dialog = Obj("DialogBox");
        foreach (string name in new[] { "GameOverText", "WinText", "PauseText", "ResumeBtn", "NextButton" })
            Obj(name, dialog);
        Obj("DashBoard");
        Obj("HelpDialog1");
        Obj("HelpScreen");
        Add<AudioSource>("GameOverSound");
        Add<AudioSource>("WinSound");
        GameObject fire = Obj("Fire1");
        for (int i = 0; i < 3; i++)
            Obj("Fire" + i, fire, false);

        Pause hud = Add<Pause>("HUD");
        hud.upBtn = Add<Button>("Up").gameObject;
        GameObject down = Add<Button>("Down").gameObject;
        hud.jumpBtn = Add<Button>("Jump").gameObject;
        hud.bloodSplashImg = Obj("BloodSplash", null, false);
        hud.gameOverPanel = Obj("GameOverPanel", null, false);
        hud.scoreText = Add<Text>("Score");
        Add<Image>("Joystick").enabled = false;
        Add<Image>("MobileJoystick").enabled = false;
        Add<Button>("Pause").enabled = false;
        Add<Button>("Help").enabled = false;
        Text intro = Add<Text>("Intro");
        intro.text = "Eat to survive!";
        AutoType type = intro.gameObject.AddComponent<AutoType>();
        type.letterPause = 0.05f;
        // The up and down controls stay hidden until the intro has been typed.
        type.controls = new[] { hud.upBtn, down };
        hud.upBtn.SetActive(false);
        down.SetActive(false);

        SoundController sound = Add<SoundController>("SoundController");
        sound.music = Add<AudioSource>("Music");
        sound.effects = Add<AudioSource>("Effects");
        sound.inGameClip = Clip("InGame");
        sound.surfaceClip = Clip("Surface");
        sound.powerUpClip = Clip("PowerUp");
        sound.enemyDeathClip = Clip("EnemyDeath");
        sound.eatFishClip = Clip("EatFish");
        sound.fishDeathClip = Clip("FishDeath");
        sound.jumpClip = Clip("Jump");
        Image screen = Add<Image>("Fader");
        screen.color = new Color(0, 0, 0, 0);
        screen.gameObject.AddComponent<Fader>();
        return shark;
    }

    /// <summary>
    /// An object of that tag beside the shark, with what the shark's code looks for on it.
    /// </summary>
    public static GameObject Spawn(string tag, string name)
    {
        GameObject o = Obj(name);
        o.tag = tag;
        GameObject shark = GameObject.Find("Shark");
        if (shark != null)
            o.transform.position = shark.transform.position;
        BoxCollider collider = o.AddComponent<BoxCollider>();
        if (tag == "Pre" || tag == "People" || tag == "Public" || tag == "Boat")
            o.AddComponent<splineMove>().velocity = new Vector3(-1, 0, 0);
        if (tag == "Boat")
        {
            collider.isTrigger = true;
            o.AddComponent<BoatGenMen>();
            Obj("Hull", o);
            Obj("CrewPoint", o).transform.localPosition = new Vector3(0, 2, 0);
        }
        if (tag == "Enemy" || tag == "BigEnemy")
        {
            o.AddComponent<EnemyHealth>();
            Obj(name + "Model", o).AddComponent<Animator>();
        }
        return o;
    }

    /// <summary>
    /// Steps frames for that many seconds, calling beforeFrame ahead of each, as physics runs before
    /// the frame's updates.
    /// </summary>
    public static void Wait(float seconds, Func<bool> beforeFrame = null)
    {
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--)
        {
            if (beforeFrame != null && !beforeFrame())
                return;
            Engine.Step(Frame);
        }
    }

    /// <summary>
    /// Sends a trigger message to the shark about other, as the physics host does while both
    /// colliders are on; false when they are not in contact.
    /// </summary>
    public static bool Contact(GameObject shark, string message, GameObject other)
    {
        if (!other.activeInHierarchy || !shark.GetComponent<Collider>().enabled || !other.GetComponent<Collider>().enabled)
            return false;
        shark.SendMessage(message, other.GetComponent<Collider>());
        return true;
    }
}
