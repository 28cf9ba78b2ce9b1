// Stands in for the plug-ins' native side answering later: runs the stand-ins' callbacks on the
// next frames of the player loop, as a store or ad network answers after the call has returned.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    internal class Later : MonoBehaviour
    {
        static Later runner;
        readonly List<Action> due = new List<Action>();

        public static void Run(Action action)
        {
            if (runner == null)
            {
                var go = new GameObject("PlugInCallbacks");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<Later>();
            }
            runner.due.Add(action);
        }

        void Update()
        {
            var now = due.ToArray();
            due.Clear();
            foreach (var action in now) action();
        }
    }
}
