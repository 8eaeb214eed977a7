/*
 * Keeps a bounded first-in, first-out buffer of bytes where writers never block or fail for lack
 * of room. When the buffer is full, the oldest byte is dropped to make space for the new one, and
 * the return value reports whether that happened. Readers take bytes from the front without
 * waiting, and get false or a short count when the buffer is empty. Every method locks the inner
 * queue, so producers and consumers on different threads can share one instance.
 */
using System;
using System.Collections.Generic;


namespace RALNOZA.Collections
{
    /// <summary>
    /// 为什么这是个圆形的byte队列。如果OXInterfaces抛出异常而停止，
    /// 供接口通信的主系统、汇流排的主系统会停止，直到再度启动。
    /// 因为缓冲区会满掉，汇流排也不进入任何资料运作。
    /// 
    /// 这个类是要做“就算第一个进来，亦可以把最后的近来然后把第一个出去”的运作。
    /// 这样资料就不会中断运行。
    /// </summary>
    public class CircularByteQueue
    {
        /// <summary>
        /// Also serves as the lock object for every method.
        /// </summary>
        private Queue<byte> queue = new Queue<byte>();
        /// <summary>
        /// Capacity, fixed at construction and always greater than zero.
        /// </summary>
        private int queueSize;
        public CircularByteQueue(int queueSize)
        {
            if (queueSize <= 0)
                throw new Exception("CircularByteQueue(): Queue Size Is <= Zero");
            this.queueSize = queueSize;
        }
        /// <summary>
        /// 把byte放进queue的末端。当queue满了，会自动舍弃queue开始端的一个byte以让新的数据进来。
        /// </summary>
        /// <param name="data">要放进的数据</param>
        /// <returns>如果没有舍弃queue中的数据则回传true，若有则回传false</returns>
        public bool EnqueueByte(byte data)
        {
            bool result = true;
            lock (queue)
            {
                // Example with capacity 2 holding A and B: enqueuing C drops A, leaves B and C,
                // and returns false.
                if (queue.Count == queueSize)
                {
                    queue.Dequeue(); // 我们不需要保存dequeue的数据任何数据，若需要，需另外建立一个dequeue的结构。
                    result = false;
                }
                queue.Enqueue(data);
            }
            return result;
        }
        /// <summary>
        /// 把byte陈列放进queue的末端。当queue满了，会自动舍弃queue开始端的bytes以让新的数据进来。
        /// </summary>
        /// <param name="data">要放进的byte数据陈列</param>
        /// <param name="count">要放进的byte数目</param>
        /// <returns>如果没有舍弃queue中的数据则回传true，若有则回传false</returns>
        public bool EnqueueBytes(ref byte[] data, int count)
        {
            // A batch larger than the capacity is rejected before anything is enqueued, and data
            // must hold at least count bytes.
            if (count > queueSize)
                throw new Exception("EnqueueBytes(): Count > Queue Size");
            bool result = true;
            lock (queue)
            {
                // The lock covers the whole batch, so bytes from another thread cannot interleave
                // with it; result becomes false if any byte in the batch pushed out an old one.
                for (int i = 0; i < count; i++)
                {
                    if (queue.Count == queueSize)
                    {
                        queue.Dequeue(); // 我们不需要保存dequeue的数据任何数据，若需要，需另外建立一个dequeue的结构。
                        result = false;
                    }
                    queue.Enqueue(data[i]);
                }
            }
            return result;
        }
        /// <summary>
        /// 把一个byte从queue开始端出去。当queue中没有资料，会立即回传false；不会等待。
        /// 当有数据所以DequeueByte成功让一个byte出去，会回传true。
        /// </summary>
        /// <param name="data">要把byte放进此变数。若回传false，此变数的值是不可靠的</param>
        /// <returns>若有数据，必定是true；若queue中没有数据，必定是false</returns>
        public bool DequeueByte(ref byte data)
        {
            lock (queue)
            {
                // data is left unchanged when the queue is empty.
                if (queue.Count == 0)
                    return false;
                else
                    data = queue.Dequeue();
            }
            return true;
        }
        /// <summary>
        /// 一次把多个bytes从queue开始端出去。当此queue没有很多bytes时，会立即回传false；不会等待。
        /// 当此queue有MaxCount(或多)的bytes时，所以DequeueBytes成功让MaxCount(或多)个bytes出去。
        /// 这一次出去的count数目会等同于MaxCount。
        /// </summary>
        /// <param name="data">要把bytes放进此陈列。回传false，此陈列的值是不可靠的；回传值是有效的</param>
        /// <param name="maxCount">想要拿出去的bytes数目</param>
        /// <returns>回传DequeueBytes成功让data陈列放入几个bytes。通常等同于maxCount</returns>
        public int DequeueBytes(ref byte[] data, int maxCount)
        {
            lock (queue)
            {
                int i;
                for (i = 0; i < maxCount; i++)
                {
                    // A queue of 3 bytes with maxCount 5 fills data[0..2] and returns 3; data must
                    // have room for maxCount bytes.
                    if (queue.Count == 0)
                        return i;  // 有几个bytes就返回几个bytes
                    data[i] = queue.Dequeue();
                }
            }
            return maxCount;
        }
        /// <summary>
        /// 当前queue有数据的数量
        /// </summary>
        /// <returns>queue有多少bytes数据在里面</returns>
        public int GetCount()
        {
            int result;
            lock (queue)
            {
                // The count is read under the lock, but it can change as soon as the lock is
                // released.
                result = queue.Count;
            }
            return result;
        }
    }
}
