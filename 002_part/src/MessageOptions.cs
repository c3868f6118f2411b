/*
 * Serializable lists of message strings, value kinds and values of each kind (objects, text,
 * floats, 2D and 3D vectors); with no methods, callers decide how entries line up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class MessageOptions
{
	
	#region enum
	public enum ValueType
	{
		None,
		Object,
		Text,
		Numeric,
		Vector2,
		Vector3,
	}
	#endregion
		
	public List<String> message = new List<String>();
	public List<ValueType> type = new List<ValueType>();
	public List<UnityEngine.Object> obj = new List<UnityEngine.Object>();
	public List<string> text = new List<string>();
	public List<float> num = new List<float>();
	public List<Vector2> vect2 = new List<Vector2>();
	public List<Vector3> vect3 = new List<Vector3>();
}
