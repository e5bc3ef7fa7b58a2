// Stand-in for Unity's Unity.Jobs.JobHandle (headless engine stand-in; jobs run when scheduled, so a handle is already done).
namespace Unity.Jobs
{
    public struct JobHandle
    {
        // Scheduling ran the job to the end, so there is nothing left to wait for.
        public void Complete()
        {
        }
    }
}
