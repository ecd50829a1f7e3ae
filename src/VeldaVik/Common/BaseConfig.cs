/*
 * Lets a config asset overwrite its fields from a JSON string.
 */
using UnityEngine;

namespace VeldaVik.Common
{
	public class BaseConfig : ScriptableObject
	{
		public void ApplyJson(string json)
		{
			if (string.IsNullOrEmpty(json))
			{
				return;
			}

			// Fields absent from the JSON keep their values; null or empty input returns earlier
			// and changes nothing.
			JsonUtility.FromJsonOverwrite(json, this);
			Debug.LogFormat("[Config] Json applied to config successfully.");
		}
	}
}
