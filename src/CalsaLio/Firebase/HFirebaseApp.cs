/*
 * Holds one named Firebase app for the whole program. Create must run before Instance is read. It
 * reuses an app already registered under the name, or else creates one from the config's
 * production options. It logs instead of throwing on failure or on a second call. Reset only drops
 * the static reference and does not dispose the app.
 */
using System;
using Firebase;
using UnityEngine;

namespace CalsaLio.Firebase
{
	public static class HFirebaseApp
	{
		private const string DORRANIA_BLAST_APP = "huuugeblast";
		
		static FirebaseApp instance;

		public static void Create(FirebaseConfig config)
		{
			if (instance != null)
			{
				Debug.LogError("[HFirebaseApp] FirebaseApp already exists.");
				return;
			}
			try
			{
				if (FirebaseApp.GetInstance(DORRANIA_BLAST_APP) != null)
				{
					instance = FirebaseApp.GetInstance(DORRANIA_BLAST_APP);
				}
				else
				{
					instance = FirebaseApp.Create(config.GetFirebaseAppOptions(), DORRANIA_BLAST_APP);
				}
			}
			catch (Exception ex)
			{
				Debug.LogErrorFormat("[HFirebaseApp] Exception caught {0}", ex);
			}
		}

		public static FirebaseApp Instance
		{
			get
			{
				if (instance == null)
				{
					Debug.LogError("[HFirebaseApp] FirebaseApp is null. It needs to be created first using HFirebaseApp.Create().");
				}

				return instance;
			}
		}

		public static void Reset()
		{
			if (instance == null)
			{
				Debug.LogError("[HFirebaseApp] FirebaseApp is null. It seems it was removed earlier than expected. Please fix.");
				return;
			}

			instance = null;
		}
	}
}
