/*
 * Drives the scene that Game builds through Game.Play steps, as a player's input would, and checks
 * both the line each step reports and the objects it leaves in play. The engine's lists, the input
 * and Time are static and shared, so tests run one at a time and each test builds a new Game,
 * whose Load drops every object not kept from the one before. The helpers chain: Start picks a
 * bullet type in a first scene, KillRanged then clears the ranged enemy, and FirstMeleeFalls goes
 * on to down the first melee enemy, so later tests begin from those states.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, each through the scene that example/ builds, played as a player would.
public class JobTests
{
    /// <summary>
    /// Searches only objects in play, so templates that were never loaded are not counted.
    /// </summary>
    static T[] All<T>() => Object.FindObjectsOfType<T>();
    static string Hearts() => string.Join(",", GameManager.instance.heart.Select(h => h.sprite.name));
    /// <summary>
    /// full counts 2, half 1 and empty 0, so three full hearts give 6 and one half-heart hit leaves
    /// 5.
    /// </summary>
    static int Halves() => GameManager.instance.heart.Sum(h => h.sprite.name == "full" ? 2 : h.sprite.name == "half" ? 1 : 0);

    /// <summary>
    /// Returns the report of the last step, or null when done already holds before the first step;
    /// after 1000 steps it gives up, and the caller's asserts then decide.
    /// </summary>
    static string Until(Game game, string step, Func<bool> done)
    {
        string seen = null;
        for (int i = 0; i < 1000 && !done(); i++)
            seen = game.Play(step);
        return seen;
    }

    // The bullet type outlives a scene, as in Unity: it is chosen in a scene before the one returned.
    static Game Start(int bulletType)
    {
        Game game = new Game();
        // Each step scrolls on its first frame only, and the chosen type is kept into the Game
        // returned next.
        Until(game, "0.4 scroll 1", () => game.controller.bulletType == bulletType);
        return new Game();
    }

    // Walks at the ranged enemy, takes its first shot and then kills it with a basic bullet.
    static Game KillRanged()
    {
        Game game = Start(0);
        // 26 frames walking down with the mouse below, toward the ranged enemy placed at (0,-6).
        game.Play("0.52 S mouse 0 -7");
        // The click lands on the first of 24 frames; together the two steps take one second.
        game.Play("0.48 S click");
        return game;
    }

    // Then takes Bullet5 and shoots up at the first melee enemy, which falls on that hit.
    static AIMelee FirstMeleeFalls(Game game)
    {
        game.Play("0.4 scroll -1");
        // From type 0, two steps down wrap 0 to 5 to 4, and type 4 is Bullet5 (Shot<Bullet5>(4)).
        game.Play("0.4 scroll -1 mouse 0 7");
        Until(game, "0.02", () => All<AIMelee>().Length > 0);
        AIMelee enemy = All<AIMelee>()[0];
        game.Play("0.02 click");
        // Runs frame by frame so that the report of the hit frame itself is kept.
        string hit = Until(game, "0.02", () => enemy.vida < 75);
        // By the hit frame the shot has already left play, and the slide sound is playing.
        Assert.Contains("shots=0", hit);
        Assert.Contains("slide", hit);
        // One hit of 200 from a life of 75 leaves -125.
        Assert.Equal(75 - 200, enemy.vida);
        game.Play("0.02");
        Assert.True(enemy.animat.GetBool("Death"));
        return enemy;
    }

    [Fact]
    public void StartBringsInOneGameManagerAndOneAudioManager()
    {
        // Cursor.visible is static, so it is reset first; the final assert then shows that this
        // run turned it off.
        Cursor.visible = true;
        new Game();
        AudioManager sound = AudioManager.instance;
        // The first Game's AudioManager must remain the only one after a second Game and two extra
        // copies.
        Game game = new Game();
        Loader loader = All<Loader>()[0];
        Object.Instantiate(loader.gameManager);
        Object.Instantiate(loader.soundManager);
        game.Play("0.1");
        Assert.Single(All<GameManager>());
        Assert.Same(sound, Assert.Single(All<AudioManager>()));
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void WalkMovesFiveUnitsASecondFacingTheMouse()
    {
        Game game = new Game();
        // 50 frames of D take x from 0 to 5; then 10 frames of W take y from 0 to 1, with the
        // mouse below giving Down.
        Assert.Contains("player=(5.00,0.00) walk=Right", game.Play("1 D mouse 5 0"));
        Assert.Contains("player=(5.00,1.00) walk=Down", game.Play("0.2 W mouse 5 -5"));
    }

    [Fact]
    public void CrosshairFollowsTheMouse()
    {
        Game game = new Game();
        game.Play("0.1 mouse 3 4");
        // The screen point is added to the camera's position (0,0,-10), so x and y come through
        // unchanged and the cast drops z.
        Assert.Equal(new Vector2(3, 4), (Vector2)game.crosshair.transform.position);
    }

    [Fact]
    public void WheelStepsTheBulletTypeWithWrapAround()
    {
        Game game = Start(5);
        Assert.Contains("bullet=5 icon=shown", game.Play("0.2 scroll 1"));
        Assert.Contains("bullet=0 icon=shown", game.Play("0.2"));
        Assert.Equal("bullet0", game.icon.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("crosshair0", game.crosshair.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("shot0", game.icon.GetComponent<AudioSource>().clip.name);
        Assert.Contains("bullet=5 icon=shown", game.Play("0.4 scroll -1"));
        Assert.Contains("icon=hidden", game.Play("5 D"));
    }

    [Fact]
    public void ClickShootsTheChosenBulletTowardTheMouseOncePerHalfSecond()
    {
        Game game = Start(1);
        // Type 1 is Bullet2, and a mouse straight above the player gives direction (0,1).
        string seen = game.Play("0.1 mouse 0 5 click");
        Assert.Contains("icon=hidden", seen);
        Assert.Contains("shots=1 ", seen);
        Assert.Contains("sounds=shot1", seen);
        Bullet2 shot = Assert.Single(All<Bullet2>());
        Assert.Equal(new Vector2(0, 1), shot.direction);
        Assert.True(shot.transform.position.y > 0);
        // These clicks come 0.1 s and 0.2 s after the first and are refused; the one 0.6 s after
        // it shoots, and the first shot is still flying, hence shots=2.
        Assert.EndsWith("sounds=-", game.Play("0.1 click"));
        Assert.Contains("shots=1 ", game.Play("0.1 click"));
        game.Play("0.3");
        Assert.Contains("shots=2 ", game.Play("0.1 click"));
    }

    [Fact]
    public void BulletHitsMeleeEnemyUntilItFallsAndLeavesADrop()
    {
        Game game = KillRanged();
        AIMelee enemy = FirstMeleeFalls(game);
        Vector3 fell = enemy.transform.position;
        Assert.False(enemy.GetComponent<PolygonCollider2D>().enabled);
        // The drop appears between 4.9 and 5.1 s after the fall.
        Assert.Contains("drops=0", game.Play("4.9"));
        Assert.Contains("drops=1", game.Play("0.2"));
        Assert.Equal(fell, All<DropController>()[0].transform.position);
    }

    [Fact]
    public void PlayerTouchingADropGetsAPoint()
    {
        Game game = KillRanged();
        AIMelee first = FirstMeleeFalls(game);
        Until(game, "0.52 click", () => All<AIMelee>().Count(m => m.animat.GetBool("Death")) == 2);
        // Walks up to the first enemy's height and then waits until it has left play (== null).
        Until(game, "0.02 W", () => game.player.transform.position.y >= first.transform.position.y);
        Until(game, "0.1", () => first == null);
        Assert.Contains("points=1", game.Play("0.1"));
        Assert.Equal("1", GameManager.instance.pointsUI.text);
    }

    [Fact]
    public void MeleeEnemyWalksAtThePlayerAndAttacks()
    {
        Game game = KillRanged();
        Until(game, "0.02", () => All<AIMelee>().Length > 0);
        AIMelee enemy = All<AIMelee>()[0];
        game.Play("0.5 A");
        Assert.Equal(-1, enemy.transform.localScale.x);
        int halves = Halves();
        Until(game, "0.02", () => enemy.animat.GetBool("Attack"));
        Assert.Equal(halves - 1, Halves());
        game.Play("0.2");
        Assert.True(((Vector2)(game.player.transform.position - enemy.transform.position)).magnitude > 1.5f);
    }

    [Fact]
    public void SpawnerSendsAMeleeEnemyEveryThreeSeconds()
    {
        Game game = KillRanged();
        // KillRanged ends at t=1, so the enemy counts are checked at 2.9, 3.1, 5.9 and 6.1: the
        // enemies arrive between 2.9 and 3.1 and between 5.9 and 6.1.
        Assert.Contains("melee=0", game.Play("1.9"));
        Assert.Contains("melee=1", game.Play("0.2"));
        AIMelee enemy = All<AIMelee>()[0];
        Assert.Same(game.player, enemy.player);
        Assert.Equal(0, enemy.transform.position.x);
        Assert.InRange(enemy.transform.position.y, 6.5f, 7);
        Assert.Contains("melee=1", game.Play("2.8"));
        Assert.Contains("melee=2", game.Play("0.2"));
    }

    [Fact]
    public void RangedEnemyShootsBacksAwayAndDiesOfABasicBullet()
    {
        Game game = KillRanged();
        // One half heart is lost to the ranged enemy's shot.
        Assert.Equal(5, Halves());
        Assert.True(game.ranged.transform.position.y < -7);
        // Object's == makes the destroyed enemy equal to null, though the field still holds it.
        Assert.True(game.ranged == null);
    }

    [Fact]
    public void HeartsFollowEveryHitUntilTheGameIsOver()
    {
        Game game = new Game();
        try
        {
            List<string> seen = new List<string> { Hearts() };
            Until(game, "0.02", () =>
            {
                if (Hearts() != seen.Last())
                    seen.Add(Hearts());
                return Halves() == 0;
            });
            // Seven states, one half heart at a time, emptying from the rightmost heart.
            Assert.Equal(new[] { "full,full,full", "full,full,half", "full,full,empty", "full,half,empty", "full,empty,empty", "half,empty,empty", "empty,empty,empty" }, seen);
            AIMelee enemy = All<AIMelee>()[0];
            Vector3 at = enemy.transform.position;
            string still = game.Play("3 W");
            Assert.Equal(at, enemy.transform.position);
            // Splitting at the first space drops t=, so the rest of the two reports must match.
            Assert.Equal(still.Split(' ', 2)[1], game.Play("3 W").Split(' ', 2)[1]);
        }
        finally
        {
            // timeScale is static and Step multiplies it into deltaTime, so it is restored for the
            // tests that follow.
            Time.timeScale = 1;
        }
    }

    [Fact]
    public void PlaySinglePlaysTheClipOnTheEffectsSource()
    {
        new Game();
        AudioClip clip = new AudioClip();
        AudioManager.instance.PlaySingle(clip);
        Assert.Same(clip, AudioManager.instance.efxSource.clip);
        Assert.True(AudioManager.instance.efxSource.isPlaying);
    }
}
