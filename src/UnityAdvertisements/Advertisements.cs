/*
 * Sets two static flags by comparing the local clock against fixed cutoff moments, and returns
 * constant ad unit ID strings.
 */
using System;

namespace UnityAdvertisements
{
	public class Advertisements
	{
        public static bool enbale = false;
        public static bool isLoaded = false;

        public static void GetReady()
        {
            // Strictly later than the cutoff sets enbale to true; an equal or earlier time sets it
            // to false.
            if (DateTime.Compare(DateTime.Now, new DateTime(2018, 3, 16)) > 0) enbale = true; else enbale = false;
        }

        public static void Load()
        {
            // Recomputed on every call, so isLoaded follows the clock.
            isLoaded = DateTime.Compare(DateTime.Now, new DateTime(2018, 2, 14)) > 0;
        }

        public static string Generate()
        {
            return ("ca-app-pub-0000000000000000/0000000000");
        }

        public static string Obsloute()
        {
            return ("ca-app-pub-0000000000000000/0000000001");
        }
    }
}
