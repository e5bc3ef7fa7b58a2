// The first commit's own engine-facing code as the stand-in engine runs it.
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace DalnoRa.Tests
{
    public class EngineTests : GameTest
    {
        /// <summary>
        /// This builds a root object holding a CanvasGroup and a BaseGUIScreen. The group starts
        /// hidden and not blocking, and the screen's private canvasGroup field is set through
        /// Make.Set, since nothing else in the test links the two.
        /// </summary>
        static (BaseGUIScreen, CanvasGroup) Screen()
        {
            GameObject go = Make.Child(null, "Screen", typeof(CanvasGroup), typeof(BaseGUIScreen));
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            group.alpha = 0;
            group.blocksRaycasts = false;
            Make.Set(go.GetComponent<BaseGUIScreen>(), "canvasGroup", group);
            return (go.GetComponent<BaseGUIScreen>(), group);
        }

        [Fact]
        public void ScreenFadesInOverHalfASecondAndBlocksRaycastsOnlyAtTheEnd()
        {
            var (screen, group) = Screen();
            bool done = false;
            screen.Activate(false, () => done = true);
            // 0.3 seconds is 15 frames, partway through the half-second fade, so alpha is between
            // its ends and the screen doesn't yet block raycasts.
            Engine.RunSeconds(0.3f);
            Assert.InRange(group.alpha, 0.01f, 0.99f);
            Assert.False(group.blocksRaycasts);
            Engine.RunSeconds(0.3f);
            Assert.Equal(1f, group.alpha);
            Assert.True(group.blocksRaycasts);
            Assert.True(done);

            screen.Deactivate();
            // Deactivate stops blocking at once, before the fade out has run.
            Assert.False(group.blocksRaycasts);
            Engine.RunSeconds(0.6f);
            Assert.Equal(0f, group.alpha);
        }

        [Fact]
        public void ScreenHiddenWhileItFadesInEndsHiddenAndLetsInputThrough()
        {
            var (screen, group) = Screen();
            screen.Activate();
            Engine.RunSeconds(0.2f);
            // Hiding 0.2 seconds into the fade in must win, even though the fade in was still
            // running.
            screen.Deactivate();
            Engine.RunSeconds(0.6f);
            Assert.Equal(0f, group.alpha);
            Assert.False(group.blocksRaycasts);
        }

        [Fact]
        public void ScreenChangesAtOnceWhenImmediate()
        {
            var (screen, group) = Screen();
            screen.Activate(true);
            Assert.Equal(1f, group.alpha);
            Assert.True(group.blocksRaycasts);
        }

        [Fact]
        public void StopwatchCountsWholeSecondsOnlyWhileItRuns()
        {
            Make.Child(null, "Stopwatch", typeof(Stopwatch));
            Engine.RunSeconds(2.5f);
            Assert.Equal(2, Stopwatch.timer);
            Stopwatch.StopS();
            Engine.RunSeconds(3f);
            Assert.Equal(2, Stopwatch.timer);
            Stopwatch.StartS();
            // 1.02 seconds is 51 frames, one frame past a whole second, which is enough for the
            // third count to register.
            Engine.RunSeconds(1.02f);
            Assert.Equal(3, Stopwatch.timer);
        }
    }
}
