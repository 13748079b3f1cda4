// Stand-in for Unity's UnityEngine.Coroutine: a running coroutine, with its stack of nested routines
// and what it waits on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal bool Done;
        internal Func<bool> WaitUntil;
        internal bool EndOfFrame;
        internal int Frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
            Stack.Push(routine);
        }

        // Runs the routine until it yields something to wait for, or ends.
        internal void Advance()
        {
            WaitUntil = null;
            EndOfFrame = false;
            while (!Done)
            {
                var top = Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Done = true;
                    return;
                }
                if (!moved)
                {
                    Stack.Pop();
                    if (Stack.Count == 0)
                        Done = true;
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested)
                {
                    Stack.Push(nested);
                    continue;
                }
                if (current is Coroutine other)
                {
                    if (!other.Done)
                        WaitUntil = () => other.Done;
                }
                else if (current is WaitForSeconds wait)
                {
                    var until = Time.time + wait.Seconds;
                    WaitUntil = () => Time.time >= until;
                }
                else if (current is WaitForEndOfFrame)
                    EndOfFrame = true;
                else if (current is WWW www)
                    WaitUntil = () => www.isDone;
                // Any other yield, null included, resumes next frame; Unity waits for
                // WaitForFixedUpdate's step or an AsyncOperation's end.
                return;
            }
        }
    }
}
