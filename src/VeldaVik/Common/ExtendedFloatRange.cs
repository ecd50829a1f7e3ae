/*
 * Piecewise-linear curve over serialized points, which the lookup assumes are ordered by ascending
 * x.
 */
using System;
using System.Linq;
using UnityEngine;

namespace VeldaVik.Common
{
    [Serializable]
    public class ExtendedFloatRange
    {
        public Vector2[] Points;

        public float First => Points.First().y;
        public float Last => Points.Last().y;

        /// <summary>
        /// With points (0,0) and (10,100), x = 5 interpolates to 50, x below 0 returns 0, and x of
        /// 10 or more returns 100. No points gives 0.
        /// </summary>
        public float GetValue(float x)
        {
            if (Points == null || Points.Length <= 0)
                return 0f;

            var first = Points.First();
            if (x < first.x)
                return first.y;

            for (int i = 1; i < Points.Length; i++)
            {
                var point = Points[i];
                if (x < point.x)
                {
                    var prevPoint = Points[i - 1];
                    // t runs from 0 at the previous point to just under 1 here, since x is below
                    // point.x.
                    var t = (x - prevPoint.x) / (point.x - prevPoint.x);
                    return Mathf.Lerp(prevPoint.y, point.y, t);
                }
            }

            return Points.Last().y;
        }
        
        public void Multiply(float ratio)
        {
            for (var i = 0; i < Points.Length; i++) 
                Points[i] = new Vector2(Points[i].x, Points[i].y * ratio);
        }
    }
}
