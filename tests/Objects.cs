using System;
using System.Reflection;
using SWS;
using UnityEngine;

// Sets up objects as a scene file would hold them.
public static class Objects
{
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

	// A CrocodileAI or Rehino_AI tagged Enemy, on a spline from at to to, hunting prey.
	public static T Animal<T>(Vector3 at, Vector3 to, GameObject prey) where T : MonoBehaviour
	{
		GameObject animal = new GameObject(typeof(T).Name);
		animal.tag = "Enemy";
		animal.transform.position = at;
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

	// A civilian that calls damageMethodName when predator comes near; its blood hidden.
	public static CivilianDieHealth Civilian(Vector3 at, Transform predator, string damageMethodName)
	{
		GameObject civilian = new GameObject("Civilian");
		civilian.transform.position = at;
		civilian.AddComponent<AudioSource>();
		civilian.AddComponent<Animation>();
		CivilianDieHealth health = civilian.AddComponent<CivilianDieHealth>();
		health.Lion = predator;
		health.DemageMethodName = damageMethodName;
		Fill(health);
		health.BloodTexture.SetActive(false);
		return health;
	}

	// A click as NGUI's input sends it.
	public static void Click(GameObject button)
	{
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
