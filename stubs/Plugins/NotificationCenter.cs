// Plain stand-in for the NotificationCenter script (Unify wiki): observers registered by name receive posts by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter {
	static NotificationCenter defaultCenter;

	/// <summary>The one center, made on first use; it lives across scene loads.</summary>
	public static NotificationCenter DefaultCenter {
		get {
			if (defaultCenter == null) defaultCenter = new NotificationCenter();
			return defaultCenter;
		}
	}

	readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	/// <summary>Registers observer for posts of name (once; a second registration is ignored).</summary>
	public void AddObserver(Component observer, string name) {
		if (string.IsNullOrEmpty(name)) {
			Debug.Log("Null name specified for notification in AddObserver.");
			return;
		}
		List<Component> list;
		if (!observers.TryGetValue(name, out list)) {
			list = new List<Component>();
			observers[name] = list;
		}
		foreach (Component existing in list) {
			if (ReferenceEquals(existing, observer)) return;
		}
		list.Add(observer);
	}

	/// <summary>
	/// Sends name to each observer's object at once, in registration order, with a Notification as
	/// the argument (a handler without parameters is called without it). Destroyed observers are
	/// skipped and dropped. Observers added by a handler first hear the next post.
	/// </summary>
	public void PostNotification(Component sender, string name) {
		List<Component> list;
		if (!observers.TryGetValue(name, out list)) return;
		Notification notification = new Notification(sender, name, null);
		foreach (Component observer in list.ToArray()) {
			if (observer == null) continue;
			observer.gameObject.SendMessage(name, notification, SendMessageOptions.DontRequireReceiver);
		}
		list.RemoveAll(o => o == null);
	}
}

/// <summary>What a post carries: who sent it, its name and optional data.</summary>
public class Notification {
	public Component sender;
	public string name;
	public Hashtable data;

	public Notification(Component sender, string name, Hashtable data) {
		this.sender = sender;
		this.name = name;
		this.data = data;
	}
}
