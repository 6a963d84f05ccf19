// The scene that Unity would load, composed in code, and the host's part: it loads the scene with the
// engine's stand-in, sets the input, runs the frames and tells what a player would see.
// Art and sound are blank placeholders, named.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the whole scene in its constructor and then advances it one Play step at a time; the
/// public fields let callers such as tests reach the objects it reports on.
/// </summary>
public class Game
{
    public readonly GameObject player, crosshair, icon, ranged;
    public readonly BulletsController controller;
    /// <summary>
    /// Seconds asked for by every Play so far, summed from each step's first word rather than from
    /// the frames run; it is the t= value reported.
    /// </summary>
    float clock;

    public Game()
    {
        GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();

        GameObject gameManager = Make("GameManager");
        GameManager manager = gameManager.AddComponent<GameManager>();
        manager.coreFull = new Sprite { name = "full" };
        manager.coreHalf = new Sprite { name = "half" };
        manager.coreEmpty = new Sprite { name = "empty" };
        // Three renderers on the GameManager object serve as the hearts, all starting on the full
        // sprite; their sprite names are what Play reports as hearts=.
        manager.heart = new[] { gameManager.AddComponent<SpriteRenderer>(), gameManager.AddComponent<SpriteRenderer>(), gameManager.AddComponent<SpriteRenderer>() };
        foreach (SpriteRenderer heart in manager.heart)
            heart.sprite = manager.coreFull;
        manager.pointsUI = gameManager.AddComponent<Text>();
        manager.pointsUI.text = "0";
        GameObject audioManager = Make("AudioManager");
        AudioManager sound = audioManager.AddComponent<AudioManager>();
        sound.efxSource = audioManager.AddComponent<AudioSource>();
        sound.musicSource = audioManager.AddComponent<AudioSource>();
        GameObject loader = Make("Loader");
        loader.AddComponent<Loader>().gameManager = gameManager;
        loader.GetComponent<Loader>().soundManager = audioManager;

        // The player and its bullets on layer 8, the ranged enemy and its bullets on layer 9: a shot doesn't hit its shooter.
        player = Make("Player", 0, 0, "Player", 8);
        player.AddComponent<Collider2D>();
        // The same Animator goes to BallMovement, and Play reads its Up, Down, Left and Right
        // bools for walk=.
        player.AddComponent<BallMovement>().animat = player.AddComponent<Animator>();
        Shoot shoot = player.AddComponent<Shoot>();
        shoot.bullet = Shot<Bullet>(0);
        shoot.bullet2 = Shot<Bullet2>(1);
        shoot.bullet3 = Shot<Bullet3>(2);
        shoot.bullet4 = Shot<Bullet4>(3);
        shoot.bullet5 = Shot<Bullet5>(4);
        shoot.bullet6 = Shot<Bullet6>(5);
        GameObject slide = Make("Slide");
        // Slide is loaded and the Bullet5 template is not; since this AudioSource belongs to
        // another GameObject, Instantiate's mapping leaves it as it is, so every Bullet5 copy
        // plays the one Slide source.
        shoot.bullet5.GetComponent<Bullet5>().slideBack = slide.AddComponent<AudioSource>();
        slide.GetComponent<AudioSource>().clip = new AudioClip { name = "slide" };

        icon = Make("BulletIcon");
        icon.AddComponent<SpriteRenderer>();
        shoot.ehtiro = icon.AddComponent<AudioSource>();
        shoot.controle = controller = icon.AddComponent<BulletsController>();
        // Six entries each, matching the six Shot types 0 to 5; the index in each name lets Play's
        // output and the tests tell which entry is in use.
        controller.bullets = Enumerable.Range(0, 6).Select(i => new Sprite { name = "bullet" + i }).ToArray();
        controller.sons = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "shot" + i }).ToArray();
        controller.crosshairs = Enumerable.Range(0, 6).Select(i => new Sprite { name = "crosshair" + i }).ToArray();
        icon.GetComponent<SpriteRenderer>().sprite = controller.bullets[0];
        crosshair = Make("Crosshair");
        controller.musse = crosshair.AddComponent<SpriteRenderer>();
        crosshair.AddComponent<MouseFollower>();

        GameObject drop = Make("Drop");
        drop.AddComponent<Collider2D>().isTrigger = true;
        drop.AddComponent<DropController>();
        GameObject melee = Make("EnemyMelee", 0, 0, "Enemy");
        melee.AddComponent<PolygonCollider2D>();
        melee.AddComponent<AIMelee>().animat = melee.AddComponent<Animator>();
        melee.GetComponent<AIMelee>().drop = drop;
        GameObject spawner = Make("SpawnerMelee");
        spawner.AddComponent<SpwanEnemyMelee>().player = player;
        spawner.GetComponent<SpwanEnemyMelee>().enemy = melee;

        GameObject enemyBullet = Make("EnemyBullet", 0, 0, "Untagged", 9);
        enemyBullet.AddComponent<Collider2D>().isTrigger = true;
        enemyBullet.AddComponent<EnemyBullet>();
        ranged = Make("EnemyRanged", 0, -6, "Untagged", 9);
        ranged.AddComponent<Collider2D>();
        ranged.AddComponent<AIRanged>().player = player;
        ranged.GetComponent<AIRanged>().bullet = enemyBullet;
        // Only same-layer pairs are ignored, so player shots (8) still reach the ranged enemy (9)
        // and enemy shots reach the player, while layer 0 objects such as the melee enemy and the
        // drop touch every layer.
        Physics2D.IgnoreLayerCollision(8, 8);
        Physics2D.IgnoreLayerCollision(9, 9);

        // Objects left out of Load, such as the GameManager, AudioManager, bullet, melee, drop and
        // enemy-bullet templates, never run themselves; only their Instantiate copies come into
        // play.
        Engine.Load(camera, loader, player, slide, icon, crosshair, spawner, ranged);
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0)
    {
        GameObject g = new GameObject(name) { tag = tag, layer = layer };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The Bullet tag is what Play counts for shots=, layer 8 keeps a shot off the player, and the
    /// trigger collider makes contacts arrive as OnTriggerEnter2D.
    /// </summary>
    static GameObject Shot<T>(int type) where T : Component, new()
    {
        GameObject bullet = Make("Bullet" + type, 0, 0, "Bullet", 8);
        bullet.AddComponent<Collider2D>().isTrigger = true;
        bullet.AddComponent<T>();
        return bullet;
    }

    // One step: SECONDS, then any of W A S D (held), mouse X Y, click, scroll N; 50 frames a second.
    public string Play(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; words[0] is the step length.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Held keys last one step only, while the mouse position carries over until set again; a
        // click or scroll set below reaches the first frame only, because Engine.Step clears both
        // after each frame.
        Input.keys.Clear();
        for (int i = 1; i < words.Length; i++)
        {
            // mouse and scroll take the following words through ++i, so a missing value throws
            // IndexOutOfRangeException; any other word must name a KeyCode, or Enum.Parse throws.
            if (words[i] == "mouse")
                Input.mousePosition = new Vector3(Number(words[++i]), Number(words[++i]), 0);
            else if (words[i] == "click")
                Input.mouseButtonsDown[0] = true;
            else if (words[i] == "scroll")
                Input.mouseScrollDelta = new Vector2(0, Number(words[++i]));
            else
                Input.keys.Add(Enum.Parse<KeyCode>(words[i]));
        }
        // Sources are silenced first, so sounds= lists only what starts during this step.
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            source.Stop();
        // Frames are the seconds times 50, rounded: 0.52 runs 26 frames of 0.02 s, while 0.005
        // gives 0.25, which rounds to no frame at all.
        for (int frame = (int)Math.Round(Number(words[0]) * 50); frame > 0; frame--)
            Engine.Step(0.02f);
        clock += Number(words[0]);

        Animator walk = player.GetComponent<Animator>();
        GameManager manager = GameManager.instance;
        // ranged uses Object's ==, so a destroyed enemy reads dead; shots counts in-play objects
        // tagged Bullet, which leaves out the templates.
        return string.Format(CultureInfo.InvariantCulture,
            "t={0:0.00} player={1} walk={2} crosshair={3} bullet={4} icon={5} hearts={6} points={7} melee={8} drops={9} shots={10} enemy shots={11} ranged={12} sounds={13}",
            clock, Where(player), new[] { "Up", "Down", "Left", "Right" }.FirstOrDefault(walk.GetBool) ?? "-", Where(crosshair),
            controller.bulletType, icon.GetComponent<SpriteRenderer>().color.a > 0 ? "shown" : "hidden",
            string.Join(",", manager.heart.Select(h => h.sprite.name)), manager.pointsUI.text,
            Object.FindObjectsOfType<AIMelee>().Length, Object.FindObjectsOfType<DropController>().Length,
            Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.tag == "Bullet"), Object.FindObjectsOfType<EnemyBullet>().Length,
            ranged == null ? "dead" : Where(ranged),
            string.Join(",", Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).DefaultIfEmpty("-")));
    }

    /// <summary>
    /// InvariantCulture keeps the dot as the decimal separator whatever the machine's locale; a
    /// word that isn't a number throws FormatException.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Where(GameObject g) => string.Format(CultureInfo.InvariantCulture, "({0:0.00},{1:0.00})", g.transform.position.x, g.transform.position.y);
}
