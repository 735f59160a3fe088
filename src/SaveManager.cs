/*
 * Persists data in two ways: the User list as XML in saved.dat under the persistent data path, and
 * two integer counters in PlayerPrefs that GameManager reads and increments.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public static class SaveManager
{
	public static string SavePath = Application.persistentDataPath + "/saved.dat";
	public static User user;
	public static List<User> Users = new List<User>();

	internal const string GAMEPLAYCOUNT_KEY = "playcount";
	internal const string TREASUREBOXHELP_KEY = "teasurebochelp";

	public static void SaveUsers(){
		// The current user joins the list the first time it is saved.
		if(!Users.Contains(user)){
			Users.Add(user);
		}
		XmlSerializer serializer = new XmlSerializer(typeof(List<User>));
		// File.Create replaces the whole file on each save.
		FileStream file = File.Create(SavePath);
		serializer.Serialize(file, Users);
		file.Close();
	}

	public static void LoadUsers(){
		if(File.Exists(SavePath)){
			XmlSerializer serializer = new XmlSerializer(typeof(List<User>));
			FileStream file = File.Open(SavePath, FileMode.Open);
			XmlReaderSettings settings = new XmlReaderSettings();
			// Reading prohibits DTDs and resolves no external resources; CloseInput closes the
			// file stream when the reader is disposed.
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			settings.CloseInput = true;
			using (XmlReader reader = XmlReader.Create(file, settings))
			{
				Users = (List<User>)serializer.Deserialize(reader);
			}
			file.Close();
		}else {
			Debug.Log ("Save file not exist.");
			// Without a file, a default user is created but not added to Users; SaveUsers adds it
			// later.
			user = new User ();
			user.user_name = "Test User";
			user.id = "testidxxx";
		}
	}

	public static int loadGamePlaySeenCount()
	{
		// A missing key reads as 0.
		return PlayerPrefs.GetInt(GAMEPLAYCOUNT_KEY, 0);
	}

	public static void saveGamePlayCount(int count)
	{
		PlayerPrefs.SetInt(GAMEPLAYCOUNT_KEY, count);
		// Save writes the change to disk immediately.
		PlayerPrefs.Save();
	}

	public static int loadTreasureBoxHelp()
	{
		return PlayerPrefs.GetInt(TREASUREBOXHELP_KEY, 0);
	}

	public static void saveTreasureBoxHelp(int count)
	{
		PlayerPrefs.SetInt(TREASUREBOXHELP_KEY, count);
		PlayerPrefs.Save();
	}

}
