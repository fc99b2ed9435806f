/*
 * Receives Bolt network events and routes game and profile data into the menu and game UI. Carrom
 * data events are placed in a reused Hashtable under "KEYNAME" and passed to
 * OnRealTimeMessageReceived. The server handles client-to-server events, and clients handle
 * server-to-client ones. Profile-picture events go to receivedProfileData, which dispatches on a
 * prefix: SIZE allocates an image buffer, DATA chunks fill it in arrival order, and a full buffer
 * is decoded into the opponent texture. SessionListUpdated turns a client's session list into host
 * grid items and rebuilds them only when the host ids change.
 */
using UnityEngine;
using Bolt;
using UdpKit;
using System.Collections.Generic;
using System;
using ExitGames.Client.Photon;

[BoltGlobalBehaviour()]
public class NetworkCallbacks : Bolt.GlobalEventListener
{
	/// <summary>
	/// Host ids from the last non-empty session list, in list order, compared with each new list.
	/// Null means there is nothing to compare against, which forces a rebuild.
	/// </summary>
	private List<string> oldList = new List<string>();
	public Hashtable hashTable;
	/// <summary>
	/// Sized by the latest valid SIZE message. It stays null until then, and DATA chunks arriving
	/// while it is null are dropped.
	/// </summary>
	byte[] profileImagebyte;
	/// <summary>
	/// Next write position in profileImagebyte. It is reset to 0 by each valid SIZE message and
	/// equals the buffer length once the image is complete.
	/// </summary>
	int index = 0;
	/// <summary>
	/// Counts consecutive empty session lists on a client. Only the second one in a row clears the
	/// host grid, and any non-empty list resets it.
	/// </summary>
	int flag=0;
	public override void BoltStartBegin ()
	{
		Debug.Log("==============NetworkCallbacks GlobalEventListener BoltStartBegin=================");
	}
		
	public override void SceneLoadLocalDone(string map)
	{   
		Debug.Log("==============NetworkCallbacks SceneLoadLocalDone=================");
	}

	public override void SceneLoadRemoteDone(BoltConnection connection )
	{
		Debug.Log("==============NetworkCallbacks SceneLoadRemoteDone=================");
	}

	public override void EntityAttached(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks EntityAttached=================");
	}

	public override void EntityDetached(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks EntityDetached=================");
	}

	public override void EntityFrozen(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks EntityFrozen=================");
	}

	public override void EntityReceived(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks EntityReceived=================");
	}

	public override void EntityThawed(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks EntityThawed=================");
	}

	public override void ControlOfEntityLost(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks ControlOfEntityLost=================");
	}

	public override void ControlOfEntityGained(BoltEntity entity)
	{
		Debug.Log("==============NetworkCallbacks ControlOfEntityGained=================");
	}
	//call this for receiving data from server for client
	public override void OnEvent(CarromServerToClients evnt) {
		if (BoltNetwork.isClient)
		{ 
			if (hashTable == null)
			{
				hashTable = new Hashtable();
			}
			else{
				// Removing the previous entry first keeps the following Add from throwing on a
				// duplicate key, so the table holds exactly one entry per event.
				hashTable.Remove("KEYNAME");
			}
			hashTable.Add("KEYNAME",evnt.carromdata);
			MainMenuUI.instance.googlePlayScript.OnRealTimeMessageReceived(hashTable);
		}
	}
	//call this for receiving data from client for server
	public override void OnEvent(CarromClientsToServer evnt) {
		if (BoltNetwork.isServer) {
			if (hashTable == null)
			{
				hashTable = new Hashtable();
			}
			else{
				hashTable.Remove("KEYNAME");
			}
			hashTable.Add("KEYNAME",evnt.carromdata);
			MainMenuUI.instance.googlePlayScript.OnRealTimeMessageReceived(hashTable);
		}
	}
	//call this for receiving data from client for server profilepicture
	public override void OnEvent(ClientsToServerProfilePicture data) {
		if (BoltNetwork.isServer) {
			receivedProfileData (data.pictureData);
		}
	}

	/// <summary>
	/// Expects SIZE before the DATA chunks of one picture. NAME and GAME_TYPE do not depend on the
	/// buffer and can arrive at any time.
	/// </summary>
	void receivedProfileData(string data){
		if (data.StartsWith ("DATA"+PhotonBoltScript.separator)) {
			string[] arry = data.Split (new string[] {PhotonBoltScript.separator}, System.StringSplitOptions.None);
			if (profileImagebyte == null || arry.Length < 2) {
				return;
			}
			// The chunk after the separator is decimal byte values joined by '|'. For example,
			// "12|0|255" writes three bytes at index, index+1 and index+2.
			string[] strearry = arry [1].Split ("|" [0]);
			for (int i = 0; i < strearry.Length; i++) {
				// Values past the end of the buffer are discarded. A token that is not a number
				// from 0 to 255 makes byte.Parse throw, which leaves the buffer partly filled.
				if (index < 0 || index >= profileImagebyte.Length) {
					break;
				}
				profileImagebyte [index] = byte.Parse (strearry [i]);
				index++;
			}
			// With SIZE:5, a chunk of three values and then a chunk of two bring index to 5, and
			// the image is decoded here. LoadImage resizes the 4x4 texture to the decoded image's
			// dimensions.
			if (profileImagebyte.Length == index) {
				Texture2D tex = new Texture2D (4, 4, TextureFormat.ARGB32, false);
				tex.LoadImage (profileImagebyte);
				CONTROLLER.OpponentTexture = tex;
				MainMenuUI.instance.OpponentProfileTexture.mainTexture = tex;
				for( int i = 0; i < 2; i++ ){
					MainMenuUI.instance.googlePlayScript.GameScreenAITexture[i].mainTexture = CONTROLLER.OpponentTexture;
				}
			}
		} else if (data.StartsWith ("SIZE:")) {
			string[] arry = data.Split ((":"[0]));
			int size;
			// A missing, non-numeric or negative size returns early, so the previous buffer and
			// write position are kept.
			if (arry.Length < 2 || !int.TryParse (arry [1], out size) || size < 0) {
				return;
			}
			if (profileImagebyte != null) {
				profileImagebyte = null;
			}
			profileImagebyte = new byte[size];

			index = 0;


		} else if (data.StartsWith ("NAME:")) {
			string[] arry = data.Split ((":"[0]));
			// Split on ':' keeps only the text before a second colon: "NAME:Sam:X" gives "Sam". A
			// missing or blank name keeps "Opponent".
			CONTROLLER.OpponentName = "Opponent";
			if (arry.Length > 1) {
				if (arry [1].Trim ().Length > 0)
					CONTROLLER.OpponentName = arry [1];
			}
			Debug.Log ("CONTROLLER.OpponentName======================================" + CONTROLLER.OpponentName);
			if (CONTROLLER.OpponentName == "USER" || CONTROLLER.OpponentName == string.Empty) {
				CONTROLLER.OpponentName = "OPPONENT";
			}
			MainMenuUI.instance.OpponentplayerName.text = CONTROLLER.OpponentName;
			MainMenuUI.instance.AIName.text = CONTROLLER.OpponentName;

			for( int i = 0; i < 2; i++ ){
				MainMenuUI.instance.googlePlayScript.GameScreenAIName[i].text = CONTROLLER.OpponentName;
			}
		
		} else if (data.StartsWith ("GAME_TYPE:")) {
			// Both the controller mode and the menu selection receive the text after the first
			// colon.
			string[] arry = data.Split ((":"[0]));
			CONTROLLER.gameMode = arry [1];;
			MainMenuUI.instance.SelectedGameType= arry [1];
		}
	}

	//call this for receiving data from server for client Clients
	public override void OnEvent(ServerToClientsProfilePicture data) {
		if (BoltNetwork.isClient) {
			receivedProfileData (data.pictureData);
		}
	}
	/// <summary>
	/// Starting with an empty list makes the first non-empty session list differ in count, so it
	/// always builds the grid.
	/// </summary>
	public override void ZeusConnected(UdpEndPoint endpoint)
	{
		Debug.Log("===================NetworkCallbacks GlobalEventListener ZeusConnected==================");
		if (oldList != null) {
			oldList.Clear ();
			oldList = null;
		}
		oldList = new List<string> ();
	}

	public void requestSessionList() {
		if(PhotonBoltScript.instance.manualConnectLocalMultiplayer.activeSelf==false && PhotonBoltScript.instance.localMultiplayerJoinScreen)
		{
		}
	}

	public override void ZeusConnectFailed(UdpEndPoint endpoint)
	{
		Debug.Log("===================NetworkCallbacks GlobalEventListener ZeusConnectFailed==================");
	}

	public override void ZeusDisconnected(UdpEndPoint endpoint)
	{
		Debug.Log("===================NetworkCallbacks GlobalEventListener ZeusDisconnected==================");
	}

	public override void ZeusNatProbeResult(NatFeatures features)
	{
		Debug.Log("===================NetworkCallbacks GlobalEventListener ZeusNatProbeResult==================");
	}
	/// <summary>
	/// Runs only for clients. It rebuilds the host grid from BoltNetwork.SessionList when the
	/// ordered host ids differ from oldList or when no grid list exists.
	/// </summary>
	public override void SessionListUpdated(Map <Guid, UdpSession> sessionList)
	{
		Debug.Log("===================NetworkCallbacks GlobalEventListener SessionList==================");
		if (PhotonBoltScript.isClient) {
			// The first empty update is tolerated. Since the count is still 0, the else branch
			// below also runs after this block and leaves uiGridItems null, which forces a rebuild
			// on the next non-empty list.
			if (BoltNetwork.SessionList.Count == 0) {
				flag += 1;
				if (flag > 1) {
					flag = 0;
					PhotonBoltScript.instance.loadingLabel.SetActive (false);
					if (PhotonBoltScript.instance.uiGridItems != null) {
						foreach (GameObject item in PhotonBoltScript.instance.uiGridItems) {
							NGUITools.Destroy (item);
						}
						PhotonBoltScript.instance.uiGridItems.Clear ();
					}
					PhotonBoltScript.instance.uiGridItems = null;
					PhotonBoltScript.instance.uiGridItems = new List<GameObject> ();
					PhotonBoltScript.instance.manualConnectLocalMultiplayerActive ();
					if (oldList != null) {
						oldList.Clear ();
						oldList = null;
					}
				}
			}
			foreach (var item in BoltNetwork.SessionList) {
				Debug.Log ("item.Value.HostName=====km.." + item.Value.HostName);
				Debug.Log ("item.Value.ConnectionsMax=====km.." + item.Value.ConnectionsMax);
				Debug.Log ("item.Value.ConnectionsCurrent=====km.." + item.Value.ConnectionsCurrent);
			}
			if (BoltNetwork.SessionList.Count > 0) {
				flag = 0;
				List<string> tempList = new List<string> ();
				// HostName holds '='-separated fields, and field 1 is the host user id. For
				// example, "g=u1=Ann=pic" contributes "u1"; names with fewer than two fields are
				// skipped.
				foreach (var item in BoltNetwork.SessionList) {
					if (item.Value.HostName != null) {
						string[] test = item.Value.HostName.Split ("=" [0]);
						if (test.Length >= 2) {
							Debug.Log ("player:" + test [1]);
							tempList.Add (test [1]);
						}
					}
				}
				bool newPlayerFound = false;

				Debug.Log ("sessionlistoldlistandtemplist....."+(oldList != null ? oldList.Count : 0)+tempList.Count);
				// The comparison is order-sensitive, so the same ids in a different order count as
				// a change. Different counts always count as a change.
				if (oldList != null && oldList.Count == tempList.Count) {
					for (byte i = 0; i < oldList.Count; i++) {
						if (!oldList [i].Equals (tempList [i])) {

							Debug.Log("newPlayerFound....."+("1")+oldList[i]+"... "+tempList[i]);
							newPlayerFound = true;
							break;
						}
					}
				} else {
				Debug.Log("newPlayerFound....."+"2");

					newPlayerFound = true;
				}
				// This happens when sessions exist but none has a parseable HostName. Equal zero
				// counts would otherwise report no change.
				if (oldList != null && oldList.Count == 0 && tempList.Count == 0) {
				Debug.Log("newPlayerFound....."+"3"+oldList.Count);
					newPlayerFound = true;
				}
				if (PhotonBoltScript.instance.uiGridItems == null) {
					newPlayerFound = true;
				}

				// Snapshot the current ids so the next update compares against this list.
				oldList = new List<string> ();
				for (byte i = 0; i < tempList.Count; i++) {
					oldList.Add (tempList [i]);
				}

				Debug.Log ("sessionlistoldlistandtemplist.....1"+oldList.Count+tempList.Count);
				tempList.Clear ();
				tempList = null;
				Debug.Log ("isNewPlayerFound==========="+newPlayerFound);
				if (newPlayerFound) {

					if (PhotonBoltScript.instance.uiGridItems != null) {
						foreach (GameObject item in PhotonBoltScript.instance.uiGridItems) {
							NGUITools.Destroy (item);
						}
						PhotonBoltScript.instance.uiGridItems.Clear ();
					}
					PhotonBoltScript.instance.uiGridItems = null;
					PhotonBoltScript.instance.uiGridItems = new List<GameObject> ();
					string userId=null;
					PhotonBoltScript.instance.loadingLabel.SetActive (false);
					foreach (var item in BoltNetwork.SessionList) {
						// Only sessions with no current connections are offered. They also need at
						// least four fields: id, user id, name and image URL, in that order.
						if (item.Value.HostName != null && item.Value.ConnectionsCurrent == 0) {
							string[] test = item.Value.HostName.Split ("=" [0]);
							if (test.Length >= 4) {
								string gpId=test [0];
								userId=test [1];
								string name=test [2];
								string imageUrl= test [3];
								PhotonBoltScript.instance.listOfHostUsers (userId,name,imageUrl);
							}
						}
					}
				}
			} else {
				//if clientsessionlist is 0
				if (PhotonBoltScript.instance.uiGridItems != null) {
					foreach (GameObject item in PhotonBoltScript.instance.uiGridItems) {
						NGUITools.Destroy (item);
					}
					PhotonBoltScript.instance.uiGridItems.Clear ();
				}
				PhotonBoltScript.instance.uiGridItems = null;
			}
		}
	}

	//called when the actual connect to a host failed. 


	public override void SessionConnectFailed(UdpSession session, IProtocolToken token)
	{
		// Only logs; a failed connect does not change the host grid or any state here.
		Debug.Log("===================NetworkCallbacks GlobalEventListener SessionConnectFailed==================");
	}
}
