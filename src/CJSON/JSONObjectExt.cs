/*
 * Converts between plain .NET values and JSONObject trees. encode builds a tree with jsonObjectify
 * and prints it, while decode hands the text to the JSONObject constructor. jsonObjectify recurses
 * into lists and dictionaries, converting nested values depth-first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CJSON{
public class JSONObjectExt {
		
		public JSONObjectExt() {
			
		}
		
		public static string encode(object o) {
			JSONObject incomingStuff = jsonObjectify(o);
			return incomingStuff.print();
		}
		
		public static JSONObject decode(string encodedStr) {
			JSONObject incomingStuff = new JSONObject(encodedStr);
			return incomingStuff;
		}

		public static JSONObject jsonObjectify(object o) {
			JSONObject jsonObject = null;
			// A null argument throws here, including null list elements or dictionary values
			// reached by recursion.
			Type objectType = o.GetType ();
			
			// The type checks need an exact match, so subclasses or other dictionary types fall
			// through and return null.
			if (objectType == typeof(string)) {
				
				jsonObject = new JSONObject();
				jsonObject.type = JSONObject.Type.STRING;
				jsonObject.str = (string)o;
			} else if (objectType == typeof(ArrayList)) {
				
				jsonObject = new JSONObject();
				jsonObject.type = JSONObject.Type.ARRAY;
				
				ArrayList objectList = (ArrayList)o;
				foreach(object l in objectList) {
					jsonObject.Add (jsonObjectify(l));
				}
			} else if (objectType == typeof(Dictionary<string, object>)) {
				
				jsonObject = new JSONObject();
				jsonObject.type = JSONObject.Type.OBJECT;
				
				Dictionary<string, System.Object> dictValues = (Dictionary<string, System.Object>)o;
				foreach(KeyValuePair<string, System.Object> d in dictValues ) {
					// Fields are added in the dictionary's enumeration order.
					jsonObject.AddField (d.Key, jsonObjectify(d.Value));
				}
			} else if (objectType.IsPrimitive){
				
				if (typeof(System.Boolean) == objectType) {
					
					jsonObject = new JSONObject();
					jsonObject.type = JSONObject.Type.BOOL;
					jsonObject.b = (bool)o;
				} else {
					// Every non-bool primitive becomes a double, so an int 3 is stored as 3.0.
					double num = Convert.ToDouble (o);
					
					jsonObject = new JSONObject();
					jsonObject.type = JSONObject.Type.NUMBER;
					jsonObject.n = num;
				}
			}
			
			return jsonObject;
		}
	}
}
