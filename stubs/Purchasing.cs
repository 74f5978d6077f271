// Stand-in for Unity IAP's codeless store listener (UnityEngine.Purchasing). A billing service is
// not rebuilt: no store is reachable, so initialisation is answered on a later frame with false.
// Only a test's own call, setting storeAnswersForTest, makes it answer true.
using System;

namespace UnityEngine.Purchasing
{
    public class CodelessIAPStoreListener
    {
        static CodelessIAPStoreListener instance;
        public static bool storeAnswersForTest;
        public static CodelessIAPStoreListener Instance => instance ??= new CodelessIAPStoreListener();
        public static bool initializationComplete { get; private set; }
        public event Action<bool> onInitializedEvent;

        public static void InitializePurchasing()
        {
            Host.later.Add(() =>
            {
                initializationComplete = storeAnswersForTest;
                Instance.onInitializedEvent?.Invoke(storeAnswersForTest);
            });
        }

        internal static void Reset()
        {
            instance = null;
            storeAnswersForTest = initializationComplete = false;
        }
    }
}
