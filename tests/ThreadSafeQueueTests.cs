using System.Linq;
using System.Threading.Tasks;
using Evmenia.DranoNo.Windows;
using Xunit;

namespace EnterpriseApps.Tests
{
    public class ThreadSafeQueueTests
    {
        [Fact]
        public void ItemsEnqueuedFromManyThreadsAreAllDequeuedOnce()
        {
            var queue = new ThreadSafeQueue<int>();
            Parallel.For(0, 1000, i => queue.Enqueue(i));
            Assert.Equal(1000, queue.Count);
            var seen = Enumerable.Range(0, 1000).Select(_ => queue.Dequeue()).OrderBy(i => i).ToList();
            Assert.Equal(Enumerable.Range(0, 1000), seen);
            Assert.Throws<System.InvalidOperationException>(() => queue.Dequeue());
        }
    }
}
