/*
 * One sound entry: a play delay and its clips.
 */
using System;
using System.Linq;
using UnityEngine;

namespace VeldaVik.Effects
{
    [Serializable]
    public class AudioInfo
    {
        public float delay;
        public AudioClip[] clips;

        /// <summary>
        /// Needs a non-empty clips array, since First throws otherwise.
        /// </summary>
        public AudioClip GetAvailable => clips.First();
    }
}
