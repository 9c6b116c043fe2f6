/*
 * Bridges file storage to Android through Unity's Java interop. ReadFully reads a local file into
 * bytes, and SaveAndroidJava writes bytes to a private file of the current activity, doing nothing
 * when not on Android. LoadAndroidJava reads a file through Java streams into a rewound
 * MemoryStream, and GetAtualDir returns the absolute path of the internal or external files
 * directory. Save and load errors are logged and swallowed, and a failed load returns null.
 */
using System;
using UnityEngine;
using System.IO;

using System.Diagnostics;

namespace pt.quartz.pieces.users{
	public class PersistentAndroidJava {

		public static byte[] ReadFully(string path)
		{
			FileStream fs =  System.IO.File.OpenRead (path);
			
			// Copies in 16 KB chunks until Read returns 0 at the end of the file.
			byte[] buffer = new byte[16*1024];
			using (MemoryStream ms = new MemoryStream())
			{
				int read;
				while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}

				fs.Close();

				return ms.ToArray();
			}
		}

		public static void SaveAndroidJava(string path,string filename){
			SaveAndroidJava (ReadFully (path), filename);
		}

		public static void SaveAndroidJava(byte[] data,string filename){
			if(Application.platform != RuntimePlatform.Android){
				return;
			}

			try{

				AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

				// Reads the Android MODE_PRIVATE constant through the activity, so the file is
				// visible only to this app.
				int MODE_PRIVATE = activity.GetStatic<int>("MODE_PRIVATE");
				// openFileOutput creates or replaces the named file in the app's internal files
				// directory.
				AndroidJavaObject filestream = activity.Call<AndroidJavaObject>("openFileOutput", filename, MODE_PRIVATE);

				
				filestream.Call("write",data);
				filestream.Call("close");
				
				UnityEngine.Debug.Log ("Saved with permission MODE_PRIVATE!");
				
			}catch(Exception ex){
				UnityEngine.Debug.Log ("Not Saved with permission MODE_PRIVATE! Exeception: ");
				UnityEngine.Debug.Log(ex.ToString());
				UnityEngine.Debug.Log(ex.StackTrace);
			}
		}

		public static Stream LoadAndroidJava(string dir,string filename){
			//Try AndroidJava
			
			try{
				AndroidJavaObject filestream = new AndroidJavaObject("java.io.File",dir,filename);
				AndroidJavaObject fileInputStream = new AndroidJavaObject("java.io.FileInputStream", filestream);
				AndroidJavaObject bos = new AndroidJavaObject("java.io.ByteArrayOutputStream");
				
				int available = fileInputStream.Call<int>("available");

				Stream stream_1 = new MemoryStream();

				
				// Reads one byte per Java call until read returns -1 at the end of the stream.
				int b;
				
				//Read all file
				while((b=fileInputStream.Call<int>("read")) != -1){
					stream_1.WriteByte ((byte)b);
				}
				
				fileInputStream.Call("close");
				// Rewinds the stream so the caller's deserializer starts at the first byte.
				stream_1.Position = 0;
				
				UnityEngine.Debug.Log ("Read external file!");
				return stream_1;
			}catch(Exception ex){
				UnityEngine.Debug.Log ("Error reading external file: ");
				UnityEngine.Debug.Log(ex.ToString());
				UnityEngine.Debug.Log(ex.StackTrace);
			}

			return null;

		}

		public static string GetAtualInternalDir(){
			return GetAtualDir (false);
		}

		public static string GetAtualExternalDir(){
		
			return GetAtualDir (true);
		}

		private static string GetAtualDir(bool external){

			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			
			//Method to get dir string
			string method = external?"getExternalFilesDir":"getFilesDir";
			
			//If external the option is NULL
			
			//Get dir object
			
			AndroidJavaObject atualDir;
			if(external){
				// getExternalFilesDir takes a type argument, and null asks for the root of the
				// app's external files directory.
				atualDir = activity.Call<AndroidJavaObject>(method,null);
			}else{
				atualDir = activity.Call<AndroidJavaObject>(method);
			}
			
			// canWrite is only logged; an unwritable directory is still returned.
			bool canWrite = atualDir.Call<bool>("canWrite");
			
			UnityEngine.Debug.Log("You can write: "+canWrite.ToString());

			//Absolute dir in string
			string absolutePath = atualDir.Call<string>("getAbsolutePath");


			UnityEngine.Debug.Log("Absolute path to write: "+absolutePath);

			return absolutePath;
		}
	}
}
