// Stand-in for the app store's billing, which can't be reached here: every purchase answers
// unpaid and a restore finds nothing, unless the host's own call (a test's) says otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AppStore
{
    public static class Billing
    {
        static bool answersPaid;
        static readonly List<string> owned = new List<string>();

        /// <summary>Asks the store for the product; the answer says whether it was paid.</summary>
        public static void Purchase(string productId, Action<string, bool> onAnswer)
        {
            Debug.Log("Store: " + productId + (answersPaid ? " paid" : " not paid"));
            if (answersPaid && !owned.Contains(productId)) owned.Add(productId);
            onAnswer(productId, answersPaid);
        }

        /// <summary>The products bought before.</summary>
        public static string[] Restore() { return owned.ToArray(); }

        /// <summary>Host side, for tests only: makes later purchases answer paid.</summary>
        public static void AnswerPaid(bool paid) { answersPaid = paid; }

        internal static void Reset()
        {
            answersPaid = false;
            owned.Clear();
        }
    }
}
