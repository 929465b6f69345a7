/*
 * Saves and restores player progress between the static GM fields and a binary file,
 * playerInfo.dat, under Application.persistentDataPath. SaveData copies each GM field into a
 * PlayerData and serializes it. LoadData deserializes through a binder that accepts only
 * PlayerData, ArrayList and int. It then pads the medal list to the current level count and merges
 * duplicate or zero-count items. When no file exists, LoadData resets GM to starting values; in
 * that case, or after any item merge, it calls SaveData so the file matches GM.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Data {

	sealed class PlayerDataBinder : SerializationBinder {
		/// <summary>
		/// Returning null keeps the default type lookup for the three allowed type names; any other
		/// name in the stream throws, so Deserialize fails instead of building that type.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName){
			if (typeName == typeof(PlayerData).FullName
			    || typeName == typeof(ArrayList).FullName
			    || typeName == typeof(int).FullName) {
				return null;
			}
			throw new SerializationException ("Unexpected type in save data: " + typeName);
		}
	}

	public static void SaveData(bool isPlaying=false){
		
		PlayerData data = new PlayerData ();
		
		data.numberLevelUnlocked = GM.numberLevelUnlock;
		data.listLevelMedal = GM.listMedalLevel;
		data.gamePlayed = GM.gamePlayed;
		data.totalCoin = GM.totalCoin;
		data.totalDiamond = GM.totalDiamond;
		data.enableSlash = GM.enableSlash;
		data.enableSuperSlash = GM.enableSuperSlash;
		data.enableAxe = GM.enableAxe;
		data.enableSuperAxe = GM.enableSuperAxe;
		data.enableBeam = GM.enableBeam;
		data.numberItem = GM.numberItem;
		// These are reference assignments, so the serialized lists are the same ArrayList objects
		// GM holds.
		data.listItem = GM.listItem;
		
		data.listNumberItem = GM.listNumberItem;
		data.isShared = GM.isShared;
		
		
		BinaryFormatter bf = new BinaryFormatter ();
		
		FileStream file;
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			file = File.Open (Application.persistentDataPath + "/playerInfo.dat" , FileMode.Open);
		} else {
			file = File.Create (Application.persistentDataPath + "/playerInfo.dat");
		}
		
		bf.Serialize (file, data);
		file.Close ();
		
	}
	
	public static void LoadData(){
		
		bool isChanged = false;
		
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new PlayerDataBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open) ;
			if(GM.debugText != null)
				GM.debugText.text ="exxist " + Application.persistentDataPath;
			PlayerData data;
			try {
				// The finally closes the stream even when the binder throws; the exception then
				// leaves LoadData before any GM field is assigned.
				data = (PlayerData)bf.Deserialize (file);
			} finally {
				file.Close ();
			}
			GM.numberLevelUnlock = data.numberLevelUnlocked;
			// Example: a saved list of 3 with totalLevel 5 gives an array of 6 holding the 3 saved
			// medals, then -1 at indexes 3 and 4; index 5 is not set by the loop and stays 0.
			if (data.listLevelMedal.Length < GM.totalLevel) {
				GM.listMedalLevel = new int[GM.totalLevel + 1];
				for (int i = 0; i < GM.totalLevel; i++) {
					if (i < data.listLevelMedal.Length) {
						GM.listMedalLevel [i] = data.listLevelMedal [i];
					} else {
						GM.listMedalLevel [i] = -1;
					}
				}
			} else {
				GM.listMedalLevel = data.listLevelMedal;
			}
			
			GM.gamePlayed = data.gamePlayed;
			GM.totalCoin = data.totalCoin;
			GM.totalDiamond = data.totalDiamond;
			GM.enableSlash = data.enableSlash;
			GM.enableSuperSlash = data.enableSuperSlash;
			GM.enableAxe = data.enableAxe;
			GM.enableSuperAxe = data.enableSuperAxe;
			GM.enableBeam = data.enableBeam;
			GM.numberItem = data.numberItem;
			// Cloning lets the merging below edit GM's lists without changing the deserialized
			// object.
			GM.listItem = (ArrayList)data.listItem.Clone ();
			GM.isShared = data.isShared;
			
			GM.listNumberItem = (ArrayList)data.listNumberItem.Clone ();
			
			// For each index i, every other entry with the same item id has its count added into i
			// and is marked for removal. Example: ids [5,7,5] with counts [2,1,3] become ids [5,7]
			// with counts [5,1] on the pass for i = 0.
			for (int i = 0; i < GM.listItem.Count; i++) {
				bool haveItem = false;
				// Rebuilt on each pass because removals shrink the lists.
				bool[] deleteItem = new bool[GM.listItem.Count];
				
				for (int j = 0; j < GM.listItem.Count; j++) {
					if(i!=j){
						if((int)GM.listItem[i] == (int)GM.listItem[j]){
							haveItem = true;
							deleteItem[j] = true;
							GM.listNumberItem[i] = (int)GM.listNumberItem[i]+(int)GM.listNumberItem[j];
							deleteItem[i] = (int)GM.listNumberItem[i] == 0;
						}}
					// Zero counts are dropped, even at index i itself, unless a later duplicate's
					// count merged into it makes it more than zero.
					if ((int)GM.listNumberItem[j] == 0){
						haveItem = true;
						deleteItem[j] = true;
					}
				}
				// Removing from the end keeps the lower indexes still marked for removal pointing
				// at the right entries.
				for (int j = deleteItem.Length-1; j >=0; j--) {
					if(deleteItem[j]){
						GM.listItem.RemoveAt(j);
						GM.listNumberItem.RemoveAt(j);
					}
				}
				
				if(haveItem){
					isChanged = true;
				}
			}
		} else {
			// With no save file the player starts with one level unlocked, every medal at -1, no
			// coins or diamonds, all weapons off and empty item lists.
			GM.numberLevelUnlock = 1;
			GM.listMedalLevel = new int[GM.totalLevel + 1];
			for (int i = 0; i < GM.totalLevel; i++) {
				GM.listMedalLevel [i] = -1;
			}
			GM.isShared = false;
			GM.gamePlayed = 0;
			GM.totalCoin = 0;
			GM.totalDiamond = 0;
			GM.enableSlash = false;
			GM.enableSuperSlash = false;
			GM.enableAxe = false;
			GM.enableSuperAxe = false;
			GM.enableBeam = false;
			GM.numberItem = 0;
			
			GM.listItem = new ArrayList (0);
			GM.listNumberItem = new ArrayList ();
			isChanged = true;
		}
		//this code is used to save data when chenge data's struct
		if (isChanged) {
			SaveData(false);
		}
	}
}
