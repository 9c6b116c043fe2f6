/*
 * Keeps local user profiles in memory, keyed by id, and stores them as one BinaryFormatter file in
 * the app's internal directory. The lazily created singleton loads that file on first use. Each
 * change calls SaveAndLoad, which writes the internal file, also writes an external copy for free
 * builds on Android, and reads the internal file back. MigrateFreeToPaid lets a paid build import
 * that external copy when it has no file of its own.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

using System.Runtime.Serialization.Formatters.Binary;
using pt.quartz.pieces.control;
using System;

namespace pt.quartz.pieces.users{
	public class LUserDataAccess {
		private Dictionary<int,LUserSerializable> usersDictionary;
		
		/// <summary>
		/// Next id to hand out; it is saved with the users so that ids stay unique across restarts.
		/// </summary>
		private int idAutoIncrement;

		private int SERIALIZE_VERSION;

		//Free app path
		public static string PATH_EXTERNAL_FREE_APP = GetFreeAppExternalPath();
		//Atual app path
		private static string PATH_ATUAL_APP = GetAtualInternalPath();
		
		private static LUserDataAccess userData;
		
		private LUserDataAccess(){}

		public int UsersNumber{
			get{return usersDictionary.Count;}
		}

		private List<LUserSerializable> UsersList{
			get{
				List<LUserSerializable> usersList = new List<LUserSerializable>();
				usersList.AddRange(usersDictionary.Values);
				return usersList;
			}
		}

		public LUser CreateUser(string name, string googleId,
		                        int hintsLeft,List<IntObject> configurations){

			// The new profile takes the current counter value, and the counter only grows, so the
			// id of a removed user is not handed out again.
			LUserSerializable u = new LUserSerializable(idAutoIncrement,name,googleId, hintsLeft,configurations);
			usersDictionary.Add(u.id,u);
			idAutoIncrement ++;
			
			// Persisting reloads the dictionary from disk, so u is no longer the stored object;
			// the returned LUser is built from u.
			SaveAndLoad();
			
			DebugLog("user created",(LUser)u);
			
			return (LUser)u;
		}

		private void DebugLog(string action,LUser u){
		}
		
		
		public void UpdateUser(LUser u){
			// The cast builds a new serializable copy of the user, and an id not yet present adds
			// an entry instead of replacing one.
			this.usersDictionary[u.Id] = (LUserSerializable)u;
			SaveAndLoad();
			DebugLog("user updated",u);
		}
		
		
		public void RemoveUser(int id){
			
			if(usersDictionary.ContainsKey(id)){
				usersDictionary.Remove(id);
				SaveAndLoad();
			}
			
		}
		
		
		public LUser GetFirstUser(){
			// Which user comes first depends on dictionary enumeration order; this throws when
			// there are no users.
			return (LUser)UsersList[0];
		}

		public LUser SearchUserByGooglePlusId(string googleId){
			foreach( LUserSerializable u in UsersList){
				if(u.googleId.Equals(googleId)){
					return (LUser)u;
				}
			}
			return null;
		}
		
		public void Save(string path){
			
			try{
				BinaryFormatter bf = new BinaryFormatter();
				using FileStream file = File.Create (path);
				
				// The counter and version are stored with the user list so Load can restore them.
				UsersSerializable data = new UsersSerializable();

				data.users = UsersList;
				data.idAutoIncrement = idAutoIncrement;
				data.version = SERIALIZE_VERSION;


				bf.Serialize(file, data);
				file.Close();
			}catch(Exception ex){
				// Failures are only logged, so callers get no signal that the write failed.
				UnityEngine.Debug.Log ("Not Saved data file! Exeception: ");
				UnityEngine.Debug.Log(ex.ToString());
				UnityEngine.Debug.Log(ex.StackTrace);

			}
			
		}
		
		public bool Load(string path){
			try{
				// State is reset before reading, so a missing or unreadable file leaves an empty
				// store with the counter at 0.
				usersDictionary = new Dictionary<int, LUserSerializable>();
				idAutoIncrement = 0;
				UnityEngine.Debug.Log("Load from"+path);

				if(File.Exists(path)){
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new UsersSerializationBinder();
					using FileStream file = File.OpenRead (path);
					UsersSerializable data = (UsersSerializable)bf.Deserialize(file);
					file.Close();

					idAutoIncrement = data.idAutoIncrement;
					
					foreach(LUserSerializable u in data.users){
						usersDictionary.Add(u.id,u);
					}

					// Returns true only when the file existed and was read; a missing file returns
					// false without an error.
					return true;
				}
			}catch(Exception ex){
				UnityEngine.Debug.Log ("Error on Migrate Free to Paid: ");
				UnityEngine.Debug.Log(ex.ToString());
				UnityEngine.Debug.Log(ex.StackTrace);
				// The next save writes over the unreadable file, so a copy keeps it.
				if(File.Exists(path)){
					File.Copy(path, path + ".bak", true);
				}
			}
			return false;
		}	
		
		public bool LoadFromPublicFile(string dir,string filename){
			//Try AndroidJava
			usersDictionary = new Dictionary<int, LUserSerializable>();
			idAutoIncrement = 0;
			using Stream stream = PersistentAndroidJava.LoadAndroidJava(dir,filename);

			if(stream == null){
				UnityEngine.Debug.Log("LoadAndroidJava returns null");
				return false;
			}

			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new UsersSerializationBinder();
			// Unlike in Load, deserialization errors here are not caught and reach the caller.
			UsersSerializable data = (UsersSerializable)bf.Deserialize(stream);
			stream.Close();
			
			idAutoIncrement = data.idAutoIncrement;
			
			foreach(LUserSerializable u in data.users){
				usersDictionary.Add(u.id,u);
			}
			
			return true;
		}

		public bool MigrateFreeToPaid(){
			if(MigrateFreeToPaid(PATH_EXTERNAL_FREE_APP)){
				return true;
			}

			return false;
		}

		public bool MigrateFreeToPaid(string publicFilePath){

			try{

				UnityEngine.Debug.Log ("ATUAL APP PATH: "+PATH_ATUAL_APP);
				
				UnityEngine.Debug.Log ("FREE APP PATH: "+publicFilePath);

				// Migration needs three things, checked in order: a file from the free app, no
				// internal file yet, and a paid build.
				if(!File.Exists(publicFilePath)){
					UnityEngine.Debug.Log ("Migration Canceled: There is not data saved by free app");
					return false;
				}
				
				//Verify if paid app dont have datas
				if(File.Exists(PATH_ATUAL_APP)){
					UnityEngine.Debug.Log ("Migration Canceled: This data of this app is not empty");
					return false;
				}
				
				if(GlobalConfigurations.appType != AppType.PAID){
					UnityEngine.Debug.Log ("Migration Canceled: This is a free version of app");
					return false;
				}
				
				
				// Load fills memory from the free app's file, and SaveAndLoad then writes it to
				// this app's internal path and reloads it.
				if(Load(publicFilePath)){
					//Save for atual app
					SaveAndLoad();
					return true;
					
				}
				
			}catch(Exception ex){
				UnityEngine.Debug.Log ("Error on Migrate Free to Paid: ");
				UnityEngine.Debug.Log(ex.ToString());
				UnityEngine.Debug.Log(ex.StackTrace);
				return false;
			}
			return false;
		}


		private static string GetAtualInternalPath(){
			return GetAtualInternalDir() + GlobalConfigurations.FILENAME_FREE_APP;
		}

		private static string GetAtualInternalDir(){
			
			return PersistentAndroidJava.GetAtualInternalDir();
		}

		private static string GetFreeAppExternalPath(){
			return GetFreeAppExternalDir() + GlobalConfigurations.FILENAME_FREE_APP_PUBLIC;
		}

		private static string GetFreeAppExternalDir(){
			// Derives the free app's external directory by replacing the paid package name in this
			// app's external path with the free one.
			return PersistentAndroidJava.GetAtualExternalDir()
							.Replace("pt.quartz.piecespaid","pt.quartz.pieces");
		}
		
		
		public static LUserDataAccess Instance (){
			// The first call creates the singleton and loads the internal file; later calls reuse
			// it.
			if(userData == null){
				userData = new LUserDataAccess();
				userData.Load(PATH_ATUAL_APP);
			}
			
			return userData;
		}
		
		public void SaveAndLoad(){
			// Writes first and then reloads, so memory reflects the internal file as it is read
			// back.
			Save(PATH_ATUAL_APP);
			SaveExternalFile();
			Load(PATH_ATUAL_APP);
		}

		public void SaveExternalFile(){
			// The external copy is written only by free builds on Android, where a paid build can
			// later find it for migration.
			if (Application.platform == RuntimePlatform.Android &&
			    GlobalConfigurations.appType == AppType.FREE) {
				
				Save (PATH_EXTERNAL_FREE_APP);
				UnityEngine.Debug.Log ("External file saved by FREE APP");
			}
		}
	}
}
