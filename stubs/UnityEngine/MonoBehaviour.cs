// Stands in for Unity's MonoBehaviour: the script base class with coroutines; its messages are called by the player loop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnableCalled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutine(this, routine);
        public void StopAllCoroutines() => PlayerLoop.StopAllCoroutines(this);
    }
}
