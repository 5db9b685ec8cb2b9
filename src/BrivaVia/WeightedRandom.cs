using System.Collections.Generic;
using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// Draws items at random, each with a chance proportional to its weight. The same item may be
    /// added more than once; an item with no positive weight is never drawn.
    /// </summary>
    public class WeightedRandom<T>
    {
        private readonly List<KeyValuePair<T, float>> items = new List<KeyValuePair<T, float>>();
        private float totalWeight;

        public void AddWeight(T item, float weight)
        {
            if (weight <= 0f)
                return;
            items.Add(new KeyValuePair<T, float>(item, weight));
            totalWeight += weight;
        }

        /// <summary>
        /// With nothing to draw from it gives default(T).
        /// </summary>
        public T Next()
        {
            float r = Random.Range(0f, totalWeight);
            T last = default(T);
            foreach (var item in items)
            {
                last = item.Key;
                if (r < item.Value)
                    return item.Key;
                r -= item.Value;
            }
            // Reached only when r lands on the very top of the range.
            return last;
        }
    }
}
