/*
 * Compares JSON tokens by the values of two named properties, and both must match for a duplicate;
 * null tokens, or a first token missing either property, never match.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace DataParser
{
    // Public class to be used by linq Distinct to prevent duplicates
    public class EqualityComparerTwoValue : IEqualityComparer<JToken>
    {

        public string Name1 { get; set; }
        public string Name2 { get; set; }

        public EqualityComparerTwoValue(string valueName1, string valueName2)
        {
            Name1 = valueName1;
            Name2 = valueName2;
        }

        public bool Equals(JToken x, JToken y)
        {
            if (x == null || y == null)
            {
                return false;
            }

            if (x[Name1] == null || x[Name2] == null)
            {
                return false;
            }

            return x[Name1].Equals(y[Name1]) && x[Name2].Equals(y[Name2]);
        }

        public int GetHashCode(JToken obj)
        {
            // Returns the comparer's own hash, identical for every token, so Distinct decides
            // duplicates by Equals alone.
            return base.GetHashCode();
        }
    }
}
