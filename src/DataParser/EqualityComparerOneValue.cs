/*
 * Compares JSON tokens by the value of one named property, so Distinct keeps one token per value;
 * null tokens, or a first token without that property, never match.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace DataParser
{
    // Public class to be used by linq Distinct to prevent duplicates
    public class EqualityComparerOneValue : IEqualityComparer<JToken>
    {

        public string Name { get; set; }

        public EqualityComparerOneValue(string valueName)
        {
            Name = valueName;
        }

        public bool Equals(JToken x, JToken y)
        { 
            if (x == null || y == null)
            {
                return false;
            }

            if (x[Name] == null)
            {
                return false;
            }

            return x[Name].Equals(y[Name]);
        }

        public int GetHashCode(JToken obj)
        {
            // Returns the comparer's own hash, the same for every token, so Distinct settles
            // duplicates by Equals alone.
            return base.GetHashCode();
        }
    }
}
