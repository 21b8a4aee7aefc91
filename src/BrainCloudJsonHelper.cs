using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System.Collections;

public class BrainCloudJsonHelper : MonoBehaviour {

	/// <summary>
	/// Returns false for null, for non-object JSON or for a missing key, so callers can check a key
	/// before indexing.
	/// </summary>
	public static bool JsonDataContainsKey(JsonData data, string key) {
		
		bool b = false;
		
		if (data == null) return b;

		if(!data.IsObject) return false;
		
		IDictionary d = data as IDictionary;
		
		if(d == null) return false;
		
		if(d.Contains(key)) {
			b = true;
		}
		
		return b;
	}

	/// <summary>
	/// Returns null unless data is a JSON object. tDictionaryContainsKey treats a null dictionary
	/// as having no keys.
	/// </summary>
	public static IDictionary getDictionaryFromJsonData(JsonData data) {

		if(data == null) return null;
		
		if (!data.IsObject) return null;
		
		IDictionary jsonDict = data as IDictionary;
		return jsonDict;
	}

	public static bool tDictionaryContainsKey(IDictionary tdictionary, string key) {
		if(tdictionary == null) return false;
		if(tdictionary.Contains(key)) return true;
		return false;
	}



}
