/*
 * Orders Transform objects by name using string CompareTo.
 */
using UnityEngine;
using System.Collections;

public class GameObjectNameComparer : IComparer
{
	int IComparer.Compare(object a, object b)
	{
		return((Transform)a).name.CompareTo(((Transform)b).name);
	}
}
