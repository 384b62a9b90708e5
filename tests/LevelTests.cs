/*
 * Plays the game's level scripts end to end on the simulated engine. Each test builds a level
 * through Level and advances simulated time with Level.Wait. It drives the game by SendMessage
 * calls and trigger contacts, then reads GameManager.Instance, PlayerPrefs, Time.timeScale and the
 * UI components. Objects are looked up by name in Engine.Objects, taking the last match, so a
 * level built again inside a test wins over the first one. All tests share static state, so they
 * run one at a time, and the constructor clears what one test leaves for the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays level 1 as built by example/'s Level, past its intro.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// Level 1's shark from the constructor: the object that Touch and Stay send contacts to.
    /// </summary>
    readonly GameObject shark;
    static GameManager G { get { return GameManager.Instance; } }

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test. It wipes the saved
    /// ints and the static attack and death flags that an earlier test may have left set, then
    /// builds level 1.
    /// </summary>
    public LevelTests()
    {
        PlayerPrefs.DeleteAll();
        My_AnimationHandler.isAttackTrue = My_AnimationHandler.isDeathTrue = false;
        shark = Build(1);
    }

    /// <summary>
    /// The 1.6 s wait covers the intro. IntroTypesThenShowsTheControls shows the intro still
    /// pausing the game at 0.6 s and finished by 1.6 s.
    /// </summary>
    static GameObject Build(int level)
    {
        GameObject s = Level.Build(level);
        Level.Wait(1.6f);
        return s;
    }

    /// <summary>
    /// Last, not First: Build can run more than once in a test, and the newest object with a name
    /// is the one in play. Enumerable.Last throws if nothing matches.
    /// </summary>
    static GameObject Find(string name) { return Engine.Objects.Last(o => o.name == name); }
    static void Call(string name, string method, object value = null) { Find(name).SendMessage(method, value); }
    static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }
    static float Y(GameObject o) { return o.transform.position.y; }
    void Touch(GameObject o) { Level.Contact(shark, "OnTriggerEnter", o); }
    /// <summary>
    /// Passes Level.Wait a callback that sends OnTriggerStay, so contact is held for the given
    /// seconds, as damage and attacks need.
    /// </summary>
    void Stay(GameObject o, float seconds) { Level.Wait(seconds, () => Level.Contact(shark, "OnTriggerStay", o)); }

    /// <summary>
    /// Each call counts toward the level's kill target: 5 for level 1 and 50 for level 10, as these
    /// tests use it.
    /// </summary>
    void Kill(int n)
    {
        for (int i = 0; i < n; i++)
            Call("2DController", "EnemyDieText_Gen", 10);
    }

    [Fact]
    public void ClockCountsDownTurnsRedAndEndsTheLevel()
    {
        // After the intro, level 1 shows 88 s. 73 s later, 15 s remain and the text is red. 14 s
        // more leaves the game running and one more ends it, so the level ends as the shown time
        // reaches zero. Level 2 starts at 118 s.
        Assert.Equal("01:28", TextOf("Timer"));
        Level.Wait(73f);
        Assert.Equal("00:15", TextOf("Timer"));
        Assert.Equal(Color.red, Find("Timer").GetComponent<Text>().color);
        Level.Wait(14f);
        Assert.False(G.gameoverStatus);
        Level.Wait(1f);
        Assert.True(G.gameoverStatus);
        Build(2);
        Assert.Equal("01:58", TextOf("Timer"));
    }

    [Fact]
    public void SurvivalHasNoClockAndNoEndChecks()
    {
        // With Survival set before the rebuild, five kills and three seconds neither win nor end
        // the level, and the timer text stays empty.
        PlayerPrefs.SetInt("Survival", 1);
        Build(1);
        Kill(5);
        Level.Wait(3f);
        Assert.Equal("", TextOf("Timer"));
        Assert.False(G.gameoverStatus);
    }

    [Fact]
    public void KillTargetWinsTwoSecondsLater()
    {
        // Four of level 1's five kills show as 4/5. The win after the fifth kill waits two
        // seconds: not yet at 1.9 s, shown by 2.1 s, with currentLevel moved to 2 and trackcounter
        // at 1.
        Kill(4);
        Level.Wait(0.1f);
        Assert.Equal("4/5", TextOf("killed"));
        Kill(1);
        Level.Wait(1.9f);
        Assert.False(G.gameoverStatus);
        Level.Wait(0.2f);
        Assert.True(Find("WinText").activeSelf);
        Assert.Equal(2, G.currentLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
        Assert.True(Find("NextButton").activeSelf);
    }

    [Fact]
    public void WinningLevelTenKeepsTheCounterAndHidesNext()
    {
        // With trackcounter at 10, winning level 10 moves currentLevel to 11 but leaves the
        // counter at 10 and hides NextButton.
        PlayerPrefs.SetInt("trackcounter", 10);
        Build(10);
        Kill(50);
        Level.Wait(2.5f);
        Assert.Equal(11, G.currentLevel);
        Assert.Equal(10, PlayerPrefs.GetInt("trackcounter"));
        Assert.False(Find("NextButton").activeSelf);
    }

    [Fact]
    public void HealthOutShowsTheGameOverDialogThenFreezes()
    {
        // 50 damage uses up a fresh level's 50 health. The game ends at once, with its sound and
        // the minimap hidden. The game over text shows by 0.4 s, and time freezes only by 0.9 s.
        Call("Shark", "PlayerDeamage", 50);
        Level.Wait(0.1f);
        Assert.True(G.gameoverStatus);
        Assert.True(Find("GameOverSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Find("MiniMapCircle").transform.localScale.x);
        Assert.False(Find("DialogBox").activeSelf);
        Level.Wait(0.3f);
        Assert.True(Find("GameOverText").activeInHierarchy);
        Assert.False(Find("WinText").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Level.Wait(0.5f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void NearlyEmptyBarLosesAndReviveKeepsHealthThatDidNotRunOut()
    {
        // 46 of 50 health leaves 4, which already loses. Revive then keeps those 4, instead of the
        // 25 that follows a full loss in the next test.
        Call("Shark", "PlayerDeamage", 46);
        Level.Wait(0.1f);
        Assert.True(G.gameoverStatus);
        Call("2DController", "onRewardedVideoCompleted");
        Assert.Equal(4, G.PlayerHealth);
    }

    [Fact]
    public void ReviveRestoresHealthAndRearmsTheChecks()
    {
        // 60 damage overshoots the 50 health. Revive sets health to 25, restores time and closes
        // the dialog. A further 25 damage ends the game again, so the end checks run once more.
        Call("Shark", "PlayerDeamage", 60);
        Level.Wait(1f);
        Call("2DController", "onRewardedVideoCompleted");
        Level.Wait(1f);
        Assert.Equal(25, G.PlayerHealth);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(G.gameoverStatus);
        Assert.False(Find("DialogBox").activeSelf);
        Call("Shark", "PlayerDeamage", 25);
        Level.Wait(0.1f);
        Assert.True(G.gameoverStatus);
    }

    [Fact]
    public void PauseFreezesTheClockAndResumeRestartsIt()
    {
        // The pause text shows by 0.6 s with time frozen, and the timer text holds still for three
        // seconds. Two seconds after resume, the timer has moved on.
        Call("2DController", "pauseButton");
        Assert.True(G.pauseStatus);
        Level.Wait(0.6f);
        Assert.True(Find("PauseText").activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        string shown = TextOf("Timer");
        Level.Wait(3f);
        Assert.Equal(shown, TextOf("Timer"));
        Call("2DController", "resumeBtn");
        Level.Wait(2f);
        Assert.False(G.pauseStatus);
        Assert.False(Find("DialogBox").activeSelf);
        Assert.Equal(1f, Find("MiniMapCircle").transform.localScale.x);
        Assert.NotEqual(shown, TextOf("Timer"));
    }

    [Fact]
    public void HelpOpensFrozenAndCloses()
    {
        // Help opens and freezes time within the same call, and closing it sets the time scale
        // back to 1.
        Call("2DController", "showHelp");
        Assert.True(Find("HelpDiag").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Call("2DController", "closeHelp");
        Assert.False(Find("HelpDiag").activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MenuReplayAndNextRequestTheirScenes()
    {
        // Leaving free mode for the menu requests MainMenu and zeroes Env and Survival. Survival
        // is cleared first, so the five kills can still win. With currentLevel at 2, NextBtn
        // requests scene 3, and replay goes back to level 1 and requests scene 2: one above the
        // level number both times.
        PlayerPrefs.SetInt("Env", 2);
        PlayerPrefs.SetInt("Survival", 1);
        Call("2DController", "mainMenuBtnInFreeMode");
        Assert.Equal("MainMenu", Engine.requestedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("Env") + PlayerPrefs.GetInt("Survival"));
        Kill(5);
        Level.Wait(2.5f);
        Call("2DController", "NextBtn");
        Assert.Equal(3, Engine.requestedLevel);
        Call("2DController", "replayBtn");
        Assert.Equal(1, G.currentLevel);
        Assert.Equal(2, Engine.requestedLevel);
    }

    [Fact]
    public void SupportDialogOpensAndCloses()
    {
        Call("2DController", "supportGame");
        Assert.True(Find("SupportDialog").activeSelf);
        Call("2DController", "giveDonation");
        Assert.False(Find("SupportDialog").activeSelf);
    }

    [Fact]
    public void FadeGoesInThenOut()
    {
        // The Fader's alpha reaches 1 by 0.55 s and is back to 0 by 1.65 s.
        Call("2DController", "fade");
        Level.Wait(0.55f);
        Assert.Equal(1f, Find("Fader").GetComponent<Image>().color.a);
        Level.Wait(1.1f);
        Assert.Equal(0f, Find("Fader").GetComponent<Image>().color.a);
    }

    [Fact]
    public void InputsAndCameraAreBlockedWhilePaused()
    {
        // Before the pause, AccelDown turns accel on, and SetCurrentCamera shows Camera1 and puts
        // the dashboard at x -8. Once paused, AccelUp leaves accel on, and the camera index reads
        // 2 afterwards.
        Controller c = Find("2DController").GetComponent<Controller>();
        Call("2DController", "AccelDown");
        Call("2DController", "SetCurrentCamera");
        Assert.True(c.isAccelEnabled);
        Assert.True(Find("Camera1").GetComponent<Camera>().enabled);
        Assert.False(Find("Camera2").GetComponent<Camera>().enabled);
        Assert.Equal(-8f, Find("DashBoard").transform.localPosition.x);
        Call("2DController", "pauseButton");
        Call("2DController", "DriveBack");
        Call("2DController", "AccelUp");
        Call("2DController", "SetCurrentCamera");
        Assert.True(c.isDriveEnabled);
        Assert.True(c.isAccelEnabled);
        Assert.Equal(2, G.currentCamera);
    }

    [Fact]
    public void SceneryCrashLightsTheFireAndEndsTheGameOnce()
    {
        // Touching scenery lights Fire2 and ends the game. After a revive, touching the same rock
        // again leaves the game running.
        GameObject rock = Level.Spawn("env", "Rock");
        Touch(rock);
        Assert.True(Find("Fire2").activeInHierarchy);
        Assert.True(G.gameoverStatus);
        Call("2DController", "onRewardedVideoCompleted");
        Touch(rock);
        Assert.False(G.gameoverStatus);
    }

    [Fact]
    public void IntroTypesThenShowsTheControls()
    {
        // Built again with no wait, so the intro can be seen. At 0.1 s and 0.6 s the game is
        // paused and the text not fully typed. By 1.6 s the intro is done, with the controls
        // enabled and the minimap shown.
        Level.Build(1);
        Level.Wait(0.1f);
        Assert.True(G.pauseStatus);
        Assert.NotEqual("Eat to survive!", TextOf("Intro"));
        Assert.False(Find("Pause").GetComponent<Button>().enabled);
        Assert.False(Find("Down").activeSelf);
        Level.Wait(0.5f);
        Assert.NotEqual("Eat to survive!", TextOf("Intro"));
        Level.Wait(1f);
        Assert.Equal("Eat to survive!", TextOf("Intro"));
        Assert.False(G.pauseStatus);
        Assert.True(Find("Down").activeSelf);
        Assert.True(Find("Joystick").GetComponent<Image>().enabled);
        Assert.True(Find("Help").GetComponent<Button>().enabled);
        Assert.Equal(1f, Find("MiniMapCircle").transform.localScale.x);
    }

    [Fact]
    public void SwimsDownAndUpToTheSurface()
    {
        // One second swimming down puts the shark near y 74, with Up enabled and no rain. Two
        // seconds up bring it to at least 83.65, where Up turns off and Jump and the rain come on.
        Call("Shark", "IsDownBtnDown");
        Level.Wait(1f);
        Call("Shark", "IsDownBtnUp");
        Assert.InRange(Y(shark), 73.9f, 74.1f);
        Assert.True(Find("Up").GetComponent<Button>().enabled);
        Assert.False(Find("Rain").activeSelf);
        Call("Shark", "IsUpBtnDown");
        Level.Wait(2f);
        Call("Shark", "IsUpBtnUp");
        Level.Wait(0.1f);
        Assert.True(Y(shark) >= 83.65f);
        Assert.False(Find("Up").GetComponent<Button>().enabled);
        Assert.True(Find("Jump").GetComponent<Button>().enabled);
        Assert.True(Find("Rain").activeSelf);
    }

    [Fact]
    public void JumpLandsWhereItLeft()
    {
        // The jump rises more than 3 units within 0.5 s, with the Jump button hidden. It lands on
        // its start height by 2.1 s, leaving only X and Z position and rotation frozen.
        float start = Y(shark);
        Call("Shark", "JumpBtnPress");
        Level.Wait(0.5f);
        Assert.True(Y(shark) > start + 3f);
        Assert.False(Find("Jump").activeSelf);
        Level.Wait(1.6f);
        Assert.Equal(start, Y(shark));
        Assert.True(Find("Jump").activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, shark.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void EatingPreyHealsScoresAndEveryTenthGrows()
    {
        // Health starts at 40 and LevelThreshold at 100. Each fish is gone 1.05 s after contact
        // and adds 1 health, so ten fish give 50, and the tenth scales the shark to 1.1.
        G.PlayerHealth = 40;
        G.LevelThreshold = 100;
        for (int i = 1; i <= 10; i++)
        {
            GameObject fish = Level.Spawn("Pre", "Fish" + i);
            Touch(fish);
            Level.Wait(1.05f);
            Assert.False(fish.activeSelf);
            if (i == 1)
                Assert.Equal(41, G.PlayerHealth);
        }
        Assert.Equal(50, G.PlayerHealth);
        Assert.Equal(10, G.NumOfEnemiesHit);
        Assert.NotEqual("", TextOf("Score"));
        Assert.Equal(1.1f, shark.transform.localScale.x, 3);
    }

    [Fact]
    public void BoostedPreyIsEatenAtOnce()
    {
        // After a boost pickup, a fish vanishes within the same contact, with no wait, and counts
        // as one hit.
        Touch(Level.Spawn("Boost", "Boost"));
        GameObject fish = Level.Spawn("Pre", "Fish");
        Touch(fish);
        Assert.False(fish.activeSelf);
        Assert.Equal(1, G.NumOfEnemiesHit);
    }

    [Fact]
    public void EatingPeopleCountsAKill()
    {
        // The man is destroyed, so his bool conversion is false, while the walker is only
        // deactivated. Eating them spawns body parts and counts two hits.
        GameObject man = Level.Spawn("People", "Man");
        GameObject walker = Level.Spawn("Public", "Walker");
        Touch(man);
        Touch(walker);
        Level.Wait(1.05f);
        Assert.False(man);
        Assert.False(walker.activeSelf);
        Assert.NotNull(GameObject.Find("BodyParts(Clone)"));
        Assert.Equal(2, G.NumOfEnemiesHit);
    }

    [Fact]
    public void BoostLastsTwentyFiveSecondsFromTheLastPickup()
    {
        // The boost swaps the skin, and 0.1 s of contact removes an enemy. A second pickup at 20 s
        // restarts the 25 s, so at 30 s the skin is still boosted. At 46 s, one second after the
        // boost runs out, the skin and the effect are back to normal.
        SkinnedMeshRenderer skin = Find("SharkModel").GetComponent<SkinnedMeshRenderer>();
        Touch(Level.Spawn("Boost", "Boost1"));
        Assert.Equal("BoostSkin", skin.material.name);
        GameObject enemy = Level.Spawn("Enemy", "Enemy");
        Stay(enemy, 0.1f);
        Assert.False(enemy.activeSelf);
        Level.Wait(20f);
        Touch(Level.Spawn("Boost", "Boost2"));
        Level.Wait(10f);
        Assert.Equal("BoostSkin", skin.material.name);
        Level.Wait(16f);
        Assert.Equal("SharkSkin", skin.material.name);
        Assert.False(Find("BoostFx").activeSelf);
    }

    [Fact]
    public void AttackedBoatGivesItsCrewOnceAndSinks()
    {
        // Contact alone turns the boat's collider into a trigger. Under attack, the boat gives
        // exactly one crew, clears isMenEnable, sinks below y 80 and is hidden 9.6 s later.
        GameObject boat = Level.Spawn("Boat", "Boat");
        Touch(boat);
        Stay(boat, 0.5f);
        Assert.True(boat.GetComponent<BoxCollider>().isTrigger);
        Call("Shark", "IsAttackTrue");
        Stay(boat, 0.5f);
        Assert.Single(Engine.Objects, o => o.name == "Crew(Clone)");
        Assert.False(boat.GetComponent<BoatGenMen>().isMenEnable);
        Assert.True(Y(boat) < 80f);
        Level.Wait(9.6f);
        Assert.False(boat.activeSelf);
    }

    [Fact]
    public void EnemyContactHurtsAndAttackKillsIt()
    {
        // Two and a half seconds of contact take health from 50 to 40. With attack on, 1.7 s more
        // makes the enemy a trigger and plays its death, and it is gone 3 s later.
        GameObject enemy = Level.Spawn("Enemy", "Enemy");
        Stay(enemy, 2.5f);
        Assert.Equal(40, G.PlayerHealth);
        Call("Shark", "IsAttackTrue");
        Stay(enemy, 1.7f);
        Assert.True(enemy.GetComponent<BoxCollider>().isTrigger);
        Assert.True(enemy.transform.GetChild(0).GetComponent<Animator>().GetBool("Death"));
        Level.Wait(3f);
        Assert.False(enemy.activeSelf);
    }

    [Fact]
    public void BigEnemyKillsTheSharkAndShowsTheGameOverPanel()
    {
        // 1.1 s of contact with a big enemy disables the shark's collider, shows the game over
        // panel and plays the shark's death.
        Stay(Level.Spawn("BigEnemy", "Big"), 1.1f);
        Assert.False(shark.GetComponent<BoxCollider>().enabled);
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.True(Find("SharkModel").GetComponent<Animator>().GetBool("Death"));
    }
}
