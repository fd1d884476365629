// Stands in for Prime31's helper class: writes an object to the log.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		// A list is written as its items.
		public static void logObject(object obj)
		{
			IList list = obj as IList;
			if (list == null)
			{
				Debug.Log(obj);
				return;
			}
			List<string> items = new List<string>();
			foreach (object item in list)
			{
				items.Add(item.ToString());
			}
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}
