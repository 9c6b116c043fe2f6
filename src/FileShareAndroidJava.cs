/*
 * Exposes a static Share method that takes a path and whose body is empty.
 */
using UnityEngine;

using pt.quartz.pieces.users;

public class FileShareAndroidJava {

	public FileShareAndroidJava ()
	{
	}
	public static void Share(string path){
    }
}
