using System.Collections.Generic;

public static class RandomExtensions
{
    /// <summary>
    /// Fisher-Yates shuffle of the list in place.
    /// </summary>
    public static void Shuffle<T>(this System.Random random, IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = random.Next(i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }
}
