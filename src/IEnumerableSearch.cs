/*
 * Reflection helpers that return the first element of a sequence whose public field or property,
 * named by a string, equals a given value, or null when none matches. They also read or write a
 * public field by name, and count a sequence by walking it.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

public class IEnumerableSearch {
	public IEnumerableSearch () {
	}
	
	public static T GetObjectByFieldValue<T>(Object searchBy, IEnumerable<T> enumearable, string propValue) where T : class {
		Object value;
		
		foreach(Object obj in enumearable){
			value = IEnumerableSearch.GetFieldValue(obj, propValue);
			
			// The element's value is the receiver of Equals, compared against searchBy.
			if (value.Equals(searchBy)){
				return obj as T;
			}
		}
		return null;
	}

	public static T GetObjectByPorpertieValue<T>(Object searchBy, IEnumerable<T> enumearable, string propertie) where T : class {
		Object value;
		
		foreach(Object obj in enumearable){
			value = IEnumerableSearch.GetPropertieValue(obj, propertie);
			
			if (value.Equals(searchBy)){
				return obj as T;
			}
		}
		return null;
	}
	
	public static Object GetFieldValue(Object src, string fieldName){
		Type type = src.GetType();		
		// This GetField overload finds public fields only.
		FieldInfo fieldInfo = type.GetField(fieldName);		
		return fieldInfo.GetValue(src);
	}

	public static Object GetPropertieValue(Object src, string fieldName){
		Type type = src.GetType();		
		PropertyInfo fieldInfo = type.GetProperty(fieldName);		
		return fieldInfo.GetValue(src, null);
	}
	
	public static void SetFieldValue(Object src, string fieldName, Object value){
		Type type = src.GetType();		
		FieldInfo fieldInfo = type.GetField(fieldName);		
		fieldInfo.SetValue(src, value);
	}
	
	public static int GetCountOfIEnumerable<T>(IEnumerable<T> enumearable){
		int count = 0;
		
		foreach(T obj in enumearable){
			++count;
		}
		return count;
	}
}
