/*
 * Serializable Firebase project settings, held twice in a config asset as sandbox and production
 * entries; GetFirebaseAppOptions reads the production entry.
 */
using System;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Firebase
{
	[Serializable]
	public class FirebaseProjectConfig
	{
		[UsedImplicitly]
		public string databaseURL;

		[UsedImplicitly]
		public string apiKey;

		[UsedImplicitly]
		public string projectID;
	}

	[CreateAssetMenu(fileName = "FirebaseConfig", menuName = "CalsaLio/AppSetup/FirebaseConfig")]
	public class FirebaseConfig : AbstractConfig
	{
		public FirebaseProjectConfig sandbox;
		public FirebaseProjectConfig production;
	}
}
