using System;
using System.Reflection;
using SWS;
using UnityEngine;

// The host's part: builds scene 0 (menu) and scene 1 (gameplay) from the scripts' public fields, as
// Unity's scene files would, and sends frames, clicks and presses as the player and NGUI's input do.
public static class Scenes
{
	// The scripts of the scene now loaded.
	public static LevelManager Levels;
	public static ExitMain Exit;
	public static GameplayUIController UI;
	public static GameStatus Status;
	public static CrocodileAI Crocodile;
	public static CivilianDieHealth Civilian;

	public static void Load(int level)
	{
		EngineLoop.SceneBuilder = Build;
		Application.LoadLevel(level);
		EngineLoop.Frame(0f);
	}

	public static void Build(int level)
	{
		Levels = null;
		Exit = null;
		UI = null;
		if (level == 0)
			Menu();
		else
			Gameplay();
	}

	static void Menu()
	{
		Levels = new GameObject("LevelManager").AddComponent<LevelManager>();
		Fill(Levels);
		foreach (GameObject panel in new GameObject[] { Levels.MissionPanel_L1, Levels.MissionPanel_L2, Levels.MissionPanel_L3, Levels.MissionPanel_L4 })
			panel.SetActive(false);
		Exit = new GameObject("ExitMain").AddComponent<ExitMain>();
		Fill(Exit);
		Exit.ExitPanel.SetActive(false);
	}

	static void Gameplay()
	{
		GameObject controller = new GameObject("GameplayUI");
		controller.tag = "GameController";
		controller.AddComponent<AudioSource>();
		UI = controller.AddComponent<GameplayUIController>();
		UI.Guns = new Gun[] { new GameObject("Sniper").AddComponent<Gun>(), new GameObject("Rifle").AddComponent<Gun>() };
		UI.Guns[0].Active = true;
		Fill(UI);
		UI.GameManager.AddComponent<playerPositionHoldar>();
		UI.PlayerObj.AddComponent<FPSController>();
		UI.PlayerObj.AddComponent<GunHanddle>().Guns = UI.Guns;
		foreach (GameObject hidden in new GameObject[] { UI.PausePanel, UI.levelUpPanel, UI.levelFailPanel, UI.QuitWindow, UI.LoadingPanel, UI.MissionPanel, UI.Raineffect, UI.ZoomSlider })
			hidden.SetActive(false);

		GameObject civilian = Place("Civilian", new Vector3(0f, 0f, 20f));
		Status = Place("CiviliansSpot", civilian.transform.position).AddComponent<GameStatus>();
		Crocodile = Animal<CrocodileAI>(new Vector3(), new Vector3(0f, 0f, 16.5f), civilian);
		Civilian = MakeCivilian(civilian, Crocodile.transform, "Die");
	}

	// Gives each empty public field what the scene would: a GameObject named after the field, an
	// object holding the component, an empty array, a blank asset.
	public static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			Type type = field.FieldType;
			if (type.IsValueType || field.GetValue(script) != null)
				continue;
			object value;
			if (type == typeof(GameObject))
				value = new GameObject(field.Name);
			else if (type == typeof(Transform))
				value = new GameObject(field.Name).transform;
			else if (typeof(Component).IsAssignableFrom(type))
				value = new GameObject(field.Name).AddComponent(type);
			else if (type.IsArray)
				value = Array.CreateInstance(type.GetElementType(), 0);
			else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
				value = Activator.CreateInstance(type);
			else
				continue;
			field.SetValue(script, value);
		}
	}

	public static GameObject Place(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go;
	}

	// A CrocodileAI or Rehino_AI tagged Enemy, on a spline from at to to, hunting prey.
	public static T Animal<T>(Vector3 at, Vector3 to, GameObject prey) where T : MonoBehaviour
	{
		GameObject animal = Place(typeof(T).Name, at);
		animal.tag = "Enemy";
		T ai = animal.AddComponent<T>();
		typeof(T).GetField("_CivilPrey").SetValue(ai, prey);
		Fill(ai);
		((GameObject)typeof(T).GetField("head").GetValue(ai)).AddComponent<Rigidbody>();
		animal.AddComponent<splineMove>().waypoints = new Vector3[] { to };
		animal.AddComponent<MoveAnimator>();
		animal.AddComponent<Animation>();
		animal.AddComponent<DamageManager>();
		return ai;
	}

	// Makes civilian call damageMethodName when predator comes near; its blood hidden.
	public static CivilianDieHealth MakeCivilian(GameObject civilian, Transform predator, string damageMethodName)
	{
		civilian.AddComponent<AudioSource>();
		civilian.AddComponent<Animation>();
		CivilianDieHealth health = civilian.AddComponent<CivilianDieHealth>();
		health.Lion = predator;
		health.DemageMethodName = damageMethodName;
		Fill(health);
		health.BloodTexture.SetActive(false);
		return health;
	}

	// What the weapon kit does when a shot hits an animal.
	public static void Kill(GameObject animal)
	{
		animal.GetComponent<DamageManager>().dead = true;
		animal.tag = "Untagged";
	}

	public static void Click(GameObject button)
	{
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	public static void Press(GameObject button, bool pressed)
	{
		button.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
	}

	public static void Frames(float seconds, params KeyCode[] keys)
	{
		EngineLoop.Frame(0.1f, keys);
		for (float t = 0.1f; t < seconds - 0.001f; t += 0.1f)
			EngineLoop.Frame(0.1f);
	}

	// The visible panels and windows, the label texts, the time scale and LevelNumber.
	public static string Screen()
	{
		string text = "scene " + Application.loadedLevel + ":";
		foreach (MonoBehaviour script in new MonoBehaviour[] { Levels, Exit, UI })
		{
			if (script == null)
				continue;
			foreach (FieldInfo field in script.GetType().GetFields())
			{
				GameObject panel = field.GetValue(script) as GameObject;
				UILabel label = field.GetValue(script) as UILabel;
				if (panel != null && panel.activeSelf && (field.Name.Contains("Panel") || field.Name.Contains("Window")))
					text += " [" + field.Name + "]";
				if (label != null && !string.IsNullOrEmpty(label.text))
					text += " " + field.Name + "=\"" + label.text + "\"";
			}
		}
		return text + " timeScale=" + Time.timeScale + " LevelNumber=" + PlayerPrefs.GetInt("LevelNumber");
	}

	// Picks level in the menu, plays it to the win and moves on to the next level's mission.
	public static void PlayThrough(int level, Action<string> show)
	{
		// A saved game in which levels 1 to level are unlocked.
		PlayerPrefs.SetInt("LeveltoUnlock", level);
		Load(0);
		Frames(0.1f);
		show("menu: " + Screen());

		Click((GameObject)typeof(LevelManager).GetField("Buttonlevel_" + level).GetValue(Levels));
		if (level <= 4)
		{
			show("level " + level + " clicked: " + Screen());
			Click((GameObject)typeof(LevelManager).GetField("Button_L" + level + "M1").GetValue(Levels));
		}
		Frames(0.1f);
		Frames(0.1f);
		show("gameplay loaded: " + Screen());

		Click(UI.OkButton);
		Frames(1f);
		show("OK, 1 s later: " + Screen());

		Press(UI.ShootButton, true);
		Press(UI.ShootButton, false);
		Kill(Crocodile.gameObject);
		Frames(0.1f);
		show("shot, crocodile dead: " + Screen());

		Frames(3.1f);
		show("3 s later: " + Screen());

		Click(UI.Next_LevelUP);
		Frames(0.1f);
		Frames(0.1f);
		show("Next: " + Screen());
	}
}
