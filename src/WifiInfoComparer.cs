using System;
using System.Collections.Generic;

namespace WifiScanner
{
    public class WifiInfoComparer : IEqualityComparer<WifiInfo>
    {
        /// <summary>
        /// This defers to WifiInfo.Equals, so two items match when their mac strings are equal.
        /// </summary>
        public bool Equals(WifiInfo x, WifiInfo y)
        {
            // Two items are equal if their mac adresses are equal.
            return x.Equals(y);
        }

        public int GetHashCode(WifiInfo obj)
        {
            return obj.GetHashCode();
        }
    }
}
