// Stand-in for the Unity engine: MonoBehaviour with coroutines and Invoke, run by Host's frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Routine> routines = new List<Routine>();
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        /// <summary>
        /// In this stub it returns nothing; Unity returns a Coroutine that can be yielded or passed
        /// to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine started = new Routine { body = routine };
            routines.Add(started);
            Host.Advance(this, started);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            routines.RemoveAll(r => r.body == routine);
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }
    }

    internal class Routine
    {
        public IEnumerator body;
        public int frame;
        public float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
