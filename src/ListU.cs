/*
 * Set-like list over a UnityScript Array. Add appends an object only when BuscarArray does not
 * find it, so no duplicates enter through Add, and each Add or Search scans the whole array
 * linearly.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ListU {
	
	public UnityScript.Lang.Array array;
	
	public ListU() {
		array = new UnityScript.Lang.Array();
	}
	
	public virtual void Add (object obj) {
		
		if (BuscarArray(obj) == -1) array.Add(obj);
		
	}
	
	public virtual void Remove (object obj) {
		
		array.Remove(obj);
		
	}
	
	public virtual void RemoveAt (object index) {
		
		array.RemoveAt(System.Convert.ToInt32(index));
		
	}
	
	public virtual int Size () {
		
		return array.length;
		
	}
	
	public virtual bool Search (object obj) {
		
		return BuscarArray(obj) > -1;
		
	}
	
	/// <summary>
	/// Returns the zero-based index of the first element that object.Equals matches, or -1; a null
	/// argument matches a null element.
	/// </summary>
	public virtual int BuscarArray(object @object) {
		
		int cont = 0;
		foreach ( object elemento in array) {

			if (object.Equals(elemento, @object)) {
				return cont;
			}
			cont++;
		}
		return -1;
	}
	
}
