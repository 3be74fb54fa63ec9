using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Arguments: seconds to play (20), mouse pixel x and y (600 450).
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Given arguments fill the front and the defaults fill the rest. For example, the single argument
// 30 gives 30 followed by the defaults after the first, so 30, 600, 450. Arguments past the third
// are ignored, and a non-number makes float.Parse throw.
float[] numbers = args.Select(float.Parse).Concat(new float[] { 20, 600, 450 }.Skip(args.Length)).ToArray();
float seconds = numbers[0];
Input.mousePosition = new Vector3(numbers[1], numbers[2], 0);
Sprite[] blank = { new Sprite { name = "blank 1" }, new Sprite { name = "blank 2" } };

// Camera.main finds the camera by this tag. With the stub's size 5 and 600-pixel height, a pixel
// is 1/60 unit, so the default mouse at 600 450 lands at world x 3.33, y 2.50.
Add<Camera>("Main Camera", 0, 0, "MainCamera").transform.position = new Vector3(0, 0, -10);
GameObject mouse = Add<StickToMouse>("FakeMouse", 0, 0, "FakeMouse").gameObject;
GameObject player = Make("Player", 0, -4, "Player");

BulletMovement bullet = AddSprites(Make("Bullet", 0, 0)).AddComponent<BulletMovement>();
(bullet.Speed, bullet.deviation) = (5, 10);
bullet.gameObject.AddComponent<MixUpColors>();
RotateToObjectWithClamp turret = Add<RotateToObjectWithClamp>("Turret", 0, -3, "Turret");
(turret.target, turret.minAngle, turret.maxAngle) = (mouse, -60, 60);
Instantiator gun = turret.gameObject.AddComponent<Instantiator>();
// Prefab takes the template out of the scene, so only the gun's copies move, and each copy runs
// Awake again.
gun.obj = Engine.Prefab(bullet.gameObject);

MoveTowardsUntilCloseEnough enemy = Add<MoveTowardsUntilCloseEnough>("Caterpillar enemy", 8, -4);
enemy.closeFrom3to7 = true;
enemy.gameObject.AddComponent<EnemyScript>().hp = 10;
enemy.gameObject.AddComponent<RandomizeSize>();
Add<Animator>("Caterpillar", 8, -4).transform.SetParent(enemy.transform);

GameObject explosion = Make("Explosion", 0, 0);
explosion.AddComponent<SpriteRenderer>();
explosion.AddComponent<RandomRotationOnStart>();
explosion.AddComponent<RotateSlowly>().speed = 90;
// The explosion stays a template for the mines' Instantiators, so only copies of it run.
Engine.Prefab(explosion);
Movement red = Mine("Red mine", -6, "Mine");
Movement blue = Mine("Blue mine", 6, "Untagged");

GameObject enemyBullet = AddSprites(Make("Enemy bullet", 3, 3));
// Turned 180°, its up is (0, -1, 0), the direction the enemy bullet is expected to fly.
enemyBullet.transform.rotation = Quaternion.Euler(0, 0, 180);
enemyBullet.AddComponent<EnemyBullet>().Speed = 2;

Movement2 chaser = Add<Movement2>("Chaser", -5, 0);
(chaser.target, chaser.speed) = (player, 1);
Movement3 swooper = Add<Movement3>("Swooper", 5, 0);
swooper.speed = 1;
MovingBird bird = Add<MovingBird>("Bird", -8, 0);
(bird.horizontalSpeed, bird.verticalSpeed, bird.amplitude) = (0.05f, 2, 1);
RotateToObject watcher = Add<RotateToObject>("Watcher", 4, -2);
(watcher.byTagInstead, watcher.tagg, watcher.withDeviation, watcher.deviation) = (true, "Player", true, 15);

Add<MasterBox>("MasterBox", 0, 0);
ScriptedTalk talk = Add<ScriptedTalk>("Talk", 0, 0);
GameObject[] c = Enumerable.Range(1, 6).Select(n => Make("Bubble " + n, 0, 2)).ToArray();
foreach (GameObject bubble in c)
    bubble.AddComponent<SpriteRenderer>().enabled = false;
(talk.c1, talk.c2, talk.c3, talk.c4, talk.c5, talk.c6) = (c[0], c[1], c[2], c[3], c[4], c[5]);

// The calls that input and animation events make in the game.
swooper.TransformNormal();
// Each event call comes at the start of its whole second, before that second plays. A run of 5
// seconds or less therefore never reaches TransformSwervy.
for (int second = 0; second < seconds; second++)
{
    gun.Inst();
    if (second == 5)
        swooper.TransformSwervy();
    if (second == 8)
        red.setOn();
    if (second == 10)
        swooper.TransformDownAttackForce();
    if (second == 12)
        blue.die();
    // The last step plays only the remainder: 2.5 seconds runs 1, 1, then 0.5, which Run turns
    // into 25 frames.
    Engine.Run(Math.Min(1, seconds - second));
}

foreach (GameObject gameObject in Engine.Objects)
{
    Transform transform = gameObject.transform;
    SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
    string sprite = renderer == null ? "" : $", sprite {renderer.sprite?.name}, {renderer.color}, enabled {renderer.enabled}";
    // Every child made in this program carries an Animator, which this lookup needs. The triggers
    // print in the set's own order.
    string triggers = string.Concat(Enumerable.Range(0, transform.childCount).Select(i => $", triggers [{string.Join(" ", transform.GetChild(i).GetComponent<Animator>().triggers)}]"));
    Console.WriteLine($"{gameObject.name} at {transform.position}, z {transform.rotation.eulerAngles.z:F1}{sprite}{triggers}");
}
Console.WriteLine("startgame " + MasterBox.instance.startgame);

GameObject Make(string name, float x, float y, string tag = "Untagged")
{
    GameObject gameObject = new GameObject(name) { tag = tag };
    gameObject.transform.position = new Vector3(x, y, 0);
    return gameObject;
}

T Add<T>(string name, float x, float y, string tag = "Untagged") where T : Component, new() => Make(name, x, y, tag).AddComponent<T>();

GameObject AddSprites(GameObject gameObject)
{
    gameObject.AddComponent<SpriteRenderer>();
    RandomizeSpriteOnCommand sprites = gameObject.AddComponent<RandomizeSpriteOnCommand>();
    (sprites.mSprites, sprites.mustEqSize) = (blank, 2);
    return gameObject;
}

Movement Mine(string name, float x, string tag)
{
    Movement mine = Add<Movement>(name, x, 4, tag);
    mine.onSprite = new Sprite { name = "open" };
    mine.gameObject.AddComponent<SpriteRenderer>();
    mine.gameObject.AddComponent<Instantiator>().obj = explosion;
    Add<Animator>("Mines Pivot", x, 4).transform.SetParent(mine.transform);
    return mine;
}
