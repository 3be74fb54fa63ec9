using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// The third sprite is outside the two that randomizing may pick, so the mine test can tell its
    /// onSprite apart.
    /// </summary>
    readonly Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };

    public ScriptTests()
    {
        Engine.Reset();
    }

    static GameObject Make(float x = 0, float y = 0, string tag = "Untagged", string name = "")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static T Add<T>(float x = 0, float y = 0, string tag = "Untagged") where T : Component, new() => Make(x, y, tag).AddComponent<T>();

    T AddWithSprites<T>() where T : Component, new()
    {
        RandomizeSpriteOnCommand randomizer = Add<SpriteRenderer>().gameObject.AddComponent<RandomizeSpriteOnCommand>();
        (randomizer.mSprites, randomizer.mustEqSize) = (sprites, 2);
        // When T is RandomizeSpriteOnCommand itself, the existing component is returned instead of
        // a second one being added.
        return randomizer.GetComponent<T>() ?? randomizer.gameObject.AddComponent<T>();
    }

    static void Near(Vector3 expected, Component component, float within = 1e-3f) => Assert.InRange(Vector3.Distance(expected, component.transform.position), 0, within);

    /// <summary>
    /// eulerAngles gives z from 0 to 360, so a turn of -90 reads back as 270.
    /// </summary>
    static float AngleZ(Component component) => component.transform.rotation.eulerAngles.z;

    [Fact]
    public void BulletFliesAlongTheTurretHeading()
    {
        Make(0, 0, "Turret").transform.rotation = Quaternion.Euler(0, 0, 30);
        BulletMovement bullet = AddWithSprites<BulletMovement>();
        bullet.Speed = 5;
        Engine.Run(1);
        Assert.NotNull(bullet.GetComponent<SpriteRenderer>().sprite);
        // A 30° turn takes (0, 5, 0) to about (-2.50, 4.33, 0), which is one second at Speed 5
        // along the turret's heading.
        Near(Quaternion.Euler(0, 0, 30) * new Vector3(0, 5, 0), bullet);
    }

    [Fact]
    public void EnemyBulletFliesAlongTheUpItSpawnedWith()
    {
        EnemyBullet bullet = AddWithSprites<EnemyBullet>();
        bullet.transform.rotation = Quaternion.Euler(0, 0, 90);
        bullet.Speed = 2;
        Engine.Run(1);
        Assert.NotNull(bullet.GetComponent<SpriteRenderer>().sprite);
        // A 90° turn makes up (-1, 0, 0), so one second at 2 units a second ends at (-2, 0, 0).
        Near(new Vector3(-2, 0, 0), bullet);
    }

    [Fact]
    public void InstantiatorPutsOneCopyWithinTheScatter()
    {
        Instantiator spawner = Add<Instantiator>();
        spawner.transform.position = new Vector3(2, 3, 5);
        (spawner.obj, spawner.scatterx1, spawner.scatterx2, spawner.scattery1, spawner.scattery2) = (Engine.Prefab(Make(name: "Shot")), -1, 1, 0.5f, 1.5f);
        spawner.Inst();
        Transform copy = Engine.Objects.Single(o => o.name == "Shot(Clone)").transform;
        // The copy sits at the spawner plus the scatter: x is 2 + (-1..1) and y is 3 + (0.5..1.5).
        // Its z is 0 and it has no rotation, even though the spawner is at z 5.
        Assert.InRange(copy.position.x, 1, 3);
        Assert.InRange(copy.position.y, 3.5f, 4.5f);
        Assert.Equal((0f, Quaternion.identity), (copy.position.z, copy.rotation));
    }

    [Fact]
    public void MixUpColorsRecoloursEveryTwentiethOfASecondFromAFifth()
    {
        SpriteRenderer renderer = Add<SpriteRenderer>();
        renderer.gameObject.AddComponent<MixUpColors>();
        // Nine frames (0.18 s) end before the 0.2 s start, and eleven frames (0.22 s) end after
        // it. The eleventh frame is the first whose clock, 0.20, reaches that due time.
        Engine.Run(0.18f);
        Assert.Equal(1, renderer.color.g);
        Engine.Run(0.04f);
        Assert.Equal((1f, 1f), (renderer.color.r, renderer.color.b));
        Assert.InRange(renderer.color.g, 215 / 255f, 254 / 255f);
        Assert.InRange(renderer.color.a, 200 / 255f, 254 / 255f);
        renderer.color = default;
        Engine.Run(0.06f);
        Assert.Equal(1, renderer.color.r);
    }

    [Fact]
    public void CaterpillarClosesOnXUntilCloseEnoughThenAttacks()
    {
        Make(0, 0, "Player");
        MoveTowardsUntilCloseEnough enemy = Add<MoveTowardsUntilCloseEnough>(10, 2);
        enemy.closeEnough = 3;
        Animator animator = Make(name: "Caterpillar").AddComponent<Animator>();
        animator.transform.SetParent(enemy.transform);
        MoveTowardsUntilCloseEnough drawn = Add<MoveTowardsUntilCloseEnough>(100);
        drawn.closeFrom3to7 = true;
        Engine.Run(1);
        Assert.InRange(enemy.speed, 0.3f, 1);
        Near(new Vector3(10 - enemy.speed, 2, 0), enemy);
        Assert.InRange(drawn.closeEnough, 4.5f, 8);
        Engine.Run(30);
        // The caterpillar stops within closeEnough 3 of the player at the origin. With y fixed at
        // 2, that is x = √5 ≈ 2.24, where √(x² + 4) = 3.
        Assert.InRange(enemy.transform.position.magnitude, 2.98f, 3);
        Assert.Contains("Attack", animator.triggers);
    }

    [Theory]
    [InlineData("Mine", "openRed")]
    [InlineData("Untagged", "openBlue")]
    public void MineFliesToTheMouseOpensStopsAndDies(string tag, string trigger)
    {
        Make(2, 1, "FakeMouse");
        Movement mine = Add<Movement>(-3, 2, tag);
        mine.onSprite = sprites[2];
        SpriteRenderer renderer = mine.gameObject.AddComponent<SpriteRenderer>();
        Animator pivot = Make(name: "Mines Pivot").AddComponent<Animator>();
        pivot.transform.SetParent(mine.transform);
        mine.gameObject.AddComponent<Instantiator>().obj = Engine.Prefab(Make(name: "Explosion"));
        // Ten seconds take the mine from (-3, 2) to the FakeMouse marker at (2, 1). The tag
        // decides which open trigger the pivot gets.
        Engine.Run(10);
        Near(new Vector3(2, 1, 0), mine, 0.02f);
        Assert.Equal((sprites[2], -100, trigger), (renderer.sprite, renderer.sortingOrder, pivot.triggers.Single()));
        mine.setOn();
        Vector3 stop = mine.transform.position;
        Engine.Run(1);
        // Destroy takes effect at the end of a frame. One frame after die the mine is gone, and
        // its explosion copy stands where setOn stopped it.
        mine.die();
        Engine.Run(0.02f);
        Assert.DoesNotContain(mine.gameObject, Engine.Objects);
        Assert.Equal(stop, Engine.Objects.Single(o => o.name == "Explosion(Clone)").transform.position);
    }

    [Fact]
    public void Movement2ClosesOnAMovingTarget()
    {
        Movement2 chaser = Add<Movement2>();
        (chaser.target, chaser.speed) = (Make(6), 1);
        Engine.Run(1);
        chaser.target.transform.position = new Vector3(0, 6, 0);
        Engine.Run(2);
        // After one second the chaser is about 1 unit along x, so (0, 6) is about 6.1 away. Two
        // more seconds at speed 1 bring that near 4.1, under 4.5.
        Near(chaser.target.transform.position, chaser, 4.5f);
    }

    [Fact]
    public void Movement3StandsStillUntilTransformedThenClosesOnThePlayer()
    {
        Make(0, -4, "Player");
        Movement3 swooper = Add<Movement3>(5);
        swooper.speed = 1;
        Engine.Run(1);
        Near(new Vector3(5, 0, 0), swooper);
        swooper.TransformNormal();
        Engine.Run(2);
        // From (5, 0), the target (0, -4) is √41 ≈ 6.40 away. Two seconds at speed 1 leave about
        // 4.40, under 4.9.
        Near(new Vector3(0, -4, 0), swooper, 4.9f);
    }

    [Fact]
    public void BirdMovesEachFixedStepAndSwingsOnASine()
    {
        MovingBird bird = Add<MovingBird>(1, 5);
        (bird.horizontalSpeed, bird.verticalSpeed, bird.amplitude) = (0.1f, 2, 3);
        Engine.Run(1);
        // Fifty fixed steps of 0.1 move x from 1 to 6. y is expected to be the sine alone, not
        // offset by the start y of 5. It uses the clock at the last step, 49/50 = 0.98 s, times
        // verticalSpeed 2, scaled by amplitude 3.
        Near(new Vector3(6, Mathf.Sin(0.98f * 2) * 3, 0), bird);
    }

    [Fact]
    public void RandomRotationOnStartTurnsAWholeDegree()
    {
        RandomRotationOnStart rotation = Add<RandomRotationOnStart>();
        Engine.Run(0.02f);
        Assert.Equal(Math.Round(AngleZ(rotation)), AngleZ(rotation), 2);
        Assert.InRange(AngleZ(rotation), 0, 358.01f);
    }

    [Fact]
    public void RandomizeSizeScalesAndMultipliesHp()
    {
        RandomizeSize sizer = Add<RandomizeSize>();
        (sizer.min, sizer.max) = (0.5f, 2);
        EnemyScript enemy = sizer.gameObject.AddComponent<EnemyScript>();
        enemy.hp = 10;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(sizer.size, sizer.size, 1), sizer.transform.localScale);
        // A starting hp of 10 is expected to become 30 × size, e.g. 45 for size 1.5, and that
        // value is printed once, followed by :HP.
        Assert.Equal(30 * sizer.size, enemy.hp, 3);
        Assert.Equal(enemy.hp + ":HP" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void RandomizeSpritePicksAmongTheFirstMustEqSize()
    {
        RandomizeSpriteOnCommand randomizer = AddWithSprites<RandomizeSpriteOnCommand>();
        for (int i = 0; i < 20; i++)
        {
            randomizer.randomize();
            Assert.Contains(randomizer.GetComponent<SpriteRenderer>().sprite, sprites.Take(2));
        }
    }

    [Fact]
    public void RotateSlowlyTurnsSpeedDegreesASecond()
    {
        RotateSlowly rotator = Add<RotateSlowly>();
        rotator.speed = -90;
        Engine.Run(1);
        Assert.Equal(270, AngleZ(rotator), 2);
    }

    [Fact]
    public void RotateToObjectPointsUpAtTheTargetByReferenceOrTag()
    {
        RotateToObject byReference = Add<RotateToObject>();
        byReference.target = Make(3, 3);
        RotateToObject byTag = Add<RotateToObject>(1);
        (byTag.byTagInstead, byTag.tagg) = (true, "Player");
        // The Player exists before the first frame, where the tag-based rotator is expected to
        // find it and fill target.
        Make(-2, 4, "Player");
        Engine.Run(0.02f);
        foreach (RotateToObject rotator in new[] { byReference, byTag })
            Assert.InRange(Vector3.Distance((rotator.target.transform.position - rotator.transform.position).normalized, rotator.transform.up), 0, 1e-4f);
    }

    [Theory]
    [InlineData(1, 1, 315)]
    [InlineData(1, -1, 300)]
    [InlineData(-1, -1, 60)]
    public void RotateToObjectWithClampAimsWithinTheRange(float x, float y, float z)
    {
        // With the range -60 to 60, (1, 1) needs -45, read as 315. (1, -1) needs -135, clamped to
        // -60 and read as 300. (-1, -1) needs 135, clamped to 60.
        RotateToObjectWithClamp turret = Add<RotateToObjectWithClamp>();
        (turret.target, turret.minAngle, turret.maxAngle) = (Make(x, y), -60, 60);
        Engine.Run(0.02f);
        Assert.Equal(z, AngleZ(turret), 2);
    }

    [Fact]
    public void ScriptedTalkShowsEachBubbleInTurnThenStartsTheGame()
    {
        Add<MasterBox>();
        ScriptedTalk talk = Add<ScriptedTalk>();
        SpriteRenderer[] bubbles = Enumerable.Range(0, 6).Select(i => Add<SpriteRenderer>()).ToArray();
        Array.ForEach(bubbles, b => b.enabled = false);
        GameObject[] c = bubbles.Select(b => b.gameObject).ToArray();
        (talk.c1, talk.c2, talk.c3, talk.c4, talk.c5, talk.c6) = (c[0], c[1], c[2], c[3], c[4], c[5]);
        // The talk waits 0.7 s, then each bubble takes 2.7 s: shown alone by +0.4, still shown at
        // +2.5 and hidden by +2.7. After all six, at 16.9 s, startgame is still false at 17.1 s
        // and true by 17.3 s.
        Engine.Run(0.7f);
        for (int i = 0; i < 6; i++)
        {
            Engine.Run(0.4f);
            Assert.Equal(bubbles.Select((b, j) => j == i), bubbles.Select(b => b.enabled));
            Engine.Run(2.1f);
            Assert.True(bubbles[i].enabled);
            Engine.Run(0.2f);
            Assert.DoesNotContain(true, bubbles.Select(b => b.enabled));
        }
        Engine.Run(0.2f);
        Assert.False(MasterBox.instance.startgame);
        Engine.Run(0.2f);
        Assert.True(MasterBox.instance.startgame);
    }

    [Fact]
    public void StickToMouseFollowsTheMouseOntoThePlane()
    {
        Add<Camera>(0, 0, "MainCamera").transform.position = new Vector3(1, 2, -10);
        StickToMouse marker = Add<StickToMouse>();
        Input.mousePosition = new Vector3(600, 450, 0);
        Engine.Run(0.02f);
        // At 1/60 unit per pixel, mouse (600, 450) is 200 and 150 pixels from the 800×600 centre.
        // The marker therefore lands at (1 + 3.33, 2 + 2.50), on z 0 rather than the camera's -10.
        Near(new Vector3(1 + 200 / 60f, 2 + 150 / 60f, 0), marker);
    }
}
