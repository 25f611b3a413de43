// The game's scenes, built by the host in the engine's place (there are no scene files): the
// objects of shared/scenes.md with their fields wired, and blank placeholder sounds and clips.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when Engine.Load runs its entry; the GameObject constructor adds every
/// object made here to Engine.objects, so the host's find and send commands reach it by name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // A name with no entry makes Engine.Load print an error. GunSelection builds an empty
        // scene, and the two level selections share one builder.
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["GunSelection"] = () => { };
        Engine.scenes["ModeSelection"] = ModeSelectionScene;
        Engine.scenes["ClassicLevelSelection"] = Engine.scenes["ChallengeLevelSelection"] = LevelSelectionScene;
        Engine.scenes["GamePlay"] = () => GamePlay(false);
        Engine.scenes["SurvivalMode"] = () => GamePlay(true);
    }

    /// <summary>
    /// SetParent keeps the object's local offset, so the offset is written after it. SetActive
    /// comes last because a new object is already active and only false changes anything.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.transform.localPosition = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    static GameObject MakeButton(string name, GameObject parent = null)
    {
        var button = Make(name, parent);
        button.AddComponent<Button>();
        return button;
    }

    /// <summary>
    /// Blank clips that hold only a name, which AudioSource.PlayOneShot prints as the sound played.
    /// </summary>
    static AudioClip Sound(string name) => new AudioClip { name = name };

    static AnimationClip Clip(string name) => new AnimationClip { name = name };

    /// <summary>
    /// Returns the object itself, so callers can wrap it around Make.
    /// </summary>
    static GameObject Sphere(GameObject o, float radius, bool trigger)
    {
        var c = o.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return o;
    }

    static void MainMenu()
    {
        // AddComponent on an active object sends OnEnable at once, before the fields below are
        // filled. Start, at the first frame after the build, is the first message that sees them
        // all wired.
        var menu = Make("MainMenu");
        var ui = menu.AddComponent<MainMenuUIManager>();
        menu.AddComponent<AudioSource>();
        ui.buttonSound = Sound("button");
        ui._exitDialogue = Make("ExitDialogue");
        ui.splash = Make("Splash", active: false);
        Make("Buttons").AddComponent<MainMenuUIController>();
        // The dialogue is made inactive, so GameSetting gets no OnEnable until the dialogue is
        // activated.
        var dialogue = ui.settingDialogue = Make("SettingDialogue", active: false);
        var setting = dialogue.AddComponent<GameSetting>();
        setting.settingDialogue = dialogue;
        setting.sensitivitySlider = Make("Sensitivity", dialogue).AddComponent<Slider>();
        setting.soundOnButton = MakeButton("SoundOn", dialogue);
        setting.soundOffButton = MakeButton("SoundOff", dialogue);
        setting.autoFireButton = MakeButton("AutoFire", dialogue);
        setting.manualFireButton = MakeButton("ManualFire", dialogue);
    }

    static void ModeSelectionScene()
    {
        var o = Make("ModeSelection");
        var mode = o.AddComponent<ModeSelection>();
        mode.audioSource = o.AddComponent<AudioSource>();
        mode.buttonClip = Sound("button");
        mode.bestScoreText = Make("BestScore").AddComponent<Text>();
        // The mode buttons are bare roots found by name; nothing here links them to ModeSelection.
        foreach (var name in new[] { "Classic", "Challenge", "Survival", "Back" }) MakeButton(name);
    }

    // each level button: 0 an overlay with the video badge, 1 and 2 plain, 3 the lock
    static void LevelSelectionScene()
    {
        var o = Make("LevelSelection");
        o.AddComponent<AudioSource>();
        var selection = o.AddComponent<LevelSelection>();
        selection.buttonSound = Sound("button");
        selection.loading = Make("Loading");
        Make("Spinner", selection.loading).AddComponent<CircleRotation>();
        // Range(1, 10) gives 1 to 10, so levels[0] is Level1. Children are attached in the order
        // of the Make calls, which fixes their GetChild indices.
        selection.levels = Enumerable.Range(1, 10).Select(i =>
        {
            var level = MakeButton("Level" + i);
            // Video is made under the overlay, so it is the overlay's child, not one of the
            // button's four.
            Make("Video" + i, Make("Overlay" + i, level));
            Make("Stars" + i, level);
            Make("Label" + i, level);
            Make("Lock" + i, level);
            return level;
        }).ToArray();
        // The hover objects are separate roots, not children of the buttons.
        selection.hover = Enumerable.Range(1, 10).Select(i => Make("Hover" + i)).ToArray();
    }

    // Level i lies around x = 100 (i - 1): its start at z 0, an attacking wolf at z 20, a deer that
    // does not attack at x -20 facing a rock, the enemies' spawn points at z 50. Lava and a health
    // bag lie beside level 1's start.
    static void GamePlay(bool survival)
    {
        // The root sits at y 1 and the camera 0.8 above it, at y 1.8. The camera's angles add the
        // body's, so MouseX turns both while MouseY turns only the camera.
        var player = Sphere(Make("FPS Player", y: 1f, tag: "Player"), 0.5f, false);
        player.AddComponent<FPSPlayer>();
        player.AddComponent<HealthPick>();
        player.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
        player.AddComponent<Rigidbody>();
        var eye = Make("Main Camera", player, y: 0.8f, tag: "MainCamera");
        eye.AddComponent<Camera>();
        eye.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;

        var sounds = Make("SoundManager");
        sounds.AddComponent<AudioSource>();
        var soundManager = sounds.AddComponent<SoundManager>();
        // Every public AudioClip field gets a blank clip named after the field, so a played sound
        // prints that field's name.
        foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(soundManager, Sound(f.Name));

        var ui = Make("UIManagers").AddComponent<_GameUIManager>();
        ui.levelCompletePanel = Make("LevelComplete", active: false);
        ui.levelFailedPanel = Make("LevelFailed", active: false);
        ui.alertPanel = Make("Alert", active: false);

        var controllerObject = Make("GameController");
        var controller = controllerObject.AddComponent<GameController>();
        controller.fps = player;
        // Index 2 holds Start3 at x 200.
        controller.playerPosiotns = Enumerable.Range(0, 10).Select(i => Make("Start" + (i + 1), x: i * 100f, y: 1f)).ToArray();
        controller.levelAnimies = Enumerable.Range(0, 10).Select(i =>
        {
            // The groups start inactive, so their animals get no OnEnable and no frames until a
            // group is activated. Activation then broadcasts OnEnable down to them.
            var group = Make("Animals" + (i + 1), x: i * 100f, y: 1f, active: false);
            Animal("Wolf", group, 0f, 20f, true);
            Animal("Deer", group, -20f, 0f, false);
            // Offsets are local to the group at y 1: the rock at local (-20, 1, 6) sits 6 in front
            // of the deer.
            Sphere(Make("Rock", group, -20f, 1f, 6f, "NoHitMark"), 1f, false);
            return group;
        }).ToArray();
        if (!survival)
        {
            var spawning = controllerObject.AddComponent<EnemySpawning>();
            // The fox is an inactive root; Instantiate copies and activates it, and each copy
            // takes the prefab's component field values, targetKilling included.
            spawning.enemyPrefab = Animal("Fox", null, 0f, 0f, true, false);
            spawning.enemyPrefab.GetComponent<AnimalDamage>().targetKilling = true;
            spawning.LevelBaseEnemies = Enumerable.Range(0, 10).Select(i =>
            {
                var enemyBase = Make("EnemyBase" + (i + 1), x: i * 100f, y: 1f, z: 50f);
                // Twenty points share the name SpawnPoint, at local x from -40 (k 0) to 36 (k 19)
                // in steps of 4.
                for (int k = 0; k < 20; k++) Make("SpawnPoint", enemyBase, k * 4f - 40f);
                return enemyBase;
            }).ToArray();
        }
        var time = controllerObject.AddComponent<TimeManager>();
        time.timerText = Make("Timer", Make("TimerPanel")).AddComponent<Text>();
        time.timeTextObjectiveDialogue = Make("Objective").AddComponent<Text>();

        // Survival mode returns early: no lava, no starting health bag, no frame-rate text and no
        // hit arrow. Its own health bag starts inactive.
        if (survival)
        {
            var spawner = Make("Spawner").AddComponent<EnemySpawningSurvivalMode>();
            spawner.enemiesRobots = new[] { "Robot", "Drone" }.Select(name =>
            {
                var robot = Make(name, active: false);
                robot.AddComponent<AI>();
                return robot;
            }).ToArray();
            spawner.healthBag = HealthBag(false);
            // SpawnPoint1 to SpawnPoint3 are made under the spawner at local x -10, 0 and 10, z
            // 30.
            for (int i = 0; i < 3; i++) Make("SpawnPoint" + (i + 1), spawner.gameObject, i * 10f - 10f, 1f, 30f);
            return;
        }
        Sphere(Make("Lava", x: 30f, y: 1f, tag: "lava"), 3f, true).AddComponent<GameOver>();
        // HealthBag takes no coordinates, so the position is set here; with no parent, this writes
        // the local offset directly.
        HealthBag(true).transform.position = new Vector3(0f, 1f, -10f);
        var fps = Make("FPS");
        fps.AddComponent<FPSDisplay>().fpsText = fps.AddComponent<Text>();
        var hit = Make("HitDirection").AddComponent<hitDirection>();
        hit.direction = Make("Arrow", hit.gameObject).AddComponent<Image>();
        // The engine skips disabled behaviours in its per-frame messages.
        hit.direction.enabled = false;
    }

    static GameObject HealthBag(bool active)
    {
        // A trigger sphere tagged Usable; the pickup adds its health to the user's FPSPlayer and
        // destroys the bag.
        var bag = Sphere(Make("HealthBag", tag: "Usable", active: active), 1f, true);
        bag.AddComponent<HealthPickup>();
        return bag;
    }

    // an animal named as SoundManager matches it, with a wide trigger and a narrow attacking one
    static GameObject Animal(string name, GameObject parent, float x, float z, bool attacker, bool active = true)
    {
        // The body is a solid sphere at its parent's height. Sight (radius 10) and Reach (radius
        // 1.5) are trigger children that follow it, because a child's position adds its parent's.
        var animal = Sphere(Make(name, parent, x, 0f, z, active: active), 0.5f, false);
        animal.AddComponent<Animation>();
        animal.AddComponent<NavMeshAgent>();
        var ai = animal.AddComponent<AnimalAiCollider>();
        // Clip names join the animal's name and the action, as "Wolf idle".
        ai.idleAnim = Clip(name + " idle");
        ai.runAnim = Clip(name + " run");
        ai.attack1Anim = Clip(name + " attack1");
        ai.attack2Anim = Clip(name + " attack2");
        ai.AttackAbleAnimal = attacker;
        ai.damagePower = 10f;
        var damage = animal.AddComponent<AnimalDamage>();
        damage.animalLife = 100f;
        damage.dieAnim = Clip(name + " die");
        damage.animalKillReward = 10;
        Sphere(Make("Sight", animal), 10f, true).AddComponent<PlayerDetection>();
        Sphere(Make("Reach", animal, tag: "AttackingCollider"), 1.5f, true).AddComponent<PlayerDetection>();
        return animal;
    }
}
