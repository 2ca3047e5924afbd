// The scene's missing art: serialized reference fields of the project's components that a builder
// left unset are filled with blank objects named after the field; a blank object gives blank
// engine and plug-in components (sprite, text mesh, renderer, collider, animator…) when asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Placeholders
{
	static readonly string[] plugInPrefixes = { "tk2d", "iTween", "IT_", "SkeletonAnimation" };

	// The game's own scripts: global namespace, not a plug-in stand-in.
	public static bool IsProjectType(Type t)
	{
		return t.Namespace == null && typeof(MonoBehaviour).IsAssignableFrom(t) && !plugInPrefixes.Any(p => t.Name.StartsWith(p));
	}

	// Fields that the scene leaves empty on purpose, as "Type.field": the code makes those objects
	// itself when it finds them null.
	public static readonly HashSet<string> LeftEmpty = new HashSet<string>();

	public static void Fill(Component c)
	{
		if (!IsProjectType(c.GetType())) return;
		for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (LeftEmpty.Contains(t.Name + "." + f.Name)) continue;
				Type ft = f.FieldType;
				object v = f.GetValue(c);
				if (ft.IsArray && ft.GetArrayRank() == 1 && Fillable(ft.GetElementType()))
				{
					var a = (Array)v ?? Array.CreateInstance(ft.GetElementType(), 0);
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) as UnityEngine.Object == null) a.SetValue(Blank(f.Name + "[" + i + "]", ft.GetElementType(), c), i);
					f.SetValue(c, a);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Fillable(ft.GetGenericArguments()[0]))
				{
					var list = (IList)v ?? (IList)Activator.CreateInstance(ft);
					for (int i = 0; i < list.Count; i++)
						if (list[i] as UnityEngine.Object == null) list[i] = Blank(f.Name + "[" + i + "]", ft.GetGenericArguments()[0], c);
					f.SetValue(c, list);
				}
				else if (Fillable(ft) && v as UnityEngine.Object == null)
					f.SetValue(c, Blank(f.Name, ft, c));
			}
	}

	static bool Fillable(Type t)
	{
		return t == typeof(GameObject) || t == typeof(AudioClip) || t == typeof(Transform) || Givable(Concrete(t));
	}

	static object Blank(string name, Type type, Component owner)
	{
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		var go = new GameObject(name);
		EngineHost.MarkBlank(go);
		go.transform.SetParent(owner.transform, false);
		if (type == typeof(GameObject)) return go;
		return go.GetComponent(type);
	}

	static Type Concrete(Type t)
	{
		return t == typeof(Collider) ? typeof(BoxCollider) : t == typeof(Renderer) ? typeof(MeshRenderer) : t;
	}

	// Any engine or plug-in component, not the project's own scripts (builders place those).
	static bool Givable(Type t)
	{
		return typeof(Component).IsAssignableFrom(t) && !IsProjectType(t) && !t.IsAbstract
			&& t != typeof(Transform) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
	}

	// A blank component for a blank object that lacks it.
	public static Component Give(GameObject go, Type type)
	{
		type = Concrete(type);
		return Givable(type) ? go.AddComponent(type) : null;
	}
}
