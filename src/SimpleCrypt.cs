/*
 * Stores strings, ints and floats in PlayerPrefs as text. Each ASCII byte of the value is written
 * in decimal, and the bytes are joined by separators picked at random. Reads split the text back
 * into bytes and parse the result. Ints and floats pass through ToString on write and int.Parse or
 * float.Parse on read. Get overloads with a default return it only when the key is absent. Those
 * without a default decode whatever PlayerPrefs returns for a missing key.
 */
using UnityEngine;

public static class SimpleCrypt {

	/// <summary>
	/// Each separator starts with '!' or '#', which never occur in the decimal numbers, so a match
	/// cannot begin inside a byte value.
	/// </summary>
	static string[] stringSeparators = new string[] { "!#<031>?", "#<029>!", "#<920>#", "#<820##", "#<075>#" };
	static string empty_string = "$%$";

	static bool debug_enabled = false;

	public static bool HasKey ( string key ) {
		return PlayerPrefs.HasKey ( key );
	}

	/// <summary>
	/// Every type is saved through PlayerPrefs.SetString, so HasKey sees these keys but
	/// PlayerPrefs.GetInt or GetFloat would not read them back.
	/// </summary>
	public static void SetString ( string key, string value ) {

		if ( debug_enabled ) {
			Debug.Log ( "setstring key " + key + " value " + value );
		}
		string ex_string = stringToASCII ( value );

		PlayerPrefs.SetString ( key, ex_string );
	}
	
	public static void SetFloat ( string key, float value ) {

		string ex_string = floatToASCII ( value );

		PlayerPrefs.SetString ( key, ex_string );
	}
	
	public static void SetInt ( string key, int value ) {

		string ex_string = intToASCII ( value );

		PlayerPrefs.SetString ( key, ex_string );
	}
	
	public static string GetString ( string key ) {
		
		if ( debug_enabled ) {
			Debug.Log ( "getstring key " + key );
		}
		return getStringFromASCII ( PlayerPrefs.GetString ( key ) );
	}
	
	public static string GetString ( string key, string default_value ) {
		if ( debug_enabled ) {
			Debug.Log ( "getstring key " + key + " default value " + default_value );
		}
		
		if ( PlayerPrefs.HasKey ( key ) ) {
			return getStringFromASCII ( PlayerPrefs.GetString ( key ) );
		}
		return default_value;
	}
	
	public static int GetInt ( string key ) {

		if ( debug_enabled ) {
			Debug.Log ( "getint start " + key );
		}
		return getIntFromASCII ( PlayerPrefs.GetString ( key ) );
	}
	
	public static int GetInt ( string key, int default_value ) {
		if ( debug_enabled ) {
			Debug.Log ( "getint start " + key + " default value " + default_value );
		}
		if ( PlayerPrefs.HasKey ( key ) == true ) {			
			if ( debug_enabled ) {
				Debug.Log ( "HAS KEY , VALUE IS " + PlayerPrefs.GetString ( key ) );
			}
			return getIntFromASCII ( PlayerPrefs.GetString ( key ) );
		} 
		else {
			if ( debug_enabled ) {
				Debug.Log ( " NO KEY! RETURNING DEFAULT");
			}
			return default_value;
		}
	}	
	
	public static float GetFloat ( string key ) {

		if ( debug_enabled ) {
			Debug.Log ( "getfloat start " + key );
		}
		return getFloatFromASCII ( PlayerPrefs.GetString ( key ) );
	}
	
	public static float GetFloat ( string key, float default_value ) {
		
		if ( debug_enabled ) {
			Debug.Log ( "getfloat start " + key );
		}
		if ( PlayerPrefs.HasKey ( key ) ) {

			return getFloatFromASCII ( PlayerPrefs.GetString ( key ) );

		}
		return default_value;
	}

	static string floatToASCII ( float input ) {
		if ( debug_enabled ) {
			Debug.Log ( "floatToASCII start " + input );
		}
		
		return stringToASCII ( input.ToString () );
	}


	static string intToASCII ( int input ) {
		if ( debug_enabled ) {
			Debug.Log ( "intToASCII start " + input );
		}
		
		return stringToASCII ( input.ToString () );
	}
	
	static string longToASCII ( long input ) {
		if ( debug_enabled ) {
			Debug.Log ( "longToASCII start " + input );
		}
		
		return stringToASCII ( input.ToString () );
	}

	static string stringToASCII ( string input ) {

		if ( debug_enabled ) {
			Debug.Log ( "stringToASCII start " + input + " input length " + input.Length );
		}

		bool first = true;
		
		string result = string.Empty;
		
		byte[] tempBytes;
		// ASCII encoding turns any non-ASCII character into '?' (63), so such characters do not
		// survive a round trip.
		tempBytes = System.Text.Encoding.ASCII.GetBytes(input);
		
		
		// Example: "12" becomes bytes 49 and 50, stored as "49", one separator, then "50".
		for ( int i = 0; i < tempBytes.Length; ++i ) {
			
			if ( first ) {
				result += tempBytes[i].ToString ();
				first = false;
				
			} else {
				
				// Random.Range with int bounds excludes its maximum, so with five separators the
				// index is 0 to 3.
				int randomSep = System.Convert.ToInt32 ( Random.Range ( 0, stringSeparators.Length - 1 ) );
				
				result += stringSeparators [ randomSep ] + tempBytes [ i ].ToString ();
			}			
			
		}

		return result;
	}

	static string getStringFromASCII ( string input ) {

		if ( debug_enabled ) {
			Debug.Log ( "getStringFromASCII start " + input + " length " + input.Length );
		}

		// PlayerPrefs returns an empty string for a missing key, and this returns it unchanged
		// instead of parsing it.
		if ( input.Length == 0 ) {
			return string.Empty;
		}

		string result = string.Empty;
		string[] tempChars = input.Split ( stringSeparators, System.StringSplitOptions.None );
		
		for ( int i = 0; i < tempChars.Length; ++i ) {
			if ( debug_enabled ) {
				Debug.Log ( "char : " + tempChars[i] );
			}
			
			// Each piece holds one byte value, for example 49 becomes '1'.
			string newChar = System.Convert.ToChar ( int.Parse ( tempChars[i] ) ).ToString ();
			
			result += newChar;

		}

		return result;
	}

	static float getFloatFromASCII ( string input ) {
		if ( debug_enabled ) {
			Debug.Log ( "getFloatFromASCII " + input );
		}

		// For a missing key, the empty text reaches float.Parse, which throws FormatException. The
		// GetFloat overload without a default therefore needs the key to exist.
		return float.Parse ( getStringFromASCII ( input ) );
	}

	static int getIntFromASCII ( string input ) {
		if ( debug_enabled ) {
			Debug.Log ( "getIntFromASCII " + input );
		}

		string newInput = getStringFromASCII ( input );

		// A missing or empty value reads as 0.
		if ( newInput == string.Empty ) {
			newInput = "0";
		}

		return int.Parse ( newInput );
	}

	static long getLongFromASCII ( string input ) {
		if ( debug_enabled ) {
			Debug.Log ( "getLongFromASCII " + input );
		}
		
		return long.Parse ( getStringFromASCII ( input ) );
	}
	
}
