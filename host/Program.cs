/*
 * Drives the game from standard input. It takes the store path, device id, day offset and prefs
 * path from environment variables, lets arguments override them, and builds the boot scene and
 * runs it until everything is loaded. It then handles one command per line until quit or end of
 * input. Commands find objects by name in EngineLoop.AllObjects and use reflection on their
 * components: Call invokes methods, Set assigns members and Show prints them. Convert turns text
 * into typed values, and Format prints results. Each scene SceneManager loads is filled by
 * Scenes.Build through the sceneLoaded handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The stand-in for the Unity player: builds the boot scene, logs in, then reads commands, one a line.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Environment variables give the defaults, with device-1 and an offset of 0 days when
			// unset; the arguments parsed below override them.
			string store = Environment.GetEnvironmentVariable("GAME_STORE");
			string device = Environment.GetEnvironmentVariable("GAME_DEVICE") ?? "device-1";
			string offset = Environment.GetEnvironmentVariable("GAME_TIME_OFFSET_DAYS") ?? "0";
			string prefs = Environment.GetEnvironmentVariable("GAME_PREFS");
			// Each flag consumes the next argument as its value; any other argument becomes the
			// store path, so with several bare arguments the last one wins.
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--device" && i + 1 < args.Length) device = args[++i];
				else if (args[i] == "--offset-days" && i + 1 < args.Length) offset = args[++i];
				else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
				else store = args[i];
			}
			if (store == null) {
				Console.Error.WriteLine("usage: Host STORE.json [--device ID] [--offset-days N] [--prefs FILE]");
				return 2;
			}
			// The offset is parsed with the invariant culture, so 1.5 means a day and a half on
			// any locale. Without a prefs path each device gets its own file beside the store:
			// store s.json and device device-1 give s.json.device-1.prefs.json.
			Start(store, device, double.Parse(offset, CultureInfo.InvariantCulture), prefs ?? store + "." + device + ".prefs.json");
			string line;
			// Stops when the game requests a quit or input ends; blank lines and lines starting
			// with # are skipped, and each command is echoed with a > prefix before its output.
			while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				try {
					if (!Command(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))) break;
				} catch (ArgumentException e) {
					// ArgumentExceptions, such as the lookup failures of Find, Call and Set or a
					// bad enum name, print only their message.
					Console.WriteLine("! " + e.Message);
				} catch (Exception e) {
					// Anything else prints in full, with a TargetInvocationException from a
					// reflected call replaced by what the called code threw; a command missing a
					// word lands here as an index error.
					Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e));
				}
			}
			Quit();
			return 0;
		}

		/// <summary>Opens the store, sets the device, builds the boot scene and runs until everything is loaded.</summary>
		public static void Start(string store, string device, double offsetDays, string prefsPath)
		{
			EngineLoop.Reset();
			PlayFabServer.Open(store);
			PlayFabServer.TimeOffset = TimeSpan.FromDays(offsetDays);
			SystemInfo.deviceUniqueIdentifier = device;
			PlayerPrefs.FilePath = prefsPath;
			// Removing before adding keeps exactly one subscription when Start runs more than
			// once.
			SceneManager.sceneLoaded -= SceneLoaded;
			SceneManager.sceneLoaded += SceneLoaded;
			Scenes.Build("Boot");
			bool loaded = false;
			// The callback sets loaded, and RunUntil keeps the engine running until that happens
			// or a quit is requested.
			PlayFabMaster.Instance.CallAfterEverythingIsLoaded(() => loaded = true);
			EngineLoop.RunUntil(() => loaded || EngineLoop.QuitRequested, 30f);
		}

		private static void SceneLoaded(Scene scene, LoadSceneMode mode)
		{
			Scenes.Build(scene.name);
		}

		private static void Quit()
		{
			EngineLoop.Quit();
		}

		private static bool Command(string[] words)
		{
			switch (words[0]) {
				case "scene":
					SceneManager.LoadScene(words[1]);
					break;
				case "objects":
					foreach (GameObject go in EngineLoop.AllObjects)
						Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)") + ": " + string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name)));
					break;
				case "call":
					Call(Find(words[1]), words[2], words.Skip(3).ToArray());
					break;
				case "set":
					// The value is the rest of the line rejoined with single spaces, so set X text
					// hello   world assigns hello world.
					Set(Find(words[1]), words[2], string.Join(" ", words.Skip(3)));
					break;
				case "show":
					Show(Find(words[1]));
					break;
				// wait only advances time by the parsed number, read with the invariant culture,
				// and returns before the trailing Frame.
				case "wait":
					EngineLoop.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
					return true;
				case "key":
					EngineLoop.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					break;
				case "pause":
				case "resume":
					EngineLoop.Pause(words[0] == "pause");
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("! unknown command " + words[0]);
					return true;
			}
			// Every other handled command is followed by one engine frame before the next line is
			// read; unknown commands and quit get none.
			EngineLoop.Frame();
			return true;
		}

		public static GameObject Find(string name)
		{
			// Exact name match with active objects first; OrderBy is stable, so among equally
			// active objects the first in AllObjects wins.
			GameObject found = EngineLoop.AllObjects.Where(go => go.name == name).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
			if (found == null) throw new ArgumentException("no object named " + name);
			return found;
		}

		/// <summary>Calls a public method of a component of the object, as a player's tap does.</summary>
		public static object Call(GameObject go, string method, string[] args)
		{
			foreach (Component c in go.GetComponents<Component>()) {
				// The first component having a public instance method of this name, inherited ones
				// included, whose parameters past the given arguments are all optional is used;
				// Heal(int n, bool log = false) matches call X Heal 3, and log gets false.
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length >= args.Length
						&& x.GetParameters().Skip(args.Length).All(p => p.IsOptional));
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
				object result = m.Invoke(c, values);
				if (m.ReturnType != typeof(void)) Console.WriteLine("= " + Format(result));
				return result;
			}
			throw new ArgumentException("no public method " + method + " with " + args.Length + " arguments on " + go.name);
		}

		/// <summary>Sets a public field or property of a component of the object (an inspector value).</summary>
		public static void Set(GameObject go, string member, string value)
		{
			foreach (Component c in go.GetComponents<Component>()) {
				// Per component a field is tried before a property; a read-only property falls
				// through to the next component.
				FieldInfo f = c.GetType().GetField(member, BindingFlags.Public | BindingFlags.Instance);
				if (f != null) { f.SetValue(c, Convert(value, f.FieldType)); return; }
				PropertyInfo p = c.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
				if (p != null && p.CanWrite) { p.SetValue(c, Convert(value, p.PropertyType)); return; }
			}
			throw new ArgumentException("no public member " + member + " on " + go.name);
		}

		public static object Convert(string text, Type type)
		{
			// Tried in order: string as is, enums ignoring case, a static parse method,
			// semicolon-separated arrays, lists, implicit conversion from a primitive, then
			// ChangeType.
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text, true);
			// The game's own text forms, e.g. CardDefinition.ListFromString for a List<CardDefinition>.
			Type owner = type.IsGenericType ? type.GetGenericArguments()[0] : type;
			MethodInfo parse = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.ReturnType == type
				&& m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string));
			if (parse != null) return parse.Invoke(null, new object[] { text });
			// Arrays split on semicolons and convert each item, so 1;2;;3 as int[] gives {1, 2,
			// 3}, and empty text gives an empty array; a List<T> reuses this through T[].
			if (type.IsArray) {
				string[] items = text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				Array array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (Array)Convert(text, type.GetGenericArguments()[0].MakeArrayType())) list.Add(item);
				return list;
			}
			// A type with an implicit operator from a primitive gets the text converted to that
			// primitive first, then passed through the operator.
			MethodInfo op = type.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == type
				&& m.GetParameters()[0].ParameterType.IsPrimitive);
			if (op != null) return op.Invoke(null, new[] { Convert(text, op.GetParameters()[0].ParameterType) });
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Prints the object's components' public values and the UI they reference.</summary>
		public static void Show(GameObject go)
		{
			Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)"));
			foreach (Component c in go.GetComponents<Component>()) {
				Console.WriteLine("  " + c.GetType().Name);
				// Walks up the class chain, printing only the members each class declares, and
				// stops at the assembly that defines GameObject, so its base members are left out.
				for (Type t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(c)));
					foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
						if (p.GetIndexParameters().Length > 0 || !p.CanRead) continue;
						string value;
						// A getter that throws prints ! and the exception type name instead of
						// ending the listing.
						try { value = Format(p.GetValue(c)); } catch (Exception e) { value = "! " + (e.InnerException ?? e).GetType().Name; }
						Console.WriteLine("    " + p.Name + " = " + value);
					}
				}
				if (c is Text || c is Button) Console.WriteLine("    " + Format(c));
			}
		}

		public static string Format(object value)
		{
			// Uses UnityEngine.Object's bool conversion before the plain null test, so an engine
			// object that converts to false also prints null.
			if (value is UnityEngine.Object && !(UnityEngine.Object)value) return "null";
			if (value == null) return "null";
			Text text = value as Text;
			if (text != null) return "'" + text.text + "'";
			Button button = value as Button;
			if (button != null) return button.name + " interactable=" + button.interactable;
			GameObject go = value as GameObject;
			if (go != null) return go.name + " active=" + go.activeSelf;
			Component component = value as Component;
			if (component != null) return component.GetType().Name + "@" + component.name;
			// Strings are matched before IEnumerable, which would print them as characters;
			// collections format each item recursively.
			if (value is string) return "'" + value + "'";
			IEnumerable items = value as IEnumerable;
			if (items != null) return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
