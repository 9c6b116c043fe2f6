/*
 * Root object stored in the users file: the user list, the next-id counter and a version number.
 */
using System;
using System.Collections.Generic;

namespace pt.quartz.pieces.users{

	[Serializable]
	public class UsersSerializable {
		public List <LUserSerializable> users;
		public int idAutoIncrement;

		//version of serialization
		public int version;

		public UsersSerializable ()
		{
		}
	}
}
