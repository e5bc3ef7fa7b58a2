// Part of the DOTween stand-in: the list of playing tweens, advanced once a frame by the headless engine loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Headless;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static readonly Action tick = Tick;
        static readonly FieldInfo onFrameField =
            typeof(Engine).GetField("OnFrame", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

        internal static void Add(Tween t)
        {
            EnsureSubscribed();
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static void Reserve(int capacity)
        {
            if (tweens.Capacity < capacity)
                tweens.Capacity = capacity;
        }

        // Engine.Reset() drops every OnFrame subscriber, so each new tween checks that Tick is still in
        // the event's invocation list. If it is gone, the engine was reset: the tweens of the old world
        // are dropped without callbacks and Tick subscribes again (exactly once).
        static void EnsureSubscribed()
        {
            if (onFrameField == null)
            {
                Engine.OnFrame -= tick;
                Engine.OnFrame += tick;
                return;
            }
            Delegate current = onFrameField.GetValue(null) as Delegate;
            if (current != null && Array.IndexOf(current.GetInvocationList(), tick) >= 0)
                return;
            foreach (Tween old in tweens.ToArray())
                old.active = false;
            tweens.Clear();
            Engine.OnFrame += tick;
        }

        static void Tick()
        {
            float deltaTime = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
                if (t.active && t.owner == null)
                    t.Update(deltaTime);
            tweens.RemoveAll(t => !t.active || t.owner != null);
        }
    }
}
