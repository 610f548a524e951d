// Stand-in for the push-notification plugin: its events, the push service that hands out a registration id,
// the game's app server that records it, and the phone's toast and share sheet, all inside this process.
using System;
using System.Collections.Generic;

public class SELLATOEvent
{
	public object _data;
}

public class EventHandler
{
	public static readonly EventHandler Instance = new EventHandler();
	readonly Dictionary<string, Action<SELLATOEvent>> listeners = new Dictionary<string, Action<SELLATOEvent>>();

	public void addEventListener(string type, Action<SELLATOEvent> listener)
	{
		listeners.TryGetValue(type, out Action<SELLATOEvent> old);
		listeners[type] = old + listener;
	}

	/// <summary>Raises an event, as the plug-in does when the phone or the push service sends one.</summary>
	public void dispatch(string type, object data)
	{
		if (listeners.TryGetValue(type, out Action<SELLATOEvent> listener))
			listener(new SELLATOEvent { _data = data });
	}

	public void ShareText() => Console.WriteLine("Shared text");

	public void SharePicture() => Console.WriteLine("Shared picture");

	public void ShareMail() => Console.WriteLine("Shared mail");
}

public static class Utils
{
	static string registrationId;

	public static void Initialize() => registrationId = null;

	/// <summary>The push service: the phone's account, then a registration id made from the sender ids.</summary>
	public static void Register(string[] senderIds)
	{
		EventHandler.Instance.dispatch("OnGetAccount", Environment.UserName + "@localhost");
		registrationId = "reg:" + string.Join(",", senderIds);
		EventHandler.Instance.dispatch("OnRegistered", registrationId);
	}

	public static bool IsRegistered() => registrationId != null;

	/// <summary>The game's app server: records the device's id with the player's email.</summary>
	public static void RegisterOnSever(string id, string email)
	{
		Console.WriteLine("App server registered " + id + " for " + email);
		EventHandler.Instance.dispatch("OnRegisterOnSever", id);
	}

	public static void ShowToast(string text) => Console.WriteLine("Toast: " + text);
}
