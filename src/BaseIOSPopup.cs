/*
 * Declares a popup type that extends EventDispatcher with title and message strings.
 */
using UnityEngine;

public class BaseIOSPopup : EventDispatcher  {

	public string title;
	public string message;
}
