// Stand-in for the Firebase Unity SDK (Firebase.FirebaseApp and AppOptions, Firebase.Auth.FirebaseAuth,
// Firebase.Database.FirebaseDatabase): named app instances and one auth / database object per app; no network.
using System;
using System.Collections.Generic;

namespace Firebase
{
    public sealed class AppOptions
    {
        public Uri DatabaseUrl { get; set; }
        public string ApiKey { get; set; }
        public string ProjectId { get; set; }
    }

    public sealed class FirebaseApp
    {
        private static readonly Dictionary<string, FirebaseApp> apps = new Dictionary<string, FirebaseApp>();

        internal Auth.FirebaseAuth auth;
        internal Database.FirebaseDatabase database;

        private FirebaseApp()
        {
        }

        public static FirebaseApp GetInstance(string name)
        {
            return apps.TryGetValue(name, out var app) ? app : null;
        }

        /// <summary>
        /// options are ignored: the app keeps none of them and nothing connects, unlike the SDK,
        /// which uses them to reach the project.
        /// </summary>
        public static FirebaseApp Create(AppOptions options, string name)
        {
            return apps[name] = new FirebaseApp();
        }
    }
}

namespace Firebase.Auth
{
    public sealed class FirebaseAuth : IDisposable
    {
        private FirebaseAuth(FirebaseApp app)
        {
            App = app;
        }

        public FirebaseApp App { get; }

        public static FirebaseAuth GetAuth(FirebaseApp app)
        {
            return app.auth ?? (app.auth = new FirebaseAuth(app));
        }

        public void Dispose()
        {
            if (App.auth == this)
                App.auth = null;
        }
    }
}

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        private FirebaseDatabase()
        {
        }

        public static FirebaseDatabase GetInstance(FirebaseApp app)
        {
            return app.database ?? (app.database = new FirebaseDatabase());
        }
    }
}
