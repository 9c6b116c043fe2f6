/*
 * Converts between object-keyed dictionaries and lists, casting each element to T with as, so an
 * element that is not a T becomes a null entry. ListToDic keys each element by a public field read
 * through reflection, and a repeated field value makes Add throw.
 */
using System.Collections.Generic;
using System;
namespace pt.quartz.utils{
	public class CollectionsUtils {
		public CollectionsUtils () {

		}

		public static List<T> DicToList<F, T>(Dictionary<object, F> dic) where T : class{
			List<T> list = new List<T>();
			
			foreach(KeyValuePair<object, F> kvp in dic)
			{
				
				T t = (object)kvp.Value as T;
				list.Add(t);
			}

			return list;
		}

		public static Dictionary<object, T> ListToDic<F,T>(List<F> list, string propKey) where T : class{
			Dictionary<object, T> dictionary = new Dictionary<object, T>();
			
			foreach(F info in list){
				T t = (object)info as T;
				
				object value = IEnumerableSearch.GetFieldValue(info,propKey);
				dictionary.Add(value, t);
			}
			
			return dictionary;
		}
	}
}
