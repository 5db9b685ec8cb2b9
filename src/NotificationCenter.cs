using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Posts named notifications to the components that registered for the name: the method of that
/// name is called on each, with the sender when it takes one argument.
/// </summary>
public class NotificationCenter
{
    private static NotificationCenter defaultCenter;
    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
                defaultCenter = new NotificationCenter();
            return defaultCenter;
        }
    }

    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
            observers[name] = new List<Component>();
        if (!observers[name].Contains(observer))
            observers[name].Add(observer);
    }

    public void PostNotification(GameObject sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
            return;
        // Destroyed observers are dropped.
        list.RemoveAll(o => o == null);
        foreach (Component observer in list.ToArray())
        {
            MethodInfo method = observer.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(observer, method.GetParameters().Length == 1 ? new object[] { sender } : null);
        }
    }
}
