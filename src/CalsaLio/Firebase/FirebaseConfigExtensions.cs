/*
 * Turns a FirebaseConfig into Firebase AppOptions built from its production project entry.
 */
using System;
using Firebase;
using CalsaLio.API;

namespace CalsaLio.Firebase
{
	public static class FirebaseConfigExtensions
	{
		public static AppOptions GetFirebaseAppOptions(this FirebaseConfig config)
		{
			return GetFirebaseAppOptions(config.production);
		}

		private static AppOptions GetFirebaseAppOptions(FirebaseProjectConfig projectConfig)
		{
			// new Uri throws if databaseURL is null or not a valid absolute URI; when called from
			// HFirebaseApp.Create, that exception is caught and logged.
			return new AppOptions
			{
				DatabaseUrl = new Uri(projectConfig.databaseURL),
				ApiKey      = projectConfig.apiKey,
				ProjectId   = projectConfig.projectID
			};
		}
	}
}
