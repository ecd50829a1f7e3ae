/*
 * Gets the FirebaseDatabase for the shared app on first access, which needs HFirebaseApp.Create
 * first; Reset forgets it without disposing.
 */
using Firebase.Database;
using UnityEngine;

namespace CalsaLio.Firebase
{
	public static class HFirebaseDatabase
	{
		static FirebaseDatabase instance;

		public static FirebaseDatabase Instance => instance ?? (instance = FirebaseDatabase.GetInstance(HFirebaseApp.Instance));

		public static void Reset()
		{
			if (instance == null)
			{
				Debug.LogFormat("[FirebaseDatabase] Instance is null.");
				return;
			}

			instance = null;
		}
	}
}
