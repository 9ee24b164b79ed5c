/// This is a simple example of ArrayList extension methods for Unity JS that may help minimize annoyances.
using System.Collections;
using System.Collections.Generic;

public static class ArrayListExtensions {
	public static List<T> ToList<T>(this ArrayList arrayList){
 
		List<T> list = new List<T>(arrayList.Count);
 
		// Each element is cast to T; a mismatched element throws InvalidCastException.
		foreach (T element in arrayList){
          		list.Add(element);
      }	
      	return list;
	}
}
