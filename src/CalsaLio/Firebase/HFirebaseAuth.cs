/*
 * Gets FirebaseAuth for the shared app on first access, so HFirebaseApp.Create must already have
 * run; Reset disposes the instance and forgets it.
 */
using Firebase.Auth;
using UnityEngine;

namespace CalsaLio.Firebase
{
	public static class HFirebaseAuth
	{
		static FirebaseAuth instance;

		public static FirebaseAuth Instance => instance ?? (instance = FirebaseAuth.GetAuth(HFirebaseApp.Instance));

		public static void Reset()
		{
			if (instance == null)
			{
				Debug.LogFormat("[FirebaseAuth] Instance is null.");
				return;
			}

			instance.Dispose();
			instance = null;
		}
	}
}
