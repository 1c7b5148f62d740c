// The scenes "level1" to "level20", built in code as their scene files would hold them: one layout for all,
// the level's number tells only which mission it is.
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;

public static partial class Program {
	/// <summary>
	/// All twenty level names are registered to this one builder, so each level gets the same
	/// characters, pickups and UI objects.
	/// </summary>
	static void LevelScene() {
		RPlayer music = Obj("Music").AddComponent<RPlayer>();
		music.music = Clip("Theme");
		music.ParallelClip1 = Clip("Alarm");
		// Which controller a character has decides what its death does in the CoverShooter stub:
		// CharacterMotor.OnDead reports an AIController's death to GameManager.CheckTarget and a
		// MobileController's death to HeroDead.
		Character("HERO", Vector3.zero).AddComponent<MobileController>();
		Character("Enemy1", new Vector3(4, 0, 8)).AddComponent<AIController>();
		Character("Enemy2", new Vector3(-6, 0, 3)).AddComponent<AIController>();
		Character("Enemy3", new Vector3(2, 0, -5)).AddComponent<AIController>();

		GameObject canvas = Obj("Canvas");
		// GameManager gets the EnemiesLeft label, which is made under the canvas, so Step prints
		// it as Canvas/EnemiesLeft.
		Obj("GameManager").AddComponent<GameManager>().enemiesleft = Label("EnemiesLeft", canvas);
		GameObject minimap = Obj("Minimap", canvas);
		minimap.AddComponent<Map>().dotref = Picture("Dot", minimap).gameObject;

		// One HealEffect object is made here and shared by the eff field of both health packs.
		GameObject effect = Obj("HealEffect");
		foreach ((string name, Vector3 at) in new[] { ("Health1", new Vector3(6, 0, 2)), ("Health2", new Vector3(-3, 0, -4)) }) {
			GameObject pack = Obj(name);
			pack.transform.position = at;
			AssignHealth health = pack.AddComponent<AssignHealth>();
			health.box = Obj("Box", pack);
			Obj("Ring", pack);
			health.eff = effect;
			RPlayer pickup = pack.AddComponent<RPlayer>();
			pickup.music = Clip("Pickup");
			// Each pack has its own RPlayer holding the Pickup clip, with MusicPlayDefault and
			// MusicLoop off, unlike the Music object's RPlayer, which keeps its defaults.
			pickup.MusicPlayDefault = pickup.MusicLoop = false;
		}
		GameObject crash = Obj("CrashZone");
		crash.AddComponent<Collider>();
		crash.AddComponent<CharCrash>();
		GameObject blaster = Obj("Blaster");
		blaster.AddComponent<Blaster>();
		Obj("Explosion", blaster, false);

		UIManager ui = Obj("UIManager").AddComponent<UIManager>();
		// The three popups are made inactive, so their scripts get no Awake or OnEnable when the
		// scene is built; Engine.Propagate sends these messages when SetActive later shows a
		// popup.
		ui.Pause = Obj("Pause", canvas, false);
		Pause pause = ui.Pause.AddComponent<Pause>();
		Fill(pause, ui.Pause, "audio_on", "audio_off", "popup");
		// The Audio button goes inside popup, which Fill made as a plain GameObject, and
		// pause.audio_image is that button's Image.
		pause.audio_image = Btn("Audio", pause.popup).GetComponent<Image>();
		ui.LevelComplete = Obj("LevelComplete", canvas, false);
		LevelComplete complete = ui.LevelComplete.AddComponent<LevelComplete>();
		Fill(complete, ui.LevelComplete, "reward", "OldPrice", "DiscountPrice");
		complete.spr = Buttons(ui.LevelComplete, "Next", "Home", "More", "Video", "Discount");
		ui.LevelFail = Obj("LevelFail", canvas, false);
		ui.LevelFail.AddComponent<LevelFail>().spr = Buttons(ui.LevelFail, "Retry", "Home", "More", "UnlockMissions", "Video");
		ui.Rateus = Obj("Rateus", canvas);
		Label("ratetext", ui.Rateus);
		ui.Shareus = Obj("Shareus", canvas);
		Label("sharetext", ui.Shareus);
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Character(string name, Vector3 at) {
		GameObject character = Obj(name);
		character.transform.position = at;
		character.AddComponent<Collider>();
		character.AddComponent<CharacterHealth>();
		character.AddComponent<CharacterMotor>();
		return character;
	}
}
