using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace pt.quartz.pieces.users{

	/// <summary>
	/// Lets the formatter build only the types that a users file holds, so a file written by
	/// someone else can't make it build any other type.
	/// </summary>
	public class UsersSerializationBinder : SerializationBinder {
		private static readonly Type[] allowedTypes = {
			typeof(UsersSerializable), typeof(List<LUserSerializable>), typeof(LUserSerializable),
			typeof(List<IntObject>), typeof(IntObject), typeof(List<LevelPlayedSerializable>),
			typeof(LevelPlayedSerializable), typeof(SystemLanguage)
		};

		public override Type BindToType(string assemblyName, string typeName){
			foreach(Type type in allowedTypes){
				if(type.FullName.Equals(typeName)){
					return type;
				}
			}
			throw new SerializationException("Not a type of the users file: " + typeName);
		}
	}
}
