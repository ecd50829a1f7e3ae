using CalsaLio.Windows;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.API
{
    /// <summary>
    /// The root of the framework half: its Awake makes and starts the context.
    /// </summary>
    public class SolriFen : ContextView
    {
        public WindowsList windowsList;

        private AudioSource sfxSource;

        public static EconomyApi Economy => HApi.Economy;

        /// <summary>The AudioSource for sound effects, added when the object has none.</summary>
        public AudioSource SfxSource
        {
            get
            {
                if (sfxSource == null)
                    sfxSource = GetComponent<AudioSource>();
                if (sfxSource == null)
                    sfxSource = gameObject.AddComponent<AudioSource>();
                return sfxSource;
            }
        }

        protected override void Awake()
        {
            context = new SolriFenContext(this).Start();
        }
    }
}
