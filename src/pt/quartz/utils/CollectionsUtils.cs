using System.Collections.Generic;
using System;
namespace pt.quartz.utils{
	public class CollectionsUtils {
		public CollectionsUtils () {

		}

		/// <summary>
		/// Values that cannot be cast to T become null in the list.
		/// </summary>
		public static List<T> DicToList<F, T>(Dictionary<object, F> dic) where T : class{
			List<T> list = new List<T>();
			
			foreach(KeyValuePair<object, F> kvp in dic)
			{
				
				T t = Convert.ChangeType(kvp.Value, typeof(T)) as T;
				list.Add(t);
			}

			return list;
		}

		/// <summary>
		/// The key is read from a public field named propKey; a duplicate key throws
		/// ArgumentException.
		/// </summary>
		public static Dictionary<object, T> ListToDic<F,T>(List<F> list, string propKey) where T : class{
			Dictionary<object, T> dictionary = new Dictionary<object, T>();
			
			foreach(F info in list){
				T t = Convert.ChangeType(info, typeof(T)) as T;
				
				object value = IEnumerableSearch.GetFieldValue(info,propKey);
				dictionary.Add(value, t);
			}
			
			return dictionary;
		}
	}
}
