// Stand-in for Unity's UnityEngine.MonoBehaviour, Coroutine and yield instructions (headless engine stand-in).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Headless;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            // When no method has this name, m is null and the Invoke below throws; Unity instead
            // logs an error that the coroutine couldn't be started.
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            Coroutine co = StartCoroutine((IEnumerator)m.Invoke(this, null));
            co.methodName = methodName;
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in Engine.coroutines)
                if (co.owner == this && co.methodName == methodName)
                    co.finished = true;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.finished = true;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(time, () => Engine.Send(this, methodName), this, methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Unschedule(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool finished;
        internal object waitingFor;
        internal string methodName;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            switch (waitingFor)
            {
                case null:
                    return !endOfFrame;
                case WaitForEndOfFrame _:
                    return endOfFrame;
                case WaitForSeconds w:
                    return !endOfFrame && Time.time >= w.until;
                case Coroutine other:
                    return !endOfFrame && other.finished;
                default:
                    return !endOfFrame;
            }
        }

        internal void Step()
        {
            while (!finished)
            {
                if (owner == null || !owner.gameObject.activeInHierarchy)
                {
                    finished = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool moved;
                moved = top.MoveNext();
                if (finished)
                    return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        finished = true;
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (y is WaitForSeconds w)
                    w.until = Time.time + w.seconds;
                if (y is Coroutine other && other.finished)
                    continue;
                waitingFor = y;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
