namespace Bradaren
{
    /// <summary>
    /// The memory allocator that AllocateMem of DataBaseEx, Formatting and HardLockManagement
    /// takes; its state segment tells whether the allocation is valid.
    /// </summary>
    public class MemoryMan64
    {
        public Segment StateSegment = new Segment();

        public class Segment
        {
            public bool ValidAllocate;
        }
    }
}
