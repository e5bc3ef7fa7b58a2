// Stand-in for Unity's UnityEngine.Jobs.IJobParallelForTransform and its Schedule extension (headless engine stand-in; the job runs at once on this thread).
using Unity.Jobs;

namespace UnityEngine.Jobs
{
    public interface IJobParallelForTransform
    {
        void Execute(int index, TransformAccess transform);
    }

    public static class IJobParallelForTransformExtensions
    {
        // Runs Execute for each transform of the array that still exists, in order.
        public static JobHandle Schedule<T>(this T jobData, TransformAccessArray transforms, JobHandle dependsOn = default(JobHandle)) where T : struct, IJobParallelForTransform
        {
            dependsOn.Complete();
            for (int i = 0; i < transforms.Count; i++)
            {
                Transform t = transforms.At(i);
                if (t != null)
                    jobData.Execute(i, new TransformAccess(t));
            }
            return default(JobHandle);
        }
    }
}
