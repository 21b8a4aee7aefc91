/*
 * Static helpers that read LitJson data as a dictionary only when it is a JSON object. For null or
 * non-object input they return false or null and do not throw.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class BrainCloudJsonHelper : MonoBehaviour {

	public static bool JsonDataContainsKey(JsonData data, string key) {
		
		bool containsKey = false;
		
		if (data == null) return containsKey;

		if(!data.IsObject) return false;
		
		IDictionary d = data as IDictionary;
		
		if(d == null) return false;
		
		if(d.Contains(key)) {
			containsKey = true;
		}
		
		return containsKey;
	}

	public static IDictionary getDictionaryFromJsonData(JsonData data) {

		if(data == null) return null;
		
		if (!data.IsObject) return null;
		
		return data as IDictionary;
	}

	/// <summary>
	/// A null dictionary gives false, so the result of getDictionaryFromJsonData can be passed in
	/// directly.
	/// </summary>
	public static bool tDictionaryContainsKey(IDictionary tdictionary, string key) {
		if(tdictionary == null) return false;
		if(tdictionary.Contains(key)) return true;
		return false;
	}



}
