using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player, as the game's prefab holds it: a body tagged "Player" with CharacterClass and every
/// part its scripts look up (colliders, clips, sounds, particles, weapons, armour, mesh and eyes)
/// and the tuning values of src/Data/Character.xml. It is kept across scene loads (DontDestroy).
/// Without a weapon bought, it fights with the first claws, the clips named "Unarmed".
/// </summary>
public static class PlayerBuilder
{
	static GameObject prefab;

	/// <summary>The prefab the play buttons copy: a player under an inactive holder kept for the whole game.</summary>
	public static GameObject Prefab()
	{
		if (prefab == null)
		{
			GameObject holder = new GameObject("PlayerPrefab");
			holder.SetActive(false);
			GameObject.DontDestroyOnLoad(holder);
			prefab = Build(holder.transform);
		}
		return prefab;
	}

	/// <summary>A new player under parent (at the top when none).</summary>
	public static GameObject Build(Transform parent = null)
	{
		GameObject go = new GameObject("Player");
		go.transform.SetParent(parent, false);
		go.tag = "Player";
		Transform t = go.transform;
		BoxCollider body = go.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 0.6f, 0);
		body.size = new Vector3(0.6f, 1.2f, 0.8f);
		// The weapon's reach: wider and ahead of the body, on only while an attack clip plays.
		BoxCollider weapons = go.AddComponent<BoxCollider>();
		weapons.center = new Vector3(0, 0.6f, 0.6f);
		weapons.size = new Vector3(2.6f, 1.2f, 1.6f);
		go.AddComponent<Rigidbody>().freezeRotation = true;
		Animation anim = go.AddComponent<Animation>();
		foreach (var clip in new Dictionary<string, float> {
			{ "J_Run1", 0.8f }, { "J_Jump1", 0.5f }, { "J_Slide1", 0.8f }, { "J_DoubleJump1", 0.5f }, { "J_FallLoop", 0.5f },
			{ "J_LandRoll1", 0.5f }, { "J_LandMed1", 0.4f }, { "J_LandSoft1", 0.3f }, { "J_Dive1", 0.5f }, { "J_TailWhip1", 0.6f } })
			anim.AddClip(new AnimationClip { name = clip.Key, length = clip.Value }, clip.Key);
		foreach (string weapon in new[] { "Sword", "Staff", "Unarmed", "Sai" })
		{
			for (int i = 1; i <= 3; i++) anim.AddClip(new AnimationClip { name = "J_Attack" + weapon + "C" + i, length = 0.4f }, "J_Attack" + weapon + "C" + i);
			anim.AddClip(new AnimationClip { name = "J_Sheath" + weapon, length = 0.3f }, "J_Sheath" + weapon);
		}
		go.AddComponent<AudioSource>();
		go.AddComponent<DontDestroy>();
		CharacterClass c = go.AddComponent<CharacterClass>();
		c.GameAsset = CharacterData();
		c.controlsPath = new List<Transform>();
		c.kittyAnim = anim;
		c.weapons = weapons;
		GameObject armature = MenuScene.Obj("NK_Armature", t, typeof(BoxCollider));
		armature.tag = "SlidingPlayer";
		armature.GetComponent<BoxCollider>().center = new Vector3(0, 0.3f, 0);
		armature.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1.2f);
		c.characterSounds = MenuScene.Obj("Sounds", t, typeof(AudioSource)).GetComponent<AudioSource>();
		c.mesh = c.kittyMesh = MenuScene.Obj("KittyMesh", t, typeof(MeshRenderer));
		c.leftEye = MenuScene.Obj("LeftEye", t, typeof(MeshRenderer));
		c.rightEye = MenuScene.Obj("RightEye", t, typeof(MeshRenderer));
		c.clawWeapons = Parts("Claw", t, 8);
		c.swordWeapons = Parts("Sword", t, 4);
		c.staffWeapons = Parts("Staff", t, 4);
		c.twinWeapons = Parts("Twin", t, 8);
		c.armPieces = Parts("Armor", t, 50);
		c.currentWeapon = c.clawWeapons[0];
		c.currentWeapon2 = c.clawWeapons[1];
		// In the order of CharacterClass's particle enum.
		c.particles = new[] { "Death", "HardLand", "MediumLand", "Slide", "SoftLand", "Jump2", "Jump1", "Run", "ArmorDeath" }
			.Select(n => MenuScene.Obj(n + "Particle", t, typeof(ParticleSystem), typeof(AudioSource)).GetComponent<ParticleSystem>()).ToArray();
		c.deathParticle = MenuScene.Obj("DeathEffect", t, typeof(ParticleSystem));
		c.doubleJumpParticle = MenuScene.Obj("DoubleJumpEffect", t, typeof(ParticleSystem));
		c.spawnParticle = MenuScene.Obj("SpawnEffect", t, typeof(ParticleSystem));
		c.trails = new[] { MenuScene.Obj("Trail", t, typeof(TrailRenderer)).GetComponent<TrailRenderer>() };
		c.weaponParticles = new Component[0];
		c.weaponParticles2 = new Component[0];
		Sounds(c);
		return go;
	}

	/// <summary>Every clip field of the script gets a blank clip of its name, every clip array three.</summary>
	public static void Sounds(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Clip(f.Name));
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(script, new[] { Clip(f.Name + "1"), Clip(f.Name + "2"), Clip(f.Name + "3") });
		}
	}

	static AudioClip Clip(string name) { return AudioClip.Create(name, 22050, 1, 44100, false); }

	/// <summary>Named parts with renderers, tagged with their kind (CharacterClass reads the weapon's tag).</summary>
	static GameObject[] Parts(string kind, Transform parent, int count)
	{
		return Enumerable.Range(0, count).Select(i =>
		{
			GameObject part = MenuScene.Obj(kind + i, parent, typeof(MeshRenderer));
			part.tag = kind;
			return part;
		}).ToArray();
	}

	/// <summary>The character XML that ships with the game (src/Data/Character.xml), as its TextAsset.</summary>
	public static TextAsset CharacterData()
	{
		using (StreamReader reader = new StreamReader(typeof(CharacterClass).Assembly.GetManifestResourceStream("Character.xml")))
			return new TextAsset(reader.ReadToEnd()) { name = "Character" };
	}
}
