// Stand-in for Unity Localization (UnityEngine.ResourceManagement.AsyncOperations): an operation handle that is already done, usable in a coroutine yield.
using System.Collections;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        internal AsyncOperationHandle(TObject result)
        {
            Result = result;
        }

        public TObject Result { get; }

        public bool IsDone
        {
            get { return true; }
        }

        object IEnumerator.Current
        {
            get { return null; }
        }

        bool IEnumerator.MoveNext()
        {
            return false;
        }

        void IEnumerator.Reset()
        {
        }
    }
}
