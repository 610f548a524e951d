/*
 * Starts push-message registration and relays its results into this component. Start initializes
 * Utils, subscribes a handler for each named event on the EventHandler singleton, then runs a
 * coroutine that pings a fixed address and, if the ping completes within two seconds, registers
 * with the sender IDs. The OnRegistered handler then sends the registration ID to the server
 * together with the email last stored by OnGetAccount, so an account event arriving later leaves
 * the default single-space email in that request. Most handlers log their data, and several
 * overwrite _text with the latest result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[ExecuteInEditMode]
public class GCM : MonoBehaviour {

	private bool isConnected;
	string[] SENDER_IDS = new string[] {"YOUR_GCM_SENDER_ID"};
	private string _text = "(null)";
	private string email= " ";

	private void Start(){

		// Tạo phiên bản đối tượng
		Utils.Initialize();
		
		// NotederEvents(Cần thiết khi muốn update giao diện)
		EventHandler.Instance.addEventListener("OnError", OnErrorCallBack);
		EventHandler.Instance.addEventListener("OnMessage", OnMessageCallback);
		EventHandler.Instance.addEventListener("OnRegistered", OnRegisteredCallback);
		EventHandler.Instance.addEventListener("OnUnregistered", OnUnregisteredCallback);
		EventHandler.Instance.addEventListener("OnGetAccount", OnGetAccountCallback);
		EventHandler.Instance.addEventListener("OnDeleteMessages", OnDeleteMessagesCallback);
		EventHandler.Instance.addEventListener("OnRegisterOnSever", OnRegisterOnSeverCallback);

		StartCoroutine (CheckConnectionToMasterServer ());
	}

	private void Update(){
	}


	/// <summary>
	/// Pings repeatedly forever, giving each ping two seconds of summed frame time; on timeout
	/// fTimer ends above the limit, so isConnected stays false until a later ping completes in
	/// time.
	/// </summary>
	private IEnumerator TestConnection() {
		float fTimer = 0;
		const float fMaxTime = 2.0f;
		
		for(;;) {
			Ping oPing= new Ping("173.194.127.233");
			fTimer = 0;
			
			while(!oPing.isDone) {
				fTimer += Time.deltaTime;
				if(fTimer > fMaxTime) {
					isConnected = false;
					break;
				}
				yield return null;
			}
			
			if(fTimer <= fMaxTime)
				isConnected = true;
			
			yield return null;
		}
	}

	private IEnumerator CheckConnectionToMasterServer()
	{	
		Ping pingMasterServer = new Ping("173.194.127.233"); // Kết nối internet;
		Debug.Log(pingMasterServer.ip);
		float startTime = Time.time;

		// Polls once per frame and stops either when the ping completes or when two seconds of
		// game time have passed.
		while (!pingMasterServer.isDone && Time.time - startTime < 2.0f) {
			yield return null;
		}

		// Checked again because the loop above may have ended on the timeout instead.
		if (pingMasterServer.isDone) {
			Utils.Register(SENDER_IDS);
			Utils.IsRegistered();
			Debug.Log("Successed");

		}
		else {
			// On timeout it only waits briefly and logs; no retry follows, so registration is not
			// attempted again.
			yield return new WaitForSeconds(0.1f);
			Debug.Log("UnSuccessed");
		}
		
		
	}

	/// <summary>
	/// Test error event
	/// </summary>
	private void OnErrorCallBack(SELLATOEvent e)
	{
		Debug.Log("OnErrorCallback :" + e._data);
		_text = (string)e._data;
	}
	
	/// <summary>
	/// Handler message event
	/// </summary>
	private void OnMessageCallback(SELLATOEvent e)
	{
		// Event message
		Dictionary<string, object> dict = (Dictionary<string, object>)e._data;
		// Rebuilds _text from the payload, so {title: Hi} yields "Message:", then "title=Hi", each
		// followed by a newline; a payload that is not a Dictionary<string, object> throws on the
		// cast.
		_text = "Message: " + Environment.NewLine;
		foreach (String key in dict.Keys) {
			this._text += key + "=" + dict[key] + Environment.NewLine;
		}

		Debug.Log("Message!!!" + _text);
	}
	
	/// <summary>
	/// OnRegisteredCallback event
	/// </summary>
	private void OnRegisteredCallback(SELLATOEvent e)
	{
		// Event registration
		string registrationID = (string)e._data;

		Debug.Log("Registered!!! " + registrationID);
		_text = "Registered" + registrationID;

		// Đăng ký device Id trên sever;
		if (PlayerPrefs.GetString (registrationID, String.Empty) == String.Empty) {
			// The registration ID is its own PlayerPrefs key, so each ID is sent to the server
			// once per device; the key is written only after the call.
			Utils.RegisterOnSever (registrationID, email);
			PlayerPrefs.SetString(registrationID, registrationID);
		}

	}
	
	/// <summary>
	/// OnUnregisteredCallback event
	/// </summary>
	private void OnUnregisteredCallback(SELLATOEvent e)
	{
		_text = (string) e._data;
		string registrationID = (string)e._data;
		Debug.Log("Unregistered!!! " + registrationID);
	}
	
	/// <summary>
	/// OnDeleteMessagesCallback event
	/// </summary>
	private void OnDeleteMessagesCallback(SELLATOEvent e)
	{
		// Unboxing throws if the payload is not a boxed int.
		int messageType = (int)e._data;
		Debug.Log("DeleteMessages!!! " + messageType);
	}
	
	/// <summary>
	/// OnGetAccountCallback event
	/// </summary>
	private void OnGetAccountCallback(SELLATOEvent e)
	{
		email = (string)e._data;
	}

	/// <summary>
	/// OnRegisterOnSeverCallback event
	/// </summary>
	private void OnRegisterOnSeverCallback(SELLATOEvent e)
	{
		Utils.ShowToast("sellato");

	}
}
