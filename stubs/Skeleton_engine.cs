// SKELETON (to be replaced): compiling placeholders for the engine part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

namespace UnityEngine
{
    public class Object
    {
        // `if (targetCard && ...)`
        public static implicit operator bool(Object exists) { return default; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; set; }
        public Transform transform { get; set; }
        public T GetComponent<T>() { return default; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { }
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return default; }
        public void StopCoroutine(Coroutine routine) { }
    }

    public class GameObject : Object
    {
        public void SetActive(bool value) { }
        public GameObject(string name) { }
        public Transform transform { get; set; }
        public T AddComponent<T>() where T : Component { return default(T); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public void SetParent(Transform parent) { }
        public Quaternion localRotation { get; set; }
    }

    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public struct Color
    {
        public static Color white { get; set; }
        public static Color black { get; set; }
        public static Color red { get; set; }
        public static Color green { get; set; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return default; }
    }

    public struct Quaternion
    {
        public static Quaternion Euler(float x, float y, float z) { return default; }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return default; }
        public static int Min(int a, int b) { return default; }
        public static int Max(int a, int b) { return default; }
        public static int RoundToInt(float f) { return default; }
    }

    public static class Random
    {
        public static int Range(int min, int max) { return default; }
        public static float Range(float min, float max) { return default; }
        public static float value { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { }
        public static void LogWarning(object message) { }
        public static void LogError(object message) { }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; }
        public static string operatingSystem { get; set; }
        public static string deviceModel { get; set; }
    }

    public static class PlayerPrefs
    {
        public static bool HasKey(string key) { return default; }
        public static string GetString(string key) { return default; }
        public static void SetString(string key, string value) { }
        public static void Save() { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return default; }
    }

    public static class Application
    {
        public static void Quit() { }
    }

}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; }
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor { get; set; }
    }

}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { }
    }

}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { }
    }

}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

}

public class FastPoolManager
{
    public static FastPool GetPool(int id, GameObject prefab = null, bool createIfNotExists = true) { return default; }
}

public class FastPool
{
    public T FastInstantiate<T>(Transform parent = null) where T : Component { return default; }
}

public class EasyTween : MonoBehaviour { public void OpenCloseObjectAnimation() { } }
