/*
 * Stands in for Prime31.Utils: logObject writes an object, or each key and value of a dictionary,
 * to the log.
 */
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IDictionary dict = obj as IDictionary;
			if (dict == null)
			{
				Debug.Log(obj == null ? "null" : obj.ToString());
				return;
			}
			foreach (DictionaryEntry e in dict)
				Debug.Log(e.Key + ": " + e.Value);
		}
	}
}
