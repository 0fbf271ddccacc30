using System;
using System.Collections.Generic;
using System.Text;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// The text of an answer, one "key: value" line per pair, that the return screen saves and
    /// copies.
    /// </summary>
    public class PelrizoPairCollectionStringifier
    {
        private readonly List<PelrizoPair> pairs;

        public PelrizoPairCollectionStringifier(List<PelrizoPair> pairs)
        {
            this.pairs = pairs;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (pairs != null)
                foreach (PelrizoPair pair in pairs)
                    sb.Append(pair.Key).Append(": ").Append(pair.Value).Append(Environment.NewLine);
            return sb.ToString();
        }
    }
}
