/*
 * Keeps a handler list per event name. A dispatch calls that name's handlers in the order they
 * were added, passing a new CEvent to data handlers and nothing to plain ones.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventDispatcher : MonoBehaviour {

	private Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	public void addEventListener(string eventName, EventHandlerFunction handler) {
		AddListener(eventName, handler);
	}

	public void addEventListener(string eventName, DataEventHandlerFunction handler) {
		AddListener(eventName, handler);
	}

	private void AddListener(string eventName, Delegate handler) {
		if (!listeners.ContainsKey(eventName)) {
			listeners[eventName] = new List<Delegate>();
		}
		// Adding the same handler twice makes it run twice per dispatch.
		listeners[eventName].Add(handler);
	}

	public void dispatch(string eventName) {
		dispatch(eventName, null);
	}

	public void dispatch(string eventName, object data) {
		if (!listeners.ContainsKey(eventName)) {
			return;
		}
		CEvent e = new CEvent(eventName, data);
		// Iterating a copy lets a handler add listeners safely, and those run only from the next
		// dispatch.
		foreach (Delegate handler in listeners[eventName].ToArray()) {
			if (handler is EventHandlerFunction) {
				((EventHandlerFunction)handler)();
			} else {
				((DataEventHandlerFunction)handler)(e);
			}
		}
	}
}
