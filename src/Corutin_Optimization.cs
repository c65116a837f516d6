/*
 * Caches Unity yield instructions so coroutines reuse one WaitForSeconds per distinct duration
 * instead of allocating a new one on each wait. WaitForSeconds looks up the duration in a
 * dictionary keyed by float value. On a miss it creates, stores and returns a new instance.
 */
using System.Collections;
using System.Collections.Generic;
  
using UnityEngine;

namespace Corutin_Optimization {
    internal static class YieldInstructionCache
    {
        public static readonly WaitForEndOfFrame WaitForEndOfFrame = new WaitForEndOfFrame();
        public static readonly WaitForFixedUpdate WaitForFixedUpdate = new WaitForFixedUpdate();

        private static readonly Dictionary<float, WaitForSeconds> _timeInterval = new Dictionary<float, WaitForSeconds>(new FloatComparer());

        public static WaitForSeconds WaitForSeconds(float seconds)
        {
            WaitForSeconds wfs;
            if (!_timeInterval.TryGetValue(seconds, out wfs))
                _timeInterval.Add(seconds, wfs = new WaitForSeconds(seconds));
            return wfs;
        }


        /// <summary>
        /// Keys match on exact float equality, so 0.1f and 0.10000001f get separate cached entries.
        /// </summary>
        private class FloatComparer : IEqualityComparer<float>
        {
            public bool Equals(float x, float y)
            {
                return x == y;
            }
            public int GetHashCode(float obj)
            {
                return obj.GetHashCode();
            }
        }
    }

}
