/*
 * Turns a scene name into that scene's objects, built in code with their fields filled directly.
 * Small helpers create named objects and UI components under a parent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Builds each scene's objects with their inspector references, as the scene files would.
	/// Each part of the game fills its own partial methods (Scenes_*.cs).
	/// </summary>
	public static partial class Scenes
	{
		static partial void Boot_Login();
		static partial void Boot_Cards();
		static partial void Boot_Battle();
		static partial void Boot_HuntAndPortal();
		static partial void Boot_MM();
		static partial void Boot_MP();
		static partial void SinglePlayer_Campaign();
		static partial void SinglePlayer_HuntAndPortal();
		static partial void MainMenu_MM();
		static partial void MultiPlayer_MP();
		static partial void Battle_Battle();

		public static void Build(string scene)
		{
			switch (scene)
			{
				// Order matters: later Boot groups attach to ImmortalUI.Instance, built by
				// Boot_Login, and Boot_Battle reads CardFactory.Instance, built by Boot_Cards.
				case "Boot":
					Boot_Login();
					Boot_Cards();
					Boot_Battle();
					Boot_HuntAndPortal();
					Boot_MM();
					Boot_MP();
					break;
				// Campaign goes first because the hunt and portal screens read
				// SinglePlayerManager.Instance.gui and its main screen.
				case "SinglePlayer":
					SinglePlayer_Campaign();
					SinglePlayer_HuntAndPortal();
					break;
				case "MainMenu":
					MainMenu_MM();
					break;
				case "MultiPlayer":
					MultiPlayer_MP();
					break;
				case "Battle":
					Battle_Battle();
					break;
				default:
					Debug.LogWarning("Host - no scene named " + scene);
					break;
			}
		}

		/// <summary>
		/// The parent is set before the active flag; active false lets callers wire a component's
		/// fields before switching its object on, and Panel always starts inactive.
		/// </summary>
		public static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent);
			go.SetActive(active);
			return go;
		}

		public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		public static GameObject Panel(string name, Transform parent)
		{
			return Obj(name, parent, false);
		}

		public static Text Txt(string name, Transform parent)
		{
			return Add<Text>(name, parent);
		}

		public static Button Btn(string name, Transform parent)
		{
			return Add<Button>(name, parent);
		}

		public static Image Img(string name, Transform parent)
		{
			return Add<Image>(name, parent);
		}
	}
}
