using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named notifications between scene objects. An observer gets the method of the notification's
/// name called on its GameObject, with a Notification as the argument.
/// </summary>
public class NotificationCenter
{
	static NotificationCenter defaultCenter;
	public static NotificationCenter DefaultCenter
	{
		get
		{
			if (defaultCenter == null)
			{
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			list = new List<Component>();
			observers.Add(name, list);
		}
		if (!list.Contains(observer))
		{
			list.Add(observer);
		}
	}

	public void PostNotification(Component sender, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			return;
		}
		// Observers from an unloaded scene are destroyed and dropped here.
		list.RemoveAll(o => o == null);
		Notification note = new Notification(sender, name);
		// A copy, so a receiver may add observers or post again while this one is delivered.
		List<Component> receivers = new List<Component>(list);
		for (int i = 0; i < receivers.Count; i++)
		{
			if (receivers[i] == null)
			{
				continue;
			}
			receivers[i].SendMessage(name, note, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Notification
	{
		public Component sender;
		public string name;

		public Notification(Component sender, string name)
		{
			this.sender = sender;
			this.name = name;
		}
	}
}
