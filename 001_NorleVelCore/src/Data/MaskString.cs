/*
 * Formats text against a mask in which each '#' is a slot for one input character and every other
 * character is a literal kept at its position. The constructor records the literals by index.
 * GetWithoutMask strips literals found at their own positions. GetWithMask first strips the input,
 * then rebuilds it by walking the mask.
 */
using System.Collections.Generic;
using System.Text;

namespace NorleVel.Core.Data
{
    public class MaskString
    {
        /// <summary>
        /// Mask literals keyed by their index in the mask; '#' positions have no entry.
        /// </summary>
        private Dictionary<int, char> maskChars;
        private int maskLength;

        public MaskString (string mask)
        {
            ParseMask (mask);
        }

        /// <summary>
        /// Example with mask "(###) ###" and input "123456": the output is "(123) 456". The loop
        /// stops once the input runs out, so "12" gives "(12", and characters beyond the last slot
        /// are dropped.
        /// </summary>
        public string GetWithMask (string input)
        {
            StringBuilder output = new StringBuilder ();
            int inputIdx = 0;
            string inputNoMask = GetWithoutMask (input);
            if (string.IsNullOrEmpty (inputNoMask))
                return inputNoMask;

            for (int maskIdx = 0; maskIdx < maskLength; maskIdx++) {
                if (inputNoMask.Length == inputIdx)
                    break;
                if (maskChars.ContainsKey (maskIdx)) {
                    output.Append (maskChars [maskIdx]);
                } else {
                    if (inputNoMask.Length > inputIdx) {
                        output.Append (inputNoMask [inputIdx]);
                        inputIdx++;
                    }
                }
            }
            return output.ToString ();
        }

        public string GetWithoutMask (string input)
        {
            StringBuilder sb = new StringBuilder ();

            if (string.IsNullOrEmpty (input))
                return input;

            for (int i = 0; i < input.Length; i++) {
                if (maskChars.ContainsKey (i) && maskChars [i] == input [i])
                    continue;
                sb.Append (input [i]);
            }

            return sb.ToString ();
        }

        private void ParseMask (string mask)
        {
            maskChars = new Dictionary<int, char> ();
            maskLength = mask.Length;
            for (int i = 0; i < maskLength; i++) {
                if (mask [i] != '#') {
                    maskChars.Add (i, mask [i]);
                }
            }
        }
    }
}
