/*
 * Computes the edit distance between two strings and turns it into a similarity score from 0 to 1,
 * which the folder scan in SearchService uses for unsharp text matching.
 */
using System;

namespace pink.main
{
	public class LevenshteinDistance
	{
        public static int measure(string s, string t)
        {
            int n = s.Length;
            int m = t.Length;
            // Cell d[i, j] holds the distance between the first i characters of s and the first j
            // characters of t, so the answer ends up in d[n, m].
            int[,] d = new int[n + 1, m + 1];

            // Step 1
            if (n == 0)
            {
                return m;
            }

            if (m == 0)
            {
                return n;
            }

            // Step 2

            for (int i = 0; i <= n; d[i, 0] = i++)
            {
            }

            for (int j = 0; j <= m; d[0, j] = j++)
            {
            }

            // Step 3

            for (int i = 1; i <= n; i++)
            {
                //Step 4

                for (int j = 1; j <= m; j++)
                {
                    // Step 5

                    int cost = (t.Substring(j - 1, 1) == s.Substring(i - 1, 1) ? 0 : 1);

                    // Step 6

                    d[i, j] =
                        Math.Min(
                            Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                            d[i - 1, j - 1] + cost);
                }
            }
            // Step 7

            return d[n, m];
        }

        public static double match(string tag, string val)
        {
            int d = measure(tag, val);

            if (val.Length > 0)
            {
                // Dividing by the longer length keeps the score between 0 and 1, since the
                // distance never exceeds that length. For example, "cat" against "cut" gives d =
                // 1, so the score is 1 - 1/3 ≈ 0.67.
                return 1.0 - (double)d / Math.Max(val.Length, tag.Length);
            }
        	else if (tag.Length > 0)
        		return 0.0;
        	else
        		return 1.0;
        }
    }
}
