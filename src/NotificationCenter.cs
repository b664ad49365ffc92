using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// One shared centre. A post calls, on every observer registered for its name and in the order
/// they registered, the method of that name with the Notification.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter _defaultCenter;
	private Dictionary<string, List<Component>> _observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter()
	{
		if(_defaultCenter == null)
		{
			_defaultCenter = new NotificationCenter();
		}
		return _defaultCenter;
	}

	public void AddObserver(Component observer, string name)
	{
		if(!_observers.ContainsKey(name))
		{
			_observers[name] = new List<Component>();
		}
		_observers[name].Add(observer);
	}

	public void PostNotification(Component aSender, string aName, object aData)
	{
		List<Component> observers;
		if(!_observers.TryGetValue(aName, out observers))
		{
			return;
		}
		// Observers of an unloaded scene compare equal to null and are dropped.
		observers.RemoveAll(observer => observer == null);
		Notification msg = new Notification(aSender, aName, aData);
		// A copy, so that a handler may register or post while this post is delivered.
		foreach(Component observer in observers.ToArray())
		{
			MethodInfo handler = observer.GetType().GetMethod(aName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(handler != null)
			{
				handler.Invoke(observer, new object[] { msg });
			}
		}
	}
}
