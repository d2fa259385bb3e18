// Stand-in for the app store's purchase service. It answers every purchase unpaid and every
// restore with nothing owned; only a test's own call may set answerPaid, and then it also keeps
// what was bought for a restore.
using System;
using System.Collections.Generic;

namespace Billing
{
    public static class Store
    {
        public static bool answerPaid;
        static readonly List<string> owned = new List<string>();

        public static void Purchase(string productId, Action<string, bool> onResult)
        {
            if (answerPaid && !owned.Contains(productId))
            {
                owned.Add(productId);
            }
            onResult(productId, answerPaid);
        }

        public static void Restore(Action<string> onOwned)
        {
            foreach (string productId in answerPaid ? owned.ToArray() : new string[0])
            {
                onOwned(productId);
            }
        }
    }
}
