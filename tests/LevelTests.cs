/*
 * Drives level objects, namely a minimal enemy kind and several plant kinds, through Scene and
 * Engine frame by frame. The tests check damage and death, poison, freeze and slowdown effects,
 * pause and resume, collision, the plant aim-fire-reload cycle, and the grid, nodes and shelves
 * that PathClass builds. Every test begins with Level(), which resets the static game state (pause
 * flags, score, level numbers, upgrades, bonus reload), so no test depends on another's leftovers.
 * Helpers then give each object only the components and fields its code reads. Time moves only
 * through Engine.Frame and Scene.Frames, mostly in quarter-second steps that match Period, so
 * phase lengths come out in whole frames.
 */
using System.Collections.Generic;
using System.Reflection;
using TorreNor;
using UnityEngine;
using Xunit;

/// <summary>
/// An enemy kind as a level holds it: ten health and a walk clip it plays from Init.
/// </summary>
public class Walker : BaseEnemy
{
	/// <summary>
	/// A single clip name, so the animLength that Init builds has one entry.
	/// </summary>
	protected override string[] animName { get { return new[] { "walk" }; } }

	public override void Init()
	{
		// Ten health. The tests expect every kill made while the game runs to add 10 to the score:
		// 10 after one death, 30 after three.
		_health = _healthMax = 10;
		// Reads the walk clip's length, so anim must already hold that clip when Init runs.
		// Enemy() adds one of 2 seconds.
		animLength = new[] { anim["walk"].length };
		PlayAnim(0, 0);
	}
}

public class LevelTests
{
	/// <summary>
	/// Cell radius, the unit for the aim distances and for the collision box checked below.
	/// </summary>
	const float R = CONST.CELL_RADIUS;
	/// <summary>
	/// Clip names in the order the phase-length test takes for PLANT_PHASE: Clips[i], Lengths[i]
	/// and enum value i must stay aligned.
	/// </summary>
	static readonly string[] Clips = { "idle", "at_start", "aim_loop", "at", "at_loop", "at_end", "rel_start", "rel_loop", "rel_end", "victory" };
	static readonly float[] Lengths = { 1f, 0.25f, 0.5f, 0.5f, 0.5f, 0.25f, 0.25f, 0.5f, 0.25f, 1f };
	/// <summary>
	/// Attack period given to PlantParameter. The test expects ATTACK and ATTACK_LOOP to last this
	/// long instead of their clips, so "at" (0.5 s) plays at speed 0.5 / 0.25 = 2.
	/// </summary>
	const float Period = 0.25f;

	static Transform Level()
	{
		Scene.New();
		GameLogic.isPause = GameLogic.isEnd = GameLogic.isStartingLevel = false;
		GameLogic.score = 0;
		GameLogic.curentLocationNumber = 0;
		// Zero-based level 7 is past the levels where a reload always shows the bubble. The bubble
		// test switches to 4 to see it, and the victory test to 0.
		GameLogic.curentLevelNumber = 7;
		Bonuses.isReload = false;
		Upgrade.Reset();
		Prefabs prefabs = Scene.Add<Prefabs>("Level");
		prefabs._textMaterial = new Material(null);
		// Plants are parented to this transform, and Shots() counts fired ammo among its children.
		return prefabs.transform;
	}

	/// <summary>
	/// Gives a Walker every reference the enemy code reads: animation, renderer, the four effect
	/// objects and a death sound. It stands 40 up at the given x.
	/// </summary>
	static Walker Enemy(float x)
	{
		Walker e = Scene.Add<Walker>("Walker");
		e.transform.position = new Vector3(x, 40, 0);
		e.anim = e.gameObject.AddComponent<Animation>();
		e.anim.AddClip("walk", 2f);
		e.smr = e.gameObject.AddComponent<SkinnedMeshRenderer>();
		// Two uv points, so the half-health mesh swap can be checked point by point: each u moves
		// 0.25 right.
		e.smr.sharedMesh = new Mesh { vertices = new Vector3[2], uv = new[] { new Vector2(0, 0), new Vector2(0.5f, 1) } };
		// No extra renderers unless a test sets some, as the damage test does.
		e.smrAdd = new SkinnedMeshRenderer[0];
		e.slowdownObject = Scene.Add<ParticleSystem>("Slow", e.transform).gameObject;
		e.freezeObject = Scene.Add<ParticleSystem>("Freeze", e.transform).gameObject;
		e.freezeDestroyObject = Scene.Add<ParticleSystem>("Thaw", e.transform).gameObject;
		e.poisonObject = Scene.Add<ParticleSystem>("Poison", e.transform).gameObject;
		e.deathSound = new AudioClip();
		return e;
	}

	static bool Plays(GameObject effect) { return effect.GetComponent<ParticleSystem>().isPlaying; }

	/// <summary>
	/// Finds the audio of the first child that carries a SoundObject, which is how the tests see
	/// what an object played. Null when no child has one.
	/// </summary>
	static AudioSource Sound(Component c)
	{
		foreach (Transform t in c.transform)
			if (t.GetComponent<SoundObject>() != null) return t.GetComponent<AudioSource>();
		return null;
	}

	/// <summary>
	/// ammo is the magazine size and loops the number of reload loops. With the defaults 1 and 3,
	/// every shot empties the magazine and is followed by three loops.
	/// </summary>
	static T Plant<T>(Transform level, byte ammo = 1, byte loops = 3) where T : BasePlant
	{
		T p = Scene.Add<T>(typeof(T).Name);
		p.transform.parent = level;
		p.transform.position = new Vector3(100, 0, 0);
		p.anim = p.gameObject.AddComponent<Animation>();
		for (int i = 0; i < Clips.Length; i++) p.anim.AddClip(Clips[i], Lengths[i]);
		p.param = new PlantParameter(0, loops, ammo, 0, Period);
		p.mouth = new GameObject("Mouth").transform;
		p.mouth.parent = p.transform;
		// The fire test expects the shot to appear exactly at this point's world position.
		p.mouth.localPosition = new Vector3(0.5f, 1f, 0);
		// The ammo template is not put under the level, so Shots() counts only the copies that
		// were fired.
		p.ammo = Scene.Add<BaseAmmo>("Ammo");
		p.gadget = new GameObject("Glow");
		p.relSound = new AudioClip();
		return p;
	}

	static List<BaseAmmo> Shots(Transform level)
	{
		var list = new List<BaseAmmo>();
		foreach (Transform t in level)
			if (t.GetComponent<BaseAmmo>() != null) list.Add(t.GetComponent<BaseAmmo>());
		return list;
	}

	/// <summary>
	/// Reads a private BasePlant field through reflection. If the name is wrong, GetField returns
	/// null and the call throws NullReferenceException.
	/// </summary>
	static object Field(BasePlant p, string name)
	{
		return typeof(BasePlant).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
	}

	/// <summary>
	/// Ten radii right and one radius up, far enough for Aim to keep the target. A target 1.5 radii
	/// ahead is refused.
	/// </summary>
	static Vector2 Far(BasePlant p) { return new Vector2(p.transform.position.x + 10 * R, p.transform.position.y + R); }

	/// <summary>
	/// Fires the plant's last ammo and plays quarter-second frames until it idles again; gives the
	/// reload loops played (a loop clip lasts two frames) and whether a bubble showed meanwhile.
	/// </summary>
	static int Reload(BasePlant p, out bool bubble, bool pressDuringReload = false)
	{
		// Aim then Shot, so a one-round magazine is emptied and the reload begins.
		p.Aim(Far(p));
		p.Shot();
		int frames = 0;
		bubble = false;
		// At most 80 quarter-second frames (20 s), so a plant that never returns to idle ends the
		// loop instead of hanging it.
		for (int i = 0; i < 80 && !p.anim.IsPlaying("idle"); i++)
		{
			Engine.Frame(0.25f);
			// Only frames spent in rel_loop are counted. A loop clip is 0.5 s, two frames, so
			// three loops give 6 frames and a result of 3; an odd count loses its last half in the
			// integer division.
			if (!p.anim.IsPlaying("rel_loop")) continue;
			frames++;
			// Asking for a shot during the reload is what brings up the bubble on level 7 in the
			// bubble test.
			if (pressDuringReload) p.Shot();
			// The cast field converts to bool, true while the plant has a bubble.
			bubble |= (BubleText)Field(p, "_buble");
		}
		return frames / 2;
	}

	[Fact]
	public void EnemyRegistersChangesMeshPastHalfHealthAndDies()
	{
		Level();
		Walker e = Enemy(0);
		Mesh shared = e.smr.sharedMesh;
		Vector2[] uv = shared.uv;
		SkinnedMeshRenderer extra = Scene.Add<SkinnedMeshRenderer>("Extra", e.transform);
		extra.sharedMesh = shared;
		e.smrAdd = new[] { extra };
		Scene.Wake();
		Assert.True(BaseEnemy.all.Contains(e));

		// 40% of 10 leaves 6, above half, so the mesh stays shared. The next 10% brings health to
		// exactly 5, which is enough for the swap.
		e.ApplyDamage(0.4f * e.healthMax);
		Assert.Same(shared, e.smr.sharedMesh);
		e.ApplyDamage(0.1f * e.healthMax);
		foreach (Mesh m in new[] { e.smr.sharedMesh, extra.sharedMesh })
		{
			Assert.NotSame(shared, m);
			// Every renderer, the extra one included, gets its own new mesh with u shifted by
			// 0.25, while the shared mesh keeps its uv, as the next assert checks.
			for (int i = 0; i < uv.Length; i++) Assert.Equal(uv[i] + Vector2.right * 0.25f, m.uv[i]);
		}
		Assert.Equal(uv, shared.uv);

		// The death plays the death sound through a SoundObject child and adds 10 to the score.
		e.ApplyDamage(e.health);
		Assert.True(Sound(e).isPlaying);
		Assert.Same(e.deathSound, Sound(e).clip);
		Assert.Equal(10, GameLogic.score);
		// Destroying the object removes the enemy from BaseEnemy.all.
		Object.Destroy(e.gameObject);
		Assert.False(BaseEnemy.all.Contains(e));
	}

	[Fact]
	public void PoisonDealsItsDamageAndItsKillsCountUntilAnotherDeathBreaksTheRun()
	{
		Level();
		Walker[] e = new Walker[6];
		for (int i = 0; i < e.Length; i++) e[i] = Enemy(100 * i);
		Scene.Wake();
		System.Func<float> progress = () => APvDZ_Progress.GetAchievementProgress((int)ACHIEVEMENT.POISON);
		// Leaves 0.1 health so that only the poison can kill. One half-second frame of poison
		// finishes it and counts as a poison kill.
		System.Action<Walker> poisonKill = v => { v.ApplyDamage(v.health - 0.1f); v.Poison(10); Engine.Frame(0.5f); Assert.True(v.health <= 0); };

		e[0].Poison(10);
		Assert.True(Plays(e[0].poisonObject));
		poisonKill(e[1]);
		Scene.Frames(10, 0.5f);
		// e[0] was poisoned through the frame inside poisonKill and the ten seconds here, and has
		// lost 5.5 health in total. By the end its poison effect has stopped.
		Assert.Equal(e[0].healthMax - 5.5f, e[0].health, 3);
		Assert.False(Plays(e[0].poisonObject));
		float one = progress();
		Assert.True(one > 0);

		// An ordinary kill breaks the run, so the next poison kill only brings progress back to
		// the one-kill value.
		e[2].ApplyDamage(e[2].health);
		poisonKill(e[3]);
		Assert.Equal(one, progress());
		// Three deaths so far at 10 each.
		Assert.Equal(3 * 10, GameLogic.score);

		// Once the game has ended a death neither breaks the run nor scores.
		GameLogic.isEnd = true;
		e[4].ApplyDamage(e[4].health);
		poisonKill(e[5]);
		Assert.Equal(2 * one, progress());
		Assert.Equal(3 * 10, GameLogic.score);
	}

	[Fact]
	public void FreezeClearsSlowRefusesItAndTheAllCallsReachEveryEnemy()
	{
		Level();
		Walker a = Enemy(0), b = Enemy(100);
		Scene.Wake();
		BaseEnemy.SlowdownAll();
		// SlowdownAll reaches both enemies.
		Assert.True(a.slowdownObject.active && b.slowdownObject.active);
		BaseEnemy.FreezeAll();
		foreach (Walker e in new[] { a, b })
		{
			Assert.False(e.slowdownObject.active);
			Assert.True(Plays(e.freezeObject));
		}
		// A frozen enemy refuses to be slowed.
		a.Slowdown(5);
		Assert.False(a.slowdownObject.active);
		BaseEnemy.PoisonAll();
		Assert.True(Plays(a.poisonObject) && Plays(b.poisonObject));

		// Eight seconds in half-second steps. By then the freeze has ended: its effect has
		// stopped, the thaw effect plays, and a slowdown is accepted again.
		Scene.Frames(8, 0.5f);
		Assert.False(Plays(a.freezeObject));
		Assert.True(Plays(a.freezeDestroyObject));
		a.Slowdown(5);
		Assert.True(a.slowdownObject.active);
	}

	[Fact]
	public void PauseStoresTheClipTimeAndResumeReplaysItForEnemiesAndPlants()
	{
		Transform level = Level();
		Walker e = Enemy(0);
		Tomato p = Plant<Tomato>(level);
		Scene.Wake();
		// The freeze is there so that its effect can be seen stopping during the pause and playing
		// again on resume.
		e.Freeze(5);
		Scene.Frames(0.25f, 0.25f);

		// While a level starts plants ignore the pause; enemies keep to it.
		GameLogic.isPause = GameLogic.isStartingLevel = true;
		// After resuming, the clip should stand exactly one 0.25 s frame past this point. The 1.25
		// s spent paused must not move it.
		float walk = e.anim["walk"].time + 0.25f;
		Engine.Frame(0.25f);
		Assert.False(e.anim.IsPlaying("walk"));
		Assert.False(Plays(e.freezeObject));
		Assert.True(p.anim.IsPlaying("idle"));

		GameLogic.isStartingLevel = false;
		// The plant's time is taken only now, because until isStartingLevel cleared, the plant
		// went on playing.
		float idle = p.anim["idle"].time + 0.25f;
		Scene.Frames(1, 0.25f);
		Assert.False(p.anim.IsPlaying("idle"));

		GameLogic.isPause = false;
		Engine.Frame(0.25f);
		Assert.True(e.anim.IsPlaying("walk"));
		Assert.Equal(walk, e.anim["walk"].time, 4);
		Assert.True(Plays(e.freezeObject));
		Assert.True(p.anim.IsPlaying("idle"));
		Assert.Equal(idle, p.anim["idle"].time, 4);

		// An enemy whose clip is empty plays nothing, and pausing and resuming it plays nothing.
		Walker still = Enemy(50);
		still.anim.AddClip("walk", 0f);
		Scene.Wake();
		GameLogic.isPause = true;
		Engine.Frame();
		GameLogic.isPause = false;
		Engine.Frame();
		Assert.False(still.anim.IsPlaying("walk"));
	}

	[Fact]
	public void EnemyColliderMeetsATouchingCircleOrCrossingSegmentUnlessItEats()
	{
		Level();
		Walker e = Enemy(100);
		Scene.Wake();
		// The box spans half a cell radius each side and one radius up from the feet.
		Circle touching = new Circle(new Vector2(100 + 0.5f * R + 5, 40 + 0.5f * R), 5);
		Segment across = new Segment(new Vector2(0, 50), new Vector2(200, 50));
		Assert.True(e.IsCollision(touching).exist);
		Assert.True(e.IsCollision(across).exist);
		// One unit further right, the circle's edge stops 1 short of the box, so it misses.
		Assert.False(e.IsCollision(new Circle(new Vector2(100 + 0.5f * R + 6, 40 + 0.5f * R), 5)).exist);

		e.transform.position = new Vector3(300, 40, 0);
		// After one frame the box has followed the move to x 300, so the old touching circle
		// misses.
		Engine.Frame();
		Assert.False(e.IsCollision(touching).exist);
		Circle there = new Circle(new Vector2(300, 50), 5);
		Assert.True(e.IsCollision(there).exist);

		// While eating, the enemy cannot start eating again, has no collider and takes no damage.
		e.StartEat();
		Assert.False(e.CanEat());
		Assert.False(e.IsCollision(there).exist);
		e.ApplyDamage(e.healthMax);
		Assert.Equal(e.healthMax, e.health);
	}

	[Fact]
	public void PlantAimsShootsAtTheMouthReloadsAndIdlesAgain()
	{
		Transform level = Level();
		Tomato p = Plant<Tomato>(level);
		Scene.Wake();
		Assert.True(p.anim.IsPlaying("idle"));

		// The default plant has one round and three loops: one shot, then three reload loops.
		Assert.Equal(3, Reload(p, out _));
		Assert.Single(Shots(level));
		Assert.Equal(p.mouth.position, Shots(level)[0].transform.position);
		Assert.Same(p.relSound, Sound(p).clip);
		Assert.True(Sound(p).isPlaying);

		// The second cycle fires again, which shows that the reload refilled the magazine.
		Reload(p, out _);
		Assert.Equal(2, Shots(level).Count);
	}

	[Fact]
	public void PlantInitTakesClipLengthsAimIgnoresNearTargetsAndEachAttackSpendsAmmo()
	{
		Transform level = Level();
		Corn p = Plant<Corn>(level, 2);
		Scene.Wake();
		for (int i = 0; i < Clips.Length; i++)
			Assert.Equal(i == (int)PLANT_PHASE.ATTACK || i == (int)PLANT_PHASE.ATTACK_LOOP ? Period : Lengths[i], p.param.phaseLength[i]);
		Assert.Equal(Lengths[(int)PLANT_PHASE.ATTACK] / Period, p.anim["at"].speed);

		// A shot with no aim does nothing: a second later the plant still idles and nothing has
		// been fired.
		p.Shot();
		Scene.Frames(1, 0.25f);
		Assert.True(p.anim.IsPlaying("idle"));
		Assert.Empty(Shots(level));

		Vector2 head = new Vector2(p.transform.position.x, p.transform.position.y + R);
		// A target ten radii behind still starts the aim animation.
		p.Aim(head - new Vector2(10 * R, 0));
		Assert.True(p.anim.IsPlaying("at_start"));
		// A target 1.5 radii ahead is refused and _aimPosition reads zero. The far target is then
		// stored exactly as given.
		p.Aim(head + new Vector2(1.5f * R, 0));
		Assert.Equal(Vector2.zero, (Vector2)Field(p, "_aimPosition"));
		p.Aim(Far(p));
		Assert.Equal(Far(p), (Vector2)Field(p, "_aimPosition"));

		Scene.Frames(1, 0.25f);
		Assert.True(p.anim.IsPlaying("aim_loop"));
		p.Shot();
		Assert.True(p.anim.IsPlaying("at"));
		// Half a second covers the attack. With one of two rounds left, the plant goes back to
		// idle instead of reloading.
		Scene.Frames(0.5f, 0.25f);
		Assert.Single(Shots(level));
		Assert.True(p.anim.IsPlaying("idle"));

		// A shot asked for while aiming starts waits for the aim, then fires the last ammo.
		p.Aim(Far(p));
		// This shot empties the two-round magazine, so rel_start follows it.
		p.Shot();
		Engine.Frame(0.25f);
		Assert.True(p.anim.IsPlaying("at"));
		Scene.Frames(0.5f, 0.25f);
		Assert.Equal(2, Shots(level).Count);
		Assert.True(p.anim.IsPlaying("rel_start"));

		// The reload refills the magazine: the next shot needs no reload.
		Scene.Frames(2, 0.25f);
		// Two seconds finish the three-loop reload. The next cycle fires from a full magazine and
		// counts no loops.
		Assert.Equal(0, Reload(p, out _));
		Assert.Equal(3, Shots(level).Count);
	}

	[Fact]
	public void ReloadLoopsShortenWithUpgradesAndTheBubbleShowsOnFirstLevelsOrOnAShot()
	{
		Transform level = Level();
		Corn a = Plant<Corn>(level, 1, 5);
		Scene.Wake();
		// a was made before any gadget upgrade and has no glow. b, made after TakeGadget, gets
		// one.
		Assert.Null(a.glow);
		bool bubble;
		// Five loops, from Plant(level, 1, 5). On level 7 no bubble appears unless a shot is asked
		// for during the reload.
		Assert.Equal(5, Reload(a, out bubble));
		Assert.False(bubble);
		Reload(a, out bubble, true);
		Assert.True(bubble);
		// On zero-based level 4 the bubble appears unasked, and it is gone again once the reload
		// ends.
		GameLogic.curentLevelNumber = 4;
		Reload(a, out bubble);
		Assert.True(bubble);
		Assert.False((BubleText)Field(a, "_buble"));

		Upgrade.AddDamage();
		// AddDamage cuts the loops from 5 to 2, the gadget cuts them to 1, and the reload bonus
		// cuts them to none.
		Assert.Equal(5 - 3, Reload(a, out bubble));
		Upgrade.TakeGadget(UPGRADE_ENTITY.CORN);
		Assert.Equal(1, Reload(a, out bubble));
		Bonuses.isReload = true;
		Assert.Equal(0, Reload(a, out bubble));

		Corn b = Plant<Corn>(level);
		Scene.Wake();
		Assert.Same(b.transform, b.glow.transform.parent);
		Assert.Equal(new Vector3(0, -0.4f, 0.2f), b.glow.transform.localPosition);
	}

	[Fact]
	public void VictoryStopsThePlantHidesItsBubbleAndEndsItsHitTest()
	{
		Transform level = Level();
		Pepper p = Plant<Pepper>(level);
		GameLogic.curentLevelNumber = 0;
		Scene.Wake();
		Vector2 at = p.transform.position;
		// HitTest accepts the plant's own cell and refuses the cell to the right and the cell
		// above.
		Assert.True(p.HitTest(at));
		Assert.False(p.HitTest(at + new Vector2(CONST.CELL_SIZE.x, 0)));
		Assert.False(p.HitTest(at + new Vector2(0, CONST.CELL_SIZE.y)));

		p.Aim(Far(p));
		p.Shot();
		Scene.Frames(1, 0.25f);
		Assert.True(p.anim.IsPlaying("rel_loop"));
		// On level 0 the bubble shows during the reload loop.
		Assert.True((BubleText)Field(p, "_buble"));

		p.Victory();
		Assert.True(p.anim.IsPlaying("victory"));
		Assert.False((BubleText)Field(p, "_buble"));
		// After Victory, HitTest fails even at the plant's own position.
		Assert.False(p.HitTest(at));
		Scene.Frames(3, 0.25f);
		p.Aim(Far(p));
		p.Shot();
		Scene.Frames(3, 0.25f);
		// Aim and Shot after Victory fire nothing: there is still one shot, and the plant never
		// returns to idle.
		Assert.Single(Shots(level));
		Assert.False(p.anim.IsPlaying("idle"));
	}

	/// <summary>
	/// Installs a shelf layout and a PathClass with a shelf prefab. shelfPositions is static, so
	/// the callers put the shipped value back at the end.
	/// </summary>
	static PathClass Grid(ShelfPosition[] layout)
	{
		GameLogic.shelfPositions = layout;
		PathClass path = Scene.Add<PathClass>("Path");
		path.shelfPrefab = Scene.Add<MeshFilter>("ShelfPrefab").gameObject;
		return path;
	}

	/// <summary>
	/// Null when no node has those coordinates, since List.Find returns default.
	/// </summary>
	static Node At(int x, int y) { return Node.all.Find(n => n.x == x && n.y == y); }

	[Fact]
	public void GenerateBuildsSpawnersLayoutShelvesNodesAndMeshes()
	{
		Level();
		ShelfPosition[] layout = { new ShelfPosition(3, 4, 8), new ShelfPosition(5, 2, 3) };
		ShelfPosition[] shipped = GameLogic.shelfPositions;
		PathClass path = Grid(layout);
		// Generate returns false before the scene wakes and true after.
		Assert.False(PathClass.Generate());
		Scene.Wake();

		Assert.True(PathClass.Generate());
		// Five shelves exist besides the two in the layout.
		Assert.Equal(5 + layout.Length, Shelf.all.Count);
		// 8 and 3 are the layout widths: one node per shelf cell, added to the 2 + 3 * 2 others.
		Assert.Equal(2 + 3 * 2 + 8 + 3, Node.all.Count);
		// End nodes sit at x 2, start nodes at x 12.
		Assert.Equal(new[] { 2, 2, 12, 12, 12 }, new[] { Node.endNodes[0].x, Node.endNodes[1].x, Node.startNodes[0].x, Node.startNodes[1].x, Node.startNodes[2].x });
		Assert.Equal(new[] { 4, 6, 2, 4, 6 }, new[] { Node.endNodes[0].y, Node.endNodes[1].y, Node.startNodes[0].y, Node.startNodes[1].y, Node.startNodes[2].y });

		Transform container = null;
		// The shelf container is taken as the last child of the path's transform.
		foreach (Transform t in path.transform) container = t;
		int s = 0;
		foreach (Transform shelf in container)
		{
			ShelfPosition sp = layout[s++];
			Mesh mesh = shelf.GetComponent<MeshFilter>().mesh;
			// Each cell of width makes 2 * 4 vertices and 2 * 6 triangle indices. Width 8 gives 64
			// and 96.
			Assert.Equal(sp.width * 2 * 4, mesh.vertices.Length);
			Assert.Equal(sp.width * 2 * 4, mesh.uv.Length);
			Assert.Equal(sp.width * 2 * 6, mesh.triangles.Length);
			// Each shelf is centred between the left edge of its first cell and the right edge of
			// its last, and scaled to its width in cells.
			Assert.Equal((PathClass.XToCellLeftX(sp.x) + PathClass.XToCellRightX(sp.x + sp.width - 1)) / 2, shelf.position.x, 3);
			Assert.Equal(CONST.CELL_SIZE.x * sp.width, shelf.localScale.x, 3);
		}
		Assert.Equal(layout.Length, s);

		// Nodes link across the shelf ends: (3,4) links left to end node 0, and (10,4) links right
		// to (11,4). Nothing lies left of (5,2).
		Assert.Same(Node.endNodes[0], At(3, 4).left);
		Assert.Same(At(11, 4), At(10, 4).right);
		Assert.Same(At(6, 2), At(5, 2).right);
		Assert.Null(At(5, 2).left);
		// Restores the static layout for the tests that follow.
		GameLogic.shelfPositions = shipped;
	}

	[Fact]
	public void GenerateAgainKeepsOnlyTheNewLayoutAndRelinksNeighbours()
	{
		Level();
		ShelfPosition[] shipped = GameLogic.shelfPositions;
		PathClass path = Grid(new[] { new ShelfPosition(3, 4, 8) });
		Scene.Wake();
		PathClass.Generate();
		GameLogic.shelfPositions = new[] { new ShelfPosition(3, 4, 2) };
		PathClass.Generate();

		Assert.Equal(5 + 1, Shelf.all.Count);
		// Only the new width of 2 adds nodes: 2 + 6 + 2 = 10. Nothing from the first layout
		// survives.
		Assert.Equal(2 + 3 * 2 + 2, Node.all.Count);
		// The shelf now spans cells 3 and 4, so (4,4) has no right link and (11,4) no longer links
		// back to it.
		Assert.Null(At(4, 4).right);
		Assert.Null(At(11, 4).left);
		Assert.Same(At(4, 4), At(3, 4).right);
		int containers = 0;
		foreach (Transform t in path.transform) containers++;
		// The old container is gone, and only the new one remains.
		Assert.Equal(1, containers);
		GameLogic.shelfPositions = shipped;
	}

	[Fact]
	public void GridConversionsInvertAndTrajectoriesFollowGravity()
	{
		foreach (float g in new[] { 0f, 2.5f, 5.5f, 11f })
		{
			// The round trips hold for whole and half cell coordinates alike.
			Assert.Equal(g, PathClass.CellCenterXToX(PathClass.XToCellCenterX(g)), 4);
			Assert.Equal(g, PathClass.CellCenterYToY(PathClass.YToCellCenterY(g)), 4);
			Assert.Equal(CONST.CELL_SIZE.x, PathClass.XToCellRightX(g) - PathClass.XToCellLeftX(g), 4);
			Assert.Equal(CONST.CELL_SIZE.y, PathClass.YToCellTopY(g) - PathClass.YToCellBottomY(g), 4);
		}
		// Cell coordinate 5.5 maps to world x 0.
		Assert.Equal(0f, PathClass.XToCellCenterX(5.5f));
		// Rows count downward: a higher row number sits lower.
		Assert.True(PathClass.YToCellCenterY(4) < PathClass.YToCellCenterY(3));

		Vector3 start = new Vector3(1, 2, 0), v = new Vector3(30, 50, 0);
		float t = 1.5f;
		Vector3 p = PathClass.CalculatePositionParabola(start, v, t);
		// start + v·t + g·t²/2. With t = 1.5, t²/2 = 1.125.
		Vector3 expected = start + v * t + CONST.GRAVITY * (0.5f * t * t);
		Assert.Equal(expected.x, p.x, 3);
		Assert.Equal(expected.y, p.y, 3);
		Vector3 line = PathClass.CalculatePositionLine(start, v, t);
		// The line path ignores gravity.
		Assert.Equal((start + v * t).y, line.y, 3);
	}

	[Fact]
	public void ShelfCollidesWithACircleFromAboveNotFromBelow()
	{
		// Two cells wide from cell 3 in row 4. mid is the x of coordinate 3.5, between those two
		// cells.
		Shelf shelf = new Shelf(3, 4, 2, false);
		float top = PathClass.YToCellBottomY(4), mid = PathClass.XToCellCenterX(3.5f);
		// A circle 4 above the top line with radius 5 overlaps it and collides. The same circle 4
		// below does not, so the shelf is hit only from above.
		Assert.True(shelf.IsCollision(new Circle(new Vector2(mid, top + 4), 5)).exist);
		Assert.False(shelf.IsCollision(new Circle(new Vector2(mid, top - 4), 5)).exist);
		// Cell 6 lies beyond the shelf's two cells.
		Assert.False(shelf.IsCollision(new Circle(new Vector2(PathClass.XToCellCenterX(6), top + 4), 5)).exist);
		// A vertical segment crossing the top line collides.
		Assert.True(shelf.IsCollision(new Segment(new Vector2(mid, top - 10), new Vector2(mid, top + 10))).exist);
	}
}
