// Stands in for the iTween plug-in's path component: a named list of points, found by its name,
// for iTween.MoveTo to follow.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable()
	{
		if (pathName != null)
		{
			paths[pathName] = this;
		}
	}

	void OnDisable()
	{
		iTweenPath registered;
		if (pathName != null && paths.TryGetValue(pathName, out registered) && ReferenceEquals(registered, this))
		{
			paths.Remove(pathName);
		}
	}

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		if (requestedName != null && paths.TryGetValue(requestedName, out path))
		{
			return path.nodes.ToArray();
		}
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}

	public static Vector3[] GetPathReversed(string requestedName)
	{
		Vector3[] points = GetPath(requestedName);
		if (points != null)
		{
			Array.Reverse(points);
		}
		return points;
	}
}
